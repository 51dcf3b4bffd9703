/*
 * Contract for a service that prints one log line.
 */
namespace Valletor.SharpShooter.Core
{
    public interface IConsoleService
    {
		#region Methods
		void PrintLog(string log);
		#endregion
    }
}
