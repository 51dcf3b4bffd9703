using System.Collections;
using ICSharpCode.Core;

namespace Valletor.ValmeTro.HtmlDataSource
{
	/// <summary>
	/// Creates URL parameter objects from add-in codons.
	/// </summary>
	public sealed class UrlParameterDoozer : IDoozer
	{

		public bool HandleConditions {
			// Conditions on the codon are left to the add-in tree, not evaluated here.
			get { return false; }
		}
		
		///<summary>Creates an instance of the class named in the codon.</summary>
		///<param name="caller">the object which called this method.</param>
		///<param name="codon">the codon which requested building of the object.</param>
		///<param name="subItems"></param>
		public object BuildItem(object caller, Codon codon, ArrayList subItems)
		{
			// The codon's "class" property names the parameter type, which is created by the
			// add-in's own assembly loader.
			return codon.AddIn.CreateObject(codon.Properties["class"]);
		}
	}
}
