/*
 * Lets the workspace open a DatabaseProvider in a task view by checking content items and wrapping
 * a provider in a DatabaseViewContent.
 */
using System.Runtime.Remoting;
using System.Xml.Serialization;
using ICSharpCode.Core;

using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.DataStore
{
	public class DatabaseContentBinding:IContentBinding
	{
		
		public DatabaseContentBinding():base()
		{
		}


		/// <summary>
		/// This compares exact runtime types, so a subclass of DatabaseProvider is rejected here,
		/// although CreateContent accepts it through "is".
		/// </summary>
		public bool CanCreateContent(IContent content)
		{
			if(content.GetType() ==typeof(DatabaseProvider)){
				return true;
			}else{
				return false;
			}

		}

		public ITaskViewContent CreateContent(IContent content)
		{
			if(  content is DatabaseProvider){
				return new DatabaseViewContent(  content as DatabaseProvider);
			}else{
				return null;
			}
		}
		
		
	}
}
