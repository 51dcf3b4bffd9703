/*
 * Add-in tree doozer that wraps each codon in a new FunctionItemDescriptor and leaves condition
 * handling to the tree.
 */
using ICSharpCode.Core;
using System.Collections;

namespace Valletor.SharpShooter.Core.NavigatorBar
{
    public sealed class FunctionItemDoozer : IDoozer
    {
        public bool HandleConditions
        {
            get
            {
                return false;
            }
        }

        public object BuildItem(object caller, Codon codon, ArrayList subItems)
        {
            return new FunctionItemDescriptor(codon);
        }
    }
}
