// Stands in for SharpDevelop: menus and toolbars built from the add-in tree (MenuItem / ToolbarItem codons:
// label, tooltip, type = Item | Menu | Separator, class = the command run on click with the owner set).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using ICSharpCode.Core.WinForms;

namespace ICSharpCode.Core
{
	/// <summary>A MenuItem or ToolbarItem codon with its owner and built sub items.</summary>
	public class MenuItemDescriptor
	{
		public MenuItemDescriptor(object caller, Codon codon, IList subItems)
		{
			Caller = caller;
			Codon = codon;
			SubItems = subItems;
		}

		public object Caller { get; private set; }
		public Codon Codon { get; private set; }
		public IList SubItems { get; private set; }
	}

	public class MenuItemDoozer : IDoozer
	{
		public bool HandleConditions { get { return true; } }

		public object BuildItem(object caller, Codon codon, ArrayList subItems)
		{
			return new MenuItemDescriptor(caller, codon, subItems);
		}
	}

	public class ToolbarItemDoozer : MenuItemDoozer
	{
	}

	public static class MenuService
	{
		public static ToolStripItem[] CreateMenuItems(object owner, string addInTreePath)
		{
			return CreateMenuItems(AddInTree.BuildItems<MenuItemDescriptor>(addInTreePath, owner, false));
		}

		public static ToolStripItem[] CreateMenuItems(IEnumerable descriptors)
		{
			List<ToolStripItem> items = new List<ToolStripItem>();
			List<string> menus = new List<string>();
			foreach (MenuItemDescriptor d in descriptors) {
				ToolStripItem item = CreateMenuItem(d);
				if (item is ToolStripMenuItem && !(item is MenuCommand)) {
					// several add-ins declare the same menu (e.g. Tools); its sub path already holds all their items
					if (menus.Contains(d.Codon.Id)) continue;
					menus.Add(d.Codon.Id);
				}
				items.Add(item);
			}
			return items.ToArray();
		}

		static ToolStripItem CreateMenuItem(MenuItemDescriptor descriptor)
		{
			Codon codon = descriptor.Codon;
			string type = codon.Properties.Contains("type") ? codon.Properties["type"] : "Item";
			if (type == "Separator") return new ToolStripSeparator();
			if (type == "Menu" || (descriptor.SubItems != null && descriptor.SubItems.Count > 0 && !codon.Properties.Contains("class"))) {
				ToolStripMenuItem menu = new ToolStripMenuItem(StringParser.Parse(codon.Properties["label"]));
				menu.Name = codon.Id;
				if (descriptor.SubItems != null) menu.DropDownItems.AddRange(CreateMenuItems(descriptor.SubItems));
				return menu;
			}
			return new MenuCommand(codon, descriptor.Caller);
		}

		public static ContextMenuStrip CreateContextMenu(object owner, string addInTreePath)
		{
			ContextMenuStrip menu = new ContextMenuStrip();
			menu.Items.AddRange(CreateMenuItems(owner, addInTreePath));
			return menu;
		}
	}

	public static class ToolbarService
	{
		public static ToolStrip CreateToolStrip(object owner, string addInTreePath)
		{
			ToolStrip toolStrip = new ToolStrip();
			toolStrip.Items.AddRange(CreateToolStripItems(owner, addInTreePath));
			return toolStrip;
		}

		public static ToolStripItem[] CreateToolStripItems(object owner, string addInTreePath)
		{
			List<ToolStripItem> items = new List<ToolStripItem>();
			foreach (MenuItemDescriptor d in AddInTree.BuildItems<MenuItemDescriptor>(addInTreePath, owner, false)) {
				if (d.Codon.Properties["type"] == "Separator") items.Add(new ToolStripSeparator());
				else items.Add(new ToolBarCommand(d.Codon, d.Caller));
			}
			return items.ToArray();
		}
	}
}

namespace ICSharpCode.Core.WinForms
{
	/// <summary>A menu item that creates its codon's command, sets the owner and runs it.</summary>
	public class MenuCommand : ToolStripMenuItem
	{
		readonly Codon codon;
		readonly object caller;

		public MenuCommand(Codon codon, object caller)
		{
			this.codon = codon;
			this.caller = caller;
			Name = codon.Id;
			Text = StringParser.Parse(codon.Properties["label"]);
			ToolTipText = StringParser.Parse(codon.Properties["tooltip"]);
		}

		public Codon Codon { get { return codon; } }

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			CommandRunner.Run(codon, caller);
		}
	}

	/// <summary>A toolbar button that runs its codon's command with the owner set.</summary>
	public class ToolBarCommand : ToolStripButton
	{
		readonly Codon codon;
		readonly object caller;

		public ToolBarCommand(Codon codon, object caller)
		{
			this.codon = codon;
			this.caller = caller;
			Name = codon.Id;
			Text = StringParser.Parse(codon.Properties["label"]);
			ToolTipText = StringParser.Parse(codon.Properties["tooltip"]);
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			CommandRunner.Run(codon, caller);
		}
	}

	static class CommandRunner
	{
		public static void Run(Codon codon, object caller)
		{
			if (codon.Properties.Contains("link")) {
				System.Diagnostics.Process.Start(StringParser.Parse(codon.Properties["link"]));
				return;
			}
			ICommand command = codon.AddIn.CreateObject(codon.Properties["class"]) as ICommand;
			if (command == null) return;
			command.Owner = caller;
			try {
				command.Run();
			} catch (Exception ex) {
				MessageService.ShowException(ex, codon.Id);
			}
		}
	}
}
