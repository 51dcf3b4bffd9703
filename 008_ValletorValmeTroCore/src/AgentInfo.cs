/*
 * Keeps agent contact details stored through CacheManager and exposes one shared instance that is
 * loaded lazily. On first access, Instance takes the first cached record and then overwrites its
 * contact fields with values from the AuthService web service. If that call fails, the error is
 * swallowed and the cached values stay. The refreshed values are written back only when a caller
 * invokes Save.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Valletor.ValmeTro.Core
{
    public class AgentInfo : Locatable
    {
        public string AgentCode;
        public string QQ;
        public string MSN;
        public string Email;
        public string Homepage;
        public string Tel;
        static AgentInfo info;

        public AgentInfo()
        {

        }

        public void Save()
        {
            CacheManager<AgentInfo>.Instance.Save(this);
        }

        public static AgentInfo Instance
        {
            get
            {
                // Loading runs only while info is null. An empty cache leaves info null, so null
                // is returned and the lookup is retried on the next access.
                if (info == null)
                {
                    List<AgentInfo> infos = CacheManager<AgentInfo>.Instance.GetAll();
                    if (infos.Count > 0)
                    {
                        // Only the first cached record is used; any others are ignored.
                        info = infos[0];
                        //update
                        try
                        {
                            WebService.AuthService authService = new WebService.AuthService();
                            WebService.AgentInfo agent = authService.GetAgentInfo(info.AgentCode);
                            // A null reply leaves every cached field unchanged.
                            if(agent != null)
                            {
                                info.Email = agent.Email;
                                info.QQ = agent.QQ;
                                info.MSN = agent.MSN;
                                info.Homepage = agent.Homepage;
                                info.Name = agent.Name;
                                info.Tel = agent.Tel;
                            }
                        }
                        catch
                        {
                            
                        }
                    }
                }

                return info;
            }
        }
    }
}
