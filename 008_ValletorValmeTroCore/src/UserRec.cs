/*
 * Keeps one local user name record in the cache manager for UserRec. Instance returns the first
 * cached record or null, and SetNew updates that record or creates it.
 */
using System.Collections.Generic;
namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 本地用户记录
    /// </summary>
    public class UserRec : Locatable
    {
        public string Username;

        public void Save()
        {
            CacheManager<UserRec>.Instance.Save(this);
        }

        /// <summary>
        /// UserAuth.GetMac calls this with the adapter address it chose.
        /// </summary>
        public static void SetNew(string username)
        {
            // A second record is never added while one exists; instead the name of the first
            // record is overwritten.
            if (Instance == null)
            {
                UserRec user = new UserRec();
                user.Username = username;
                user.Save();
            }
            else
            {
                Instance.Username = username;
                Instance.Save();
            }
        }

        static public UserRec Instance
        {
            get
            {
                List<UserRec> users = CacheManager<UserRec>.Instance.GetAll();
                if (users.Count > 0)
                {
                    return users[0];
                }
                return null;
            }
        }
    }
}
