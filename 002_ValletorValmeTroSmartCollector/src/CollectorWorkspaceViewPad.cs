/*
 * Workbench pad that hosts a CollectorWorkspaceViewControl and exposes the current pad through a
 * static Instance. Instance is set either by the constructor or by InitializeInstance, which reads
 * the pad registered with the workbench. Show checks the last collector site first, then shows the
 * pad, then refreshes the view control.
 */
using ICSharpCode.SharpDevelop.Gui;
using System.Windows.Forms;
using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.SmartCollector {
    public class CollectorWorkspaceViewPad : AbstractPadContent {
        private CollectorWorkspaceViewControl viewControl;
        public static CollectorWorkspaceViewPad Instance {
            get {
                return instance;
            }
        }

        /// <summary>
        /// Looks up the pad of this type in the workbench and casts its content, so Instance points
        /// at the workbench-owned object.
        /// </summary>
        static void InitializeInstance() {
            instance = (CollectorWorkspaceViewPad)WorkbenchSingleton.Workbench.GetPad(typeof(CollectorWorkspaceViewPad)).PadContent;
        }

        private static CollectorWorkspaceViewPad instance;
        public void Show() {
            // Runs before the pad becomes visible, so the check finishes before the refresh below.
            Valletor.ValmeTro.SmartCollector.CollectControlCommands.CheckLastCollectorSite();
            PadService.ShowPad(this);
            WorkspaceViewControl.Refresh();
        }
        #region Constructors
        public CollectorWorkspaceViewPad() {
            // Each new pad replaces the shared Instance, so the most recently built pad is the one
            // reached through Instance.
            instance = this;
            viewControl = new CollectorWorkspaceViewControl();
        }
        #endregion

        public CollectorWorkspaceViewControl WorkspaceViewControl {
            get {
                return viewControl;
            }
        }

        public override Control Control {
            get {
                return viewControl;
            }
        }
    }
}
