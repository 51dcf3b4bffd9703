/*
 * Remembers the last login: user name, the PasswordMd5 value, a remember flag, and the plain
 * password's length. These live in one object that is loaded lazily and persisted through
 * XmlSerializer. Changes to the fields are kept only in memory until Save is called.
 */
using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.SmartCollector
{
    /// <summary>
    /// 允许零修改SharpDevelop源代码，我们用的单件类做了修改。
    /// RecentUser是对这种方法的用法演示。
    /// 我们在Windows对话框中输入用户名、密码，此刻对被保存，保存是利XML序列化的。
    /// 此类实现了场记思想的另一个点――把会话的丢失、把业务复杂性剥离出场记，以此察验人员以后对场记的修改是不是会产生对没有被修改的那部分情况的影响。
    /// 这种情况下要彻底测试场记对某件复杂事儿的代码处理，就需要模拟足够的现场，不断补充测试。
    /// 场记精神真是触及了最小化的心核！
    /// </summary>
    public class RecentUser : Locatable
    {
        public string Username;
        public string PasswordMd5;
        /// <summary>
        /// 记忆密码
        /// </summary>
        public bool RememberPass;
        /// <summary>
        /// 明文密码长度。必须考虑进去，不然每次encoding都有可能导致覆盖！
        /// </summary>
        public int passlength;
        private static RecentUser instance;
        public void Save()
        {
            XmlSerializer.Serialize(this);
        }
        public static RecentUser Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = XmlSerializer.Deserialize(typeof(RecentUser)) as RecentUser;
                    // Null or a different type from Deserialize yields a new empty record, so
                    // Instance never returns null.
                    if (instance == null)
                    {
                        instance = new RecentUser();
                    }
                }
                return instance;
            }
        }
        public RecentUser()
        {
        }
    }
}
