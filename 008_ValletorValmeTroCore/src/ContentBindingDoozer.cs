/*
 * Turns each add-in codon into a ContentBindingDescriptor for ICSharpCode.Core's add-in tree.
 */
using System.Collections;
using ICSharpCode.Core;

namespace Valletor.ValmeTro.Core
{
	public class ContentBindingDoozer : IDoozer {
		
		public bool HandleConditions {
			get { return false; }
		}
		
		public object BuildItem(object caller, Codon codon, ArrayList subItems) {	
			return new ContentBindingDescriptor(codon);
		}
	
	}

}
