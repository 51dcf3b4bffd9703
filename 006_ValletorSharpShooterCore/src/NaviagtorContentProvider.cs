/*
 * Feeds a tree viewer a three-level hierarchy from the Contianer of the current NaviagtorInput:
 * category strings at the root, FunctionItems under each category, and each item's sub-items
 * below. inputChanged must run first, because getChildren compares against the stored input to
 * recognize the root.
 */
using System;
using Valletor.ValmeTro.Nface;
using Valletor.ValmeTro.Core;
using Valletor.SharpShooter.Core.NavigatorBar;

namespace Valletor.SharpShooter.Core
{
	/// <summary>
	/// Description of NaviagtorContentProvider.
	/// </summary>
	public class NaviagtorContentProvider : ITreeContentProvider
	{
		NaviagtorInput input;
		
		
		public NaviagtorContentProvider()
		{
		}

		public void inputChanged(Viewer v, object oldInput, object newInput)
		{
			input = newInput as NaviagtorInput;
		}
		
		public void dispose()
		{
		}
		
		public object[] getElements(object parent)
		{
			return getChildren(parent);
		}
		
		public object getParent(object child)
		{
			return null;
		}
		
		public object[] getChildren(object parent)
		{
			if(parent == null)
				return new object[0];
			
			if(parent.Equals(input))
			{
				return input.Contianer.GetCategories();
			}
			
			if(parent is string)
			{
				string category = parent as string;
				return input.Contianer.GetFunctions(category);
			}
			
			if(parent is FunctionItem)
			{
				FunctionItem func = parent as FunctionItem;
				
				return func.GetSubItems().ToArray();
			}
			
			return new object[0];
		}
		
		/// <summary>
		/// Every non-null node is reported as having children, even a leaf, so the viewer may offer
		/// to expand a node that then opens to nothing.
		/// </summary>
		public bool hasChildren(object parent)
		{
			if(parent == null)
				return false;
			
			return true;
		}
	
	}
}
