/*
 * Keeps one shared box of site tamper-watch messages, read back from CacheManager on first use and
 * written to it on a pool thread by Save. Each message holds plain fields such as SiteID and
 * WatchPointID, and its XmlIgnore properties resolve these into the site, watch point and
 * Tamperproof only when read, so XmlSerializer writes only the ids.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Xml.Serialization;

namespace Valletor.SharpSeoMaster.SeoSpirit.Tamperproof
{
    /// <summary>
    /// 单例，网站防篡改消息箱
    /// </summary>    
    public class TamperproofMessageBox : Valletor.ValmeTro.Core.Locatable
    {
        private static TamperproofMessageBox instance = null;
        /// <summary>
        /// On first access takes the first cached box, or a new empty one if the cache holds none;
        /// later reads return the same object.
        /// </summary>
        public static TamperproofMessageBox Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new TamperproofMessageBox();

                    instance = Valletor.ValmeTro.Core.CacheManager<TamperproofMessageBox>.Instance.GetAll().Find(b => true);
                    if (instance == null)
                    {
                        instance = new TamperproofMessageBox();
                    }
                }

                return instance;
            }
        }

        public List<TamperproofMessage> Messages = new List<TamperproofMessage>();

        /// <summary>
        /// Returns before the cache write, which runs later on a pool thread with the box as it is
        /// then.
        /// </summary>
        public void Save()
        {
            ThreadPool.QueueUserWorkItem((o =>
                {
                    Valletor.ValmeTro.Core.CacheManager<TamperproofMessageBox>.Instance.Save(this);
                }));
        }
    }

    public partial class TamperproofMessage
    {
        public string SiteID;

        private WatchPoint watchPoint;
        public string SiteUrl;

        public Guid WatchPointID;

        [XmlIgnore]
        public WatchPoint WatchPoint
        {
            get
            {
                // Resolved once from WatchPointID through Tamperproof.FindPoint and then cached; a
                // null lookup is tried again on the next read.
                if (watchPoint == null)
                {
                    watchPoint = Tamperproof.FindPoint(WatchPointID);
                }

                return watchPoint;
            }
            // Only the id is serialised; the point is kept for later reads.
            set
            {
                watchPoint = value;
                WatchPointID = value.ID;
            }
        }

        [XmlIgnore]
        public Valletor.ValmeTro.Measure.SiteInfo SiteInfo
        {
            get
            {
                // Searched in the saved site list on every read; null when no site has this
                // SiteID.
                return Valletor.SharpSeoMaster.SeoSpirit.Properties.Settings.Default.SiteList.Find(si => si.ID == SiteID);
            }
        }

        [XmlIgnore]
        public Tamperproof Tamperproof
        {
            get
            {
                if (WatchPoint != null)
                {
                    return WatchPoint.Tamperproof;
                }

                return null;
            }
        }

        public string Url;

        public string WatchType;

        public WatchStatus Status;

        public DateTime WatchDate;
    }
}
