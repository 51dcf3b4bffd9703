/*
 * Hosts an EntityEditControl that fills a tab titled with the entity's name. Entity reads back
 * through the control's GetEntity, so callers get the entity as the control reports it after
 * editing.
 */
using System.Windows.Forms;

using Lorveto.RapidDevelopSuit.SqlEngine;

namespace Valletor.ValmeTro.DataStore
{
	public class EntityEditTabPage:TabPage
	{
		
		EntityEditControl control;
		
		public EntityEditControl EditControl {
			get {
				return control;
			}
			set {
				control = value;
			}
		}
		
		public EntityEditTabPage(DataSourceItem dsItem,Entity entity, bool saveToDb)
		{
			
			control = new EntityEditControl(dsItem,entity,saveToDb);
			
			this.Controls.Add(control);
			
			control.Dock= DockStyle.Fill;
			

			this.Text= entity.Name;
			
		}
		
		public Entity Entity{
			get{
				return control.GetEntity() ;
			}
		}
		
	}
}
