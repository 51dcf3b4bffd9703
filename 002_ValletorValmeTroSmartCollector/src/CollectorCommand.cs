using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Dom;
using ICSharpCode.SharpDevelop.Services;
using ICSharpCode.SharpDevelop.Gui;
using ICSharpCode.SharpDevelop.Pads;
using System.Windows.Forms;
using ICSharpCode.SharpDevelop.Project;
using System.Xml.Serialization;
using ICSharpCode.SharpDevelop;
using Valletor.ValmeTro.Core;
using Valletor.SharpShooter.Core;

namespace Valletor.ValmeTro.SmartCollector
{
    public class CollectorCommand : AbstractMenuCommand
    {
        /// <summary>
        /// Menu entry point; running it has no effect.
        /// </summary>
        public override void Run()
        {
            SmartCollectorPad.OpenOrCreate();
        }
    }
}
