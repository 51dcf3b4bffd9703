using Valletor.SharpSeoMaster.SdaAccess;
using Valletor.SharpShooter.Core;
using Valletor.SharpShooter.Tasks;

namespace Valletor.SharpSeoMaster.SeoSpirit.Tamperproof
{
    public class TamperproofManager
    {
        /// <summary>
        /// Created eagerly once when the class is first used; the class keeps no other state.
        /// </summary>
        private static TamperproofManager instance = new TamperproofManager();
      
        public static TamperproofManager Instance
        {
            get
            {
                return instance; 
            }
        }
        public Tamperproof GetTamperproof(string siteid)
        {
            // siteid goes into the query string without encoding, and the same value is also
            // passed as the call argument.
            string url = TaskManager.BaseUrl + "/CacheProvider/Tamperproof?siteid=" + siteid;
            TamperproofWebService service = new TamperproofWebService();
            service.Url = url;
            return service.GetTamperproof(siteid);
        }
    }
}
