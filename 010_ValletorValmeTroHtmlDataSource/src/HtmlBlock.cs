/*
 * Defines the shared base for a block of HTML content that is turned into rows of field values. It
 * holds a location, a target table and a list of items, each naming one field. Subclasses supply
 * the row extraction, the view control and the copy logic. BuildRow gives subclasses a starting
 * row for each record they produce, and Clone forwards to the subclass's CloneBlock.
 */
namespace Valletor.ValmeTro.HtmlDataSource
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using Valletor.ValmeTro.Core;
    using HtmlBlockLocation = Valletor.SharpShooter.Core.HtmlBlockLocation;

    public abstract class HtmlBlock : Node, IContent, ICloneable
    {
        private string id;
        private string targetTable;
        private HtmlBlockLocation location;
        private List<HtmlBlockItem> items;

        public HtmlBlock()
        {
            this.location = new HtmlBlockLocation();
            // Starts as an empty string rather than null, so readers of TargetTable on a new block
            // get a usable value.
            this.targetTable = ""; 
            this.items = new List<HtmlBlockItem>();
        }

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        public HtmlPage ParentPage
        {
            get { return Parent as HtmlPage; }
        }
        public abstract List<Dictionary<string, string>> GetData(ThreadContext context,string content, List<HtmlBlockItem> blockItems);

 
        /// <summary>
        /// Returns each distinct field name once, in the order it first appears among the items; a
        /// repeated name is skipped by the Contains check.
        /// </summary>
        public  virtual List<string> GetFieldNameList()
        {
            List<string> ret = new List<string>();
            foreach (HtmlBlockItem item in items)
            {
                if (!ret.Contains(item.Fieldname))
                {
                    ret.Add(item.Fieldname);
                }
            }

            return ret;
        }

        /// <summary>
        /// Copies the context row first, then adds an empty string for each item field not already
        /// present, so context values win. For example, a context row {A:"1"} with items A and B
        /// gives {A:"1", B:""}. With a null context, only the item fields appear.
        /// </summary>
        protected Dictionary<string, string> BuildRow(ThreadContext context)
        {
            Dictionary<string, string> row = new Dictionary<string, string>();
            if (context != null)
            {
                foreach (string v in context.Row.Keys)
                {
                    row.Add(v, context.Row[v]);
                }
            }

            foreach (HtmlBlockItem item in items)
            {
                if (!row.ContainsKey(item.Fieldname))
                {
                    row.Add(item.Fieldname,"");
                }
            }
            return row;
        }

        public string TargetTable
        {
            get { return targetTable; }
            set { targetTable = value; }
        }

        public HtmlBlockLocation Location
        {
            get { return location; }
            set { location = value; }
        }
        public override int ImageIndex
        {
            get
            {
                return 35;
            }
        }

        public string ContentType
        {
            get
            {
                return "HTMLBLOCK";
            }
        }
        public abstract IBlockViewControl GetViewControl();

        /// <summary>
        /// Listing the derived item types lets XML serialization write and read each kind of item
        /// under "Items", which the XML round-trip copy in subclasses relies on.
        /// </summary>
        [XmlArray("Items")]
        [XmlArrayItem(typeof(HtmlXmlBlockItem))]
        [XmlArrayItem(typeof(HtmlTagBlockItem))]
        [XmlArrayItem(typeof(HtmlBlockItem))]
        public List<HtmlBlockItem> Items
        {
            get { return items; }
            set { items = value; }
        }

        public bool HasNextLevel
        {
            get { return hasNextLevel; }
            set { hasNextLevel = value; }
        }

        public abstract HtmlBlock CloneBlock();
        /// <summary>
        /// A new block reports a next level unless this is set to false.
        /// </summary>
        private bool hasNextLevel = true;
        public object Clone()
        {
            return CloneBlock();
        }
    }
}
