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
        /// Menu entry point; opens the collector pad, asking for device registration first.
        /// </summary>
        public override void Run()
        {
            SmartCollectorPad.OpenOrCreate();
        }
    }
}
