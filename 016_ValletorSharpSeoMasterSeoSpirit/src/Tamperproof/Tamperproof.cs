/*
 * Holds one site's tamper-watch settings and its watch points, finds a point by ID, and sends the
 * record back to the server.
 */
using System.Collections.Generic;
using Valletor.SharpShooter.Tasks;
using Valletor.ValmeTro.Core;
using Valletor.SharpShooter.Core;
namespace Valletor.SharpSeoMaster.SeoSpirit.Tamperproof
{
    [DontEncoding()]
    public class Tamperproof : Locatable
    {
        public string SiteID;
        public bool Start;
        public List<WatchPoint> WatchPointList;
        /// <summary>
        /// Linear search by ID that returns the first match or null. It enumerates WatchPointList
        /// directly, so FindPoint checks that list for null before calling it.
        /// </summary>
        public WatchPoint GetWatchPoing(System.Guid id)
        {
            foreach (WatchPoint point in this.WatchPointList)
            {
                if (point.ID.Equals(id))
                    return point;
            }

            return null;
        }


        /// <summary>
        /// The watch point of that id among the records loaded, else in the current site's record, or null.
        /// </summary>
        public static WatchPoint FindPoint(System.Guid id)
        {
            foreach (Tamperproof t in TamperproofManager.Instance.Loaded)
            {
                if (t.WatchPointList != null)
                {
                    WatchPoint point = t.GetWatchPoing(id);
                    if (point != null)
                    {
                        return point;
                    }
                }
            }
            // When no loaded record has the point, GetTamperproof fetches the current site's
            // record, which also replaces that site's entry in the manager's loaded list.
            Valletor.ValmeTro.Measure.SiteInfo site = Program.MainForm == null ? null : Program.MainForm.CurrentSite;
            return site == null ? null : TamperproofManager.Instance.GetTamperproof(site.ID).GetWatchPoing(id);
        }

        public void Save()
        {
          
            // The whole record is sent to the service's UpdateTamperproof call at the task
            // manager's base URL.
            string url = TaskManager.BaseUrl + "/WebService/TamperproofWebService.asmx";
            TamperproofWebService service = new TamperproofWebService();
            service.Url = url;
            service.UpdateTamperproof(this);
        }
    }

}
