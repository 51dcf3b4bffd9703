/*
 * Labels task thread groups by name and task threads by display name, using ToString for anything
 * else.
 */
using System.Windows.Forms;
using Valletor.ValmeTro.Nface;

namespace Valletor.ValmeTro.Core
{
	/// <summary>
	/// Summary description for TaskThreadLabelProvider.
	/// </summary>
	public class TaskThreadLabelProvider : LabelProvider
	{
		public TaskThreadLabelProvider()
		{
		}

		public override string getText(object obj)
		{
			// Groups are checked before threads, so an object that is both shows its group name.
			if ( obj is TaskThreadGroup ) {
				return ( obj as TaskThreadGroup ).Name ;
			} else if ( obj is ITaskThread ) {
				ITaskThread tt = obj as ITaskThread ;
				return string.Format("{0}",tt.DisplayName,tt.Status,tt.StatusMessage) ;
			}
			return obj.ToString() ;
		}

		public override int getImageIndex(object obj)
		{
			return 0;
		}
	}
}
