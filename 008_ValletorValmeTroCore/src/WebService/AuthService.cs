using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using ICSharpCode.Core;

namespace Valletor.ValmeTro.Core.WebService
{
    /// <summary>
    /// 授权服务的 SOAP 代理：代理商信息和许可记录。服务地址取自设置 ValmeTro.AuthService.Url。
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "AuthServiceSoap", Namespace = "http://www.valmetro.com")]
    public class AuthService : SoapHttpClientProtocol
    {
        public AuthService()
        {
            this.Url = PropertyService.Get("ValmeTro.AuthService.Url", "http://www.valmetro.com/AuthService.asmx");
        }

        [SoapDocumentMethod("http://www.valmetro.com/GetAgentInfo", RequestNamespace = "http://www.valmetro.com", ResponseNamespace = "http://www.valmetro.com")]
        public AgentInfo GetAgentInfo(string agentCode)
        {
            object[] results = this.Invoke("GetAgentInfo", new object[] { agentCode });
            return (AgentInfo)results[0];
        }

        /// <summary>
        /// 取设备在某产品（插件）上的许可记录，没有许可时返回 null。
        /// </summary>
        [SoapDocumentMethod("http://www.valmetro.com/GetLicence", RequestNamespace = "http://www.valmetro.com", ResponseNamespace = "http://www.valmetro.com")]
        public tb_licence GetLicence(string deviceid, string productname)
        {
            object[] results = this.Invoke("GetLicence", new object[] { deviceid, productname });
            return (tb_licence)results[0];
        }
    }
}
