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
		public LoginCompletedEventArgs(bool result) : base(null, false, null)
		{
			Result = result;
		}

		public bool Result { get; private set; }
	}

	public class RegisterUserCompletedEventArgs : AsyncCompletedEventArgs
	{
		public RegisterUserCompletedEventArgs(long result) : base(null, false, null)
		{
			Result = result;
		}

		public long Result { get; private set; }
	}

	public class UserExsitedCompletedEventArgs : AsyncCompletedEventArgs
	{
		public UserExsitedCompletedEventArgs(bool result) : base(null, false, null)
		{
			Result = result;
		}

		public bool Result { get; private set; }
	}
}
