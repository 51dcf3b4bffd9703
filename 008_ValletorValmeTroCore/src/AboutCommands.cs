/*
 * Three menu commands, each opening one dialog modally: the plugin manager, the plugin maker or
 * the product maker form. Run returns only after the user closes that dialog.
 */
using System.Windows.Forms;
using ICSharpCode.Core;

namespace Valletor.ValmeTro.Core
{
    public class PluginManagerCommand : AbstractMenuCommand
    {
        public override void Run()
        {
            // A new form is built on every run, so no dialog state carries over from one
            // invocation to the next.
            PluginManagerForm pm = new PluginManagerForm();
            pm.ShowDialog();
        }
    }

    public class PluginMakerCommand : AbstractMenuCommand
    {
        public override void Run()
        {
            PluginMakerForm maker = new PluginMakerForm();
            maker.ShowDialog();
        }
    }

    public class ProductMakerCommand : AbstractMenuCommand
    {
        public override void Run()
        {
            ProductMakerForm maker = new ProductMakerForm();
            maker.ShowDialog();
        }
    }
}
