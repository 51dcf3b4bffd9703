using System;
using ICSharpCode.Core;

namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 插件许可验证。本地验证：本机保存的该插件许可码须等于按本机用户编码算出的许可码；
    /// 否则向授权服务查询本机在该插件上的有效许可。
    /// </summary>
    public class SharpLicenseService
    {
        public static bool ValidateLicence(string pluginID, bool localLicense)
        {
            try
            {
                if (localLicense)
                {
                    foreach (SharpLicense licence in CacheManager<SharpLicense>.Instance.GetAll())
                    {
                        if (licence.PluginID == pluginID)
                        {
                            return licence.LicenseCode == SharpLicense.GetLicenseCode(pluginID);
                        }
                    }
                    return false;
                }
                WebService.tb_licence record = new WebService.AuthService().GetLicence(UserAuth.GetCpuID(), pluginID);
                return record != null && record.deviceid == UserAuth.GetCpuID() && record.expireddate >= DateTime.Now;
            }
            catch (Exception ex)
            {
                LoggingService.Error("许可验证失败。", ex);
                return false;
            }
        }
    }
}
