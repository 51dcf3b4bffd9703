/*
 * Presents a DatabaseProvider as an editor view titled with its name, backed by a
 * DatabaseViewControl bound to this view, to which saving is delegated.
 */
using ICSharpCode.SharpDevelop.Gui;
using Valletor.ValmeTro.Core;


namespace Valletor.ValmeTro.DataStore
{
	public class DatabaseViewContent:AbstractViewContent, ITaskViewContent
	{
		DatabaseProvider provider ;
		DatabaseViewControl  viewControl;
		
	
		public DatabaseViewContent(DatabaseProvider provider)
			:base()
		{
		
			this.provider = provider;
			
			this.TitleName = provider.Name;
		
			viewControl = new DatabaseViewControl(this);
		}
		public override System.Windows.Forms.Control Control
		{
			get { return viewControl; }
		}
		public  DatabaseProvider Provider
		{
			get { return provider; }
			set { 
				provider = value;
			}
		}
		
		public IContent getContent()
		{
			return provider;
		}
		public override string FileName {
			get {
				// Read from the provider on each call, so a provider named Sales gives
				// Sales.provider.
				return provider.Name+".provider";
			}
		}
		
		public override string UntitledName {
			get {
				return provider.Name+".provider";
			}
		}
		
		public override void Save()
		{
			// Skips the save when nothing changed; the dirty flag is cleared only after the
			// control's save returns.
			if (IsDirty)
			{
				viewControl.Save();
				
				IsDirty = false;
			}
		}
		
		
	}
}
