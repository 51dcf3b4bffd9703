/*
 * Menu command that opens the step form manager as a modal dialog.
 */
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Gui;

namespace Valletor.SharpShooter.Core
{
    public class StepFormManagerCommand:AbstractMenuCommand
    {
        public override void Run()
        {
            StepFormManager f = new StepFormManager();
            f.ShowDialog();
        }
    }
}
