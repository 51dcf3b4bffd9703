/*
 * Named provider that picks plugin files under a given root directory.
 */
using Valletor.ValmeTro.Core;

namespace Valletor.SharpShooter.Core
{
	public interface IPluginFilesProvider
	{
		
		string Name { get;}
		
		PluginDescription SelectedFiles(string rootDir);
	}
}
