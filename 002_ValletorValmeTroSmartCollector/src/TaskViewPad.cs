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
                // InitializeInstance has an empty body, so this getter returns the static field as
                // it stands, which nothing shown assigns and so stays null.
                InitializeInstance();
                return instance;
            }
        }

        private static void InitializeInstance()
        {
        }

        public void Show()
        {
        }
        

        public TaskViewPad()
        {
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
                // Returns the viewControl field, which the empty constructor leaves null, so the
                // host receives no control unless it is set elsewhere.
                return this.viewControl;
            }
        }
    }
}
