/*
 * Implements IConsoleService by forwarding each log message to the shared console under a fixed
 * category.
 */
using Valletor.SharpShooter.Core;
using Valletor.ValmeTro.Core;

namespace Valletor.SharpShooter.Core
{
	public class SystemConsoleService : IConsoleService 
	{
		public void PrintLog (string log)
		{
			Valletor.ValmeTro.Core.ConsoleService.Instance.PrintLine("日志", log);
		}
	}
}
