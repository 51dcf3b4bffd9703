using System;
using System.Collections.Generic;


namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 域名分组。
    /// </summary>
    public partial class DomainGroup
    {
        /// <summary>
        /// 分组标识符。
        /// </summary>
        public Guid ID=Guid.NewGuid();

        /// <summary>
        /// 分组名称。
        /// </summary>
        public String Name;

        /// <summary>
        /// 域名。
        /// </summary>
        public List<DomainInfo> domains;

        /// <summary>
        /// 实例化域名分组的新实例。
        /// </summary>
        public DomainGroup()
        {
            // The list is never null on a new instance, so callers can add domains without
            // checking.
            domains = new List<DomainInfo>();
        }

        /// <summary>
        /// 已重写。
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // List controls show a group by this text; a group with no Name shows as null.
            return this.Name;
        }
    }
}
