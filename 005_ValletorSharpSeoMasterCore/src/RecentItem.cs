/*
 * Holds one remembered value together with its last-time timestamp, as a plain data record.
 */
using System;
using Valletor.SharpShooter.Core.NavigatorBar;
using Valletor.ValmeTro.Core;
namespace Valletor.SharpSeoMaster.Core
{
    public class RecentItem
    {
        public string Value;
        public DateTime LastTime;
        public RecentItem()
        {

        }
    }
}
