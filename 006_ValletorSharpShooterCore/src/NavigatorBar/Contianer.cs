using System.Collections.Generic;
using ICSharpCode.Core;

namespace Valletor.SharpShooter.Core.NavigatorBar
{
	/// <summary>
	/// The navigator's functions: every FunctionItem registered under AddinTreePathConst.Function,
	/// grouped by Category in the order they are first met.
	/// </summary>
	public class Contianer
	{
		List<string> categories = new List<string>();
		Dictionary<string, List<FunctionItem>> functions = new Dictionary<string, List<FunctionItem>>();

		public Contianer()
		{
			foreach (FunctionItemDescriptor descriptor in AddInTree.BuildItems<FunctionItemDescriptor>(AddinTreePathConst.Function, null, false)) {
				Add(descriptor.getFunction());
			}
		}

		void Add(FunctionItem item)
		{
			string category = item.Category ?? "";
			if (!functions.ContainsKey(category)) {
				categories.Add(category);
				functions.Add(category, new List<FunctionItem>());
			}
			functions[category].Add(item);
		}

		public string[] GetCategories()
		{
			return categories.ToArray();
		}

		public FunctionItem[] GetFunctions(string category)
		{
			if (!functions.ContainsKey(category)) {
				return new FunctionItem[0];
			}
			return functions[category].ToArray();
		}
	}
}
