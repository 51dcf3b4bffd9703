using System;
using System.Windows.Forms;
using Valletor.ValmeTro.Measure;
using HtmlAgilityPack;
using Crownwood.DotNetMagic.Common;
namespace Valletor.SharpSeoMaster.SeoSpirit.Tamperproof
{
    public partial class WatchPointForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        /// <summary>
        /// Auto property, separate from the snapshotDate field below; the two are never
        /// synchronized here.
        /// </summary>
        protected DateTime SnapshotDate
        {
            get;
            set;
        }
        WatchPoint watchPoint;
        HtmlDocument snapshotDoc;
        DateTime snapshotDate;
        string snapshotcontent;

        /// <summary>
        /// The constructor leaves every field at its default, so watchPoint and snapshotDoc stay
        /// null.
        /// </summary>
        public WatchPointForm(WatchPoint watchpoint, SiteInfo si) {
        }
    }
}
