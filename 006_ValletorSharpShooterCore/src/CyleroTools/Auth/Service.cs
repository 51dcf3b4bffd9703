// Stands in for the account web service's proxy (register, login, user exists), whose service is
// a sign-in service that can't be had: every call is refused.
using System.ComponentModel;

namespace Valletor.SharpShooter.Core.CyleroTools.Auth
{
	public class Service
	{
		public long RegisterUser(string username, string password, string realname, string email, string qq, string msn, string userfrom)
		{
			return -1;
		}

		public bool Login(string username, string password)
		{
			return false;
		}

		public bool UserExsited(string username)
		{
			return false;
		}
	}

	public class LoginCompletedEventArgs : AsyncCompletedEventArgs
	{
		private LoginCompletedEventArgs() : base(null, false, null)
		{
		}
	}

	public class RegisterUserCompletedEventArgs : AsyncCompletedEventArgs
	{
		private RegisterUserCompletedEventArgs() : base(null, false, null)
		{
		}
	}

	public class UserExsitedCompletedEventArgs : AsyncCompletedEventArgs
	{
		private UserExsitedCompletedEventArgs() : base(null, false, null)
		{
		}
	}
}
