// Stands in for SharpDevelop: ICSharpCode.Core.AddInTree, the tree of paths the loaded .addin files fill,
// and the doozers (built-in ones and those the add-ins declare) that build its items.
using System;
using System.Collections;
using System.Collections.Generic;

namespace ICSharpCode.Core
{
	public static class AddInTree
	{
		static readonly List<AddIn> addIns = new List<AddIn>();
		static readonly Dictionary<string, IDoozer> doozers = new Dictionary<string, IDoozer>();

		static AddInTree()
		{
			doozers["Class"] = new ClassDoozer();
			doozers["String"] = new StringDoozer();
			doozers["MenuItem"] = new MenuItemDoozer();
			doozers["ToolbarItem"] = new ToolbarItemDoozer();
			doozers["Pad"] = new ICSharpCode.SharpDevelop.PadDoozer();
			doozers["DialogPanel"] = new DialogPanelDoozer();
			doozers["SchemeExtension"] = new ICSharpCode.SharpDevelop.BrowserDisplayBinding.SchemeExtensionDoozer();
		}

		public static IList<AddIn> AddIns { get { return addIns.AsReadOnly(); } }

		public static void Load(IEnumerable<string> addInFiles)
		{
			foreach (string file in addInFiles) InsertAddIn(AddIn.Load(file));
		}

		/// <summary>Adds the add-in's codons to the tree; an add-in whose name is already loaded is left out.</summary>
		public static void InsertAddIn(AddIn addIn)
		{
			lock (addIns) {
				foreach (AddIn loaded in addIns) {
					if (loaded.Name == addIn.Name) {
						LoggingService.Warn("AddIn " + addIn.Name + " is already loaded from " + loaded.FileName);
						return;
					}
				}
				addIns.Add(addIn);
			}
		}

		internal static IDoozer GetDoozer(string name)
		{
			lock (doozers) {
				IDoozer doozer;
				if (doozers.TryGetValue(name, out doozer)) return doozer;
				foreach (AddIn addIn in addIns) {
					string className;
					if (addIn.Doozers.TryGetValue(name, out className)) {
						doozer = (IDoozer)addIn.CreateObject(className);
						doozers[name] = doozer;
						return doozer;
					}
				}
				return null;
			}
		}

		public static AddInTreeNode GetTreeNode(string path)
		{
			return GetTreeNode(path, true);
		}

		public static AddInTreeNode GetTreeNode(string path, bool throwOnNotFound)
		{
			path = path.TrimEnd('/');
			List<Codon> codons = null;
			lock (addIns) {
				foreach (AddIn addIn in addIns) {
					List<Codon> list;
					if (addIn.Paths.TryGetValue(path, out list)) {
						if (codons == null) codons = new List<Codon>();
						codons.AddRange(list);
					}
				}
			}
			if (codons == null) {
				if (throwOnNotFound) throw new TreePathNotFoundException(path);
				return null;
			}
			return new AddInTreeNode(path, codons);
		}

		public static List<T> BuildItems<T>(string path, object caller)
		{
			return BuildItems<T>(path, caller, true);
		}

		public static List<T> BuildItems<T>(string path, object caller, bool throwOnNotFound)
		{
			AddInTreeNode node = GetTreeNode(path, throwOnNotFound);
			return node == null ? new List<T>() : node.BuildChildItems<T>(caller);
		}
	}

	public class AddInTreeNode
	{
		public AddInTreeNode(string path, List<Codon> codons)
		{
			Path = path;
			Codons = codons;
		}

		public string Path { get; private set; }
		public List<Codon> Codons { get; private set; }

		public object BuildChildItem(Codon codon, object caller)
		{
			ArrayList subItems = null;
			AddInTreeNode sub = AddInTree.GetTreeNode(Path + "/" + codon.Id, false);
			if (sub != null) subItems = sub.BuildChildItems(caller);
			return codon.BuildItem(caller, subItems);
		}

		public ArrayList BuildChildItems(object caller)
		{
			return new ArrayList(BuildChildItems<object>(caller));
		}

		public List<T> BuildChildItems<T>(object caller)
		{
			List<T> items = new List<T>();
			foreach (Codon codon in Codons) {
				object item = BuildChildItem(codon, caller);
				if (item != null) items.Add((T)item);
			}
			return items;
		}
	}

	/// <summary>Creates the object named by the codon's "class" attribute.</summary>
	public class ClassDoozer : IDoozer
	{
		public bool HandleConditions { get { return false; } }

		public object BuildItem(object caller, Codon codon, ArrayList subItems)
		{
			return codon.AddIn.CreateObject(codon.Properties["class"]);
		}
	}

	/// <summary>Gives the codon's "text" attribute.</summary>
	public class StringDoozer : IDoozer
	{
		public bool HandleConditions { get { return false; } }

		public object BuildItem(object caller, Codon codon, ArrayList subItems)
		{
			return StringParser.Parse(codon.Properties["text"]);
		}
	}
}
