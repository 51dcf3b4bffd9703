using System;
using System.Collections.Generic;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public partial class DomainGroup
    {
        /// <summary>
        /// The names of the group's domains.
        /// </summary>
        public List<String> Domains = new List<String>();

        /// <summary>
        /// Keeps the domain manager with this group.
        /// </summary>
        public void Save()
        {
            DomainManager.Instance.Save();
        }
    }
}
