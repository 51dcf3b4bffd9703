/*
 * Workbench pad that hosts a TemplateTestViewControl and exposes the current pad through a static
 * Instance. Instance is set by the constructor or by InitializeInstance from the workbench's
 * registered pad. Show displays the pad and then asks the control for its current view.
 */
using ICSharpCode.SharpDevelop.Gui;
using System.Windows.Forms;
using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.SmartCollector {
    public class TemplateTestViewPad : AbstractPadContent {
        private TemplateTestViewControl viewControl;
        public static TemplateTestViewPad Instance {
            get {
                return instance;
            }
        }

        /// <summary>
        /// Casts the workbench's pad content so Instance refers to the workbench-owned pad.
        /// </summary>
        static void InitializeInstance() {
            instance = (TemplateTestViewPad)WorkbenchSingleton.Workbench.GetPad(typeof(TemplateTestViewPad)).PadContent;
        }

        private static TemplateTestViewPad instance;
        public void Show() {
            PadService.ShowPad(this);
            // Called after ShowPad, so the view is loaded once the pad is visible.
            TaskViewControl.GetCurrentView();
        }
        #region Constructors
        public TemplateTestViewPad() {
            // The most recently constructed pad replaces the shared Instance.
            instance = this;
            viewControl = new TemplateTestViewControl();
        }
        #endregion

        public TemplateTestViewControl TaskViewControl {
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
