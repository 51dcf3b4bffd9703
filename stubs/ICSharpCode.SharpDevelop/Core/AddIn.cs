// Stands in for SharpDevelop: ICSharpCode.Core.AddIn, one loaded .addin file: its runtime assemblies,
// the doozers it declares, its string tables and the codons it adds to the add-in tree.
//   <AddIn name="...">
//     <Runtime><Import assembly="X.dll" (beside the .addin file, else loaded by name)><Doozer name="N" class="T"/></Import></Runtime>
//     <StringResources file="strings.resx"/>
//     <Path name="/a/b"><Codon id="..." class="..."> (children: path /a/b/id) </Codon></Path>
//   </AddIn>
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;

namespace ICSharpCode.Core
{
	public class AddIn
	{
		readonly List<string> assemblyNames = new List<string>();
		List<Assembly> assemblies;
		readonly Dictionary<string, List<Codon>> paths = new Dictionary<string, List<Codon>>();
		readonly Dictionary<string, string> doozers = new Dictionary<string, string>();

		public string FileName { get; private set; }
		public string Name { get; private set; }
		public Properties Properties { get; private set; }

		/// <summary>Codons per add-in tree path, in file order.</summary>
		public Dictionary<string, List<Codon>> Paths { get { return paths; } }

		/// <summary>Doozer name → class, from the Runtime section.</summary>
		public Dictionary<string, string> Doozers { get { return doozers; } }

		public static AddIn Load(string fileName)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(fileName);
			AddIn addIn = new AddIn();
			addIn.FileName = Path.GetFullPath(fileName);
			addIn.Properties = Properties.ReadFromAttributes(doc.DocumentElement);
			addIn.Name = addIn.Properties["name"];
			foreach (XmlNode node in doc.DocumentElement.ChildNodes) {
				XmlElement el = node as XmlElement;
				if (el == null) continue;
				switch (el.Name) {
					case "Runtime":
						foreach (XmlElement import in el.GetElementsByTagName("Import")) {
							addIn.assemblyNames.Add(import.GetAttribute("assembly"));
							foreach (XmlElement d in import.GetElementsByTagName("Doozer"))
								addIn.doozers[d.GetAttribute("name")] = d.GetAttribute("class");
						}
						break;
					case "StringResources":
						ResourceService.RegisterStringsFile(Path.Combine(Path.GetDirectoryName(addIn.FileName), el.GetAttribute("file")));
						break;
					case "Path":
						addIn.ReadCodons(el.GetAttribute("name"), el);
						break;
				}
			}
			return addIn;
		}

		void ReadCodons(string path, XmlElement parent)
		{
			List<Codon> list;
			if (!paths.TryGetValue(path, out list)) paths[path] = list = new List<Codon>();
			foreach (XmlNode node in parent.ChildNodes) {
				XmlElement el = node as XmlElement;
				if (el == null) continue;
				if (el.Name == "Condition" || el.Name == "ComplexCondition") {
					ReadCodons(path, el); // conditions are not evaluated: their codons always apply
					continue;
				}
				Codon codon = new Codon(this, el.Name, Properties.ReadFromAttributes(el));
				list.Add(codon);
				if (el.HasChildNodes) ReadCodons(path + "/" + codon.Id, el);
			}
		}

		/// <summary>The assemblies named in the Runtime section (":Name" means an assembly loaded by name).</summary>
		public List<Assembly> Assemblies {
			get {
				if (assemblies == null) {
					assemblies = new List<Assembly>();
					foreach (string name in assemblyNames) {
						string file = Path.Combine(Path.GetDirectoryName(FileName), name);
						if (name.StartsWith(":"))
							assemblies.Add(Assembly.Load(name.Substring(1)));
						else if (File.Exists(file))
							assemblies.Add(Assembly.LoadFrom(file));
						else // an add-in file copied away from its assembly (the program's AddIns folder)
							assemblies.Add(Assembly.Load(Path.GetFileNameWithoutExtension(name)));
					}
				}
				return assemblies;
			}
		}

		public Type FindType(string className)
		{
			foreach (Assembly a in Assemblies) {
				Type t = a.GetType(className);
				if (t != null) return t;
			}
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies()) {
				Type t = a.GetType(className);
				if (t != null) return t;
			}
			return null;
		}

		public object CreateObject(string className)
		{
			Type t = FindType(className);
			if (t == null) {
				LoggingService.Error("Cannot find class: " + className);
				return null;
			}
			return Activator.CreateInstance(t);
		}

		public override string ToString()
		{
			return "[AddIn: " + Name + "]";
		}
	}
}
