// Stands in for SharpDevelop: option dialog panels registered as DialogPanel codons
// (id, label, class), e.g. under /SharpDevelop/Dialogs/OptionsDialog.
using System;
using System.Collections;
using System.Windows.Forms;

namespace ICSharpCode.Core
{
	public interface IDialogPanel
	{
		Control Control { get; }
		bool ReceiveDialogMessage(DialogMessage message);
	}

	public enum DialogMessage { OK, Activated }

	public class DialogPanelDescriptor
	{
		readonly Codon codon;
		IDialogPanel panel;

		public DialogPanelDescriptor(Codon codon, ArrayList subItems)
		{
			this.codon = codon;
			ChildDialogPanelDescriptors = subItems;
		}

		public string Label { get { return StringParser.Parse(codon.Properties["label"]); } }
		public ArrayList ChildDialogPanelDescriptors { get; private set; }

		public IDialogPanel DialogPanel {
			get {
				if (panel == null && codon.Properties.Contains("class"))
					panel = (IDialogPanel)codon.AddIn.CreateObject(codon.Properties["class"]);
				return panel;
			}
		}
	}

	public class DialogPanelDoozer : IDoozer
	{
		public bool HandleConditions { get { return false; } }

		public object BuildItem(object caller, Codon codon, ArrayList subItems)
		{
			return new DialogPanelDescriptor(codon, subItems);
		}
	}
}
