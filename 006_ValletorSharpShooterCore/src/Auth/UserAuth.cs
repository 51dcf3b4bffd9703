/*
 * Calls a remote user service to register, log in or check whether a username exists, and builds a
 * machine ID from the processor ID. Each call makes its own Service proxy and turns any exception
 * into -1 or false.
 */
using System;
using Valletor.SharpShooter.Core.CyleroTools.Auth;
using Valletor.ValmeTro.Core;

namespace Valletor.SharpShooter.Core.Auth
{
    	public class UserAuth 
	{
		public static String CurrentUser = null;
		public static Boolean IsValidateLicence = false;
		public static String GetCpuID() 
		{
			System.Management.ManagementClass mc=new System.Management.ManagementClass("Win32_Processor");
			System.Management.ManagementObjectCollection moc=mc.GetInstances();
			// Fallback used when WMI returns no processor. Only the first processor's ID is read,
			// and it is then encrypted and upper-cased.
			string strID="AABBCCDDEEFF";
			foreach (System.Management.ManagementObject mo in moc)
			{
				strID=mo.Properties["ProcessorId"].Value.ToString();
				break;
			}
			return DesCoder.DESEncrypt(strID).ToUpper();
		}	
		public static Int64 Register(String username, String password, String realname, String email, String qq, String msn, String userfrom)
		{
			try {
				Service ws = new Service();				
			    return ws.RegisterUser(username, password, realname, email, qq, msn,userfrom);
			}
			catch {
				return -1;
			}
		}

		public static Boolean Login(String username, String password)
		{
			try {
				Service ws = new Service();
				// Set before the remote call, so it holds this name whatever the login result.
				CurrentUser = username;
				return ws.Login(username, password);
			}
			catch {
				return false;
			}
		}

		public static Boolean UserExsited(String username)
		{
			try {
				Service ws = new Service();
				return ws.UserExsited(username);
			}
			catch {
				return false;
			}
		}
	}
}
