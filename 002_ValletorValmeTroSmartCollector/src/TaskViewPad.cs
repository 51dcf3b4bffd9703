/*
 * Hosts a TaskViewControl as a workbench pad and exposes the pad instance statically. The
 * constructor records itself as the instance and creates the control; otherwise Instance fetches
 * the pad's content from the workbench on first use, and Show displays the pad and refreshes the
 * control's status.
 */
#region Using directives

using System.Windows.Forms;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Gui;
#endregion

namespace Valletor.ValmeTro.SmartCollector
{
    public class TaskViewPad : AbstractPadContent
    {

        private TaskViewControl viewControl;

        private static TaskViewPad instance;

        public static TaskViewPad Instance
        {
            get
            {
                InitializeInstance();
                return instance;
            }
        }

        private static void InitializeInstance()
        {
            // Stays null while no workbench exists, so callers must handle a null Instance.
            if (instance == null && WorkbenchSingleton.Workbench != null)
                instance = (TaskViewPad)WorkbenchSingleton.Workbench.GetPad(typeof(TaskViewPad)).PadContent;
        }

        public void Show()
        {
            WorkbenchSingleton.Workbench.ShowPad(WorkbenchSingleton.Workbench.GetPad(typeof(TaskViewPad)));
            viewControl.RefreshStatus();
        }
        

        public TaskViewPad()
        {
            instance = this;
            viewControl = new TaskViewControl();
        }

        public TaskViewControl TaskViewControl
        {
            get{
                return viewControl;
            }

        }

        public override Control Control
        {
            get
            {
                return this.viewControl;
            }
        }
    }
}
