// Stands in for SharpDevelop: ICSharpCode.Core.Codon and IDoozer. A codon is one element of a .addin path;
// the doozer registered under the element's name builds the item from it.
using System;
using System.Collections;

namespace ICSharpCode.Core
{
	public interface IDoozer
	{
		/// <summary>True when the doozer evaluates the codon's conditions itself.</summary>
		bool HandleConditions { get; }

		object BuildItem(object caller, Codon codon, ArrayList subItems);
	}

	public class Codon
	{
		public Codon(AddIn addIn, string name, Properties properties)
		{
			AddIn = addIn;
			Name = name;
			Properties = properties;
		}

		public AddIn AddIn { get; private set; }
		/// <summary>The element name, which names the doozer.</summary>
		public string Name { get; private set; }
		public Properties Properties { get; private set; }
		public string Id { get { return Properties["id"]; } }

		public object BuildItem(object caller, ArrayList subItems)
		{
			IDoozer doozer = AddInTree.GetDoozer(Name);
			if (doozer == null) throw new CoreException("Doozer " + Name + " not found! " + ToString());
			return doozer.BuildItem(caller, this, subItems);
		}

		public override string ToString()
		{
			return "[Codon: name = " + Name + ", id = " + Id + ", addIn = " + (AddIn == null ? "" : AddIn.FileName) + "]";
		}
	}

	public class CoreException : Exception
	{
		public CoreException(string message) : base(message) { }
	}

	public class TreePathNotFoundException : CoreException
	{
		public TreePathNotFoundException(string path) : base("Treepath not found: " + path) { }
	}
}
