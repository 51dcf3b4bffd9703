/*
 * Turns an add-in tree codon into an object by having the codon's own add-in create the type named
 * in its class property.
 */
using System.Collections;

using ICSharpCode.Core;

namespace Valletor.ValmeTro.Core
{
	/// <summary>
	/// Summary description for DataStoreProviderDoozer.
	/// </summary>
	public sealed class DataStoreProviderDoozer : IDoozer
	{
		public bool HandleConditions {
			get {
				return false;
			}
		}

		public object BuildItem(object caller, Codon codon, ArrayList subItems) {
			return codon.AddIn.CreateObject(codon.Properties["class"]);
		}
	}
}
