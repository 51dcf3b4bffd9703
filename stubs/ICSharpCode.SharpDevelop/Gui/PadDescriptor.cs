// Stands in for SharpDevelop: ICSharpCode.SharpDevelop.PadDescriptor, a Pad codon (class, title,
// defaultPosition) whose pad content is created on first use.
using System;
using System.Collections;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Gui;

namespace ICSharpCode.SharpDevelop
{
	public delegate void Action();

	public class PadDescriptor : IDisposable
	{
		readonly Codon codon;
		IPadContent padContent;

		public PadDescriptor(Codon codon)
		{
			this.codon = codon;
		}

		public string Class { get { return codon.Properties["class"]; } }
		public string Title { get { return StringParser.Parse(codon.Properties["title"]); } }
		/// <summary>Left, Right, Top or Bottom (default Right).</summary>
		public string DefaultPosition { get { return codon.Properties["defaultPosition"]; } }

		public IPadContent PadContent {
			get {
				CreatePad();
				return padContent;
			}
		}

		public void CreatePad()
		{
			if (padContent == null) padContent = (IPadContent)codon.AddIn.CreateObject(Class);
		}

		public void Dispose()
		{
			if (padContent != null) padContent.Dispose();
		}
	}

	public class PadDoozer : IDoozer
	{
		public bool HandleConditions { get { return false; } }

		public object BuildItem(object caller, Codon codon, ArrayList subItems)
		{
			return new PadDescriptor(codon);
		}
	}
}
