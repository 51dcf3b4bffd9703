/*
 * Batch form for the home page that fetches stats, rankings and similar links: it returns empty
 * style strings, a zero thread buffer count and empty site stat HTML.
 */
namespace Valletor.SharpSeoMaster.SeoSpirit;

using Valletor.SharpSeoMaster.Sda;
using Valletor.SharpSeoMaster.Core;
using Valletor.SharpSeoMaster.SeoKeywordRobot;
using System.Windows.Forms;

/// <summary>
/// 批量获取统计、排名、同类链接 (首页WebsiteController1使用) 
/// </summary>
public class BatchQueryStatAndKeywordAndFriendlinkForm : BatchQueryStatForm
{
    protected override string LIStyle => "";

    protected override string BorderWidth => "";

    protected override int ThreadBufferCount => 0;

    public override string GetSiteStatHtml(string id)
    {
        return "";
    }
}
