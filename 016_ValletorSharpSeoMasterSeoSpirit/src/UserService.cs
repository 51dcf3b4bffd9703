using System.Collections.Generic;
using Valletor.SharpSeoMaster.SeoSpirit.Properties;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// The online user service the hot-word view asks: registered and professional (VIP) users
    /// get the service's keyword categories. Stands in for the service: the user's level comes
    /// from the settings, and the service itself always refuses.
    /// </summary>
    public class UserService
    {
        public static readonly UserService Instance = new UserService();

        public bool IsRegistered
        {
            get { return Settings.Default.IsRegister; }
        }

        public bool IsProfession
        {
            get { return Settings.Default.IsRegister && Settings.Default.EnableVIP; }
        }

        public UserServiceKeywordsResult GetSupportKeywords()
        {
            return Refused();
        }

        public UserServiceKeywordsResult GetKeywordsByCategory(int categoryId)
        {
            return Refused();
        }

        private static UserServiceKeywordsResult Refused()
        {
            UserServiceKeywordsResult result = new UserServiceKeywordsResult();
            result.ResultCode = 1;
            result.Message = "关键词服务不可用";
            return result;
        }
    }

    public class UserServiceKeywordsResult
    {
        public int ResultCode;
        public string Message;
        public List<Category> Categorys = new List<Category>();
        public List<KeywordInfo> Keywords = new List<KeywordInfo>();
    }

    public class Category
    {
        public string Id;
        public string CategoryName;
    }
}
