using System.Collections.Generic;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// The domains of the domain manager's groups, by group name.
    /// </summary>
    public static class DomainInfoCol
    {
        public static List<DomainInfo> GetDomainGroup(string name)
        {
            DomainGroup group = DomainManager.Instance.Groups.Find(g => g.Name == name);
            return group == null ? new List<DomainInfo>() : group.domains;
        }
    }
}
