/*
 * Locates the block's HTML inside the page content, runs each item over it to collect that field's
 * values, and joins the value lists by position into rows. Copies are made through an XML
 * serialize and deserialize round trip.
 */
namespace Valletor.ValmeTro.HtmlDataSource
{
    using System.Collections.Generic;
    using System.Text;

    using Valletor.ValmeTro.Core;
    using Lorveto.RapidDevelopSuit.Utilities;

    public class HtmlTagBlock : HtmlBlock
    {
        /// <summary>
        /// Created once per block, so every GetViewControl call returns the same instance.
        /// </summary>
        private HtmlTagBlockControl control;
        public HtmlTagBlock()
        {
            this.control = new HtmlTagBlockControl();
        }
       
        /// <summary>
        /// Row i holds the i-th value of every item; the item with the most values sets the row
        /// count.
        /// </summary>
        public override List<Dictionary<string, string>> GetData(ThreadContext context,string content, List<HtmlBlockItem> blockItems)
        {
            string block = Location.GetBlock(content);
            List<Dictionary<string, string>> result = new List<Dictionary<string, string>>();
            // When the location matches nothing, the result is an empty list, not null.
            if (block == null)
                return result;
            List<List<string>> values = new List<List<string>>();
            int count = 0;
            foreach (HtmlBlockItem item in blockItems)
            {
                List<string> itemValues = item.GetFieldData(block, null, false, context);
                values.Add(itemValues);
                count = System.Math.Max(count, itemValues.Count);
            }
            for (int i = 0; i < count; i++)
            {
                // Defaults come from Items, but the values are written for the blockItems passed
                // in, which may be a different list.
                Dictionary<string, string> row = BuildRow(context);
                for (int j = 0; j < blockItems.Count; j++)
                {
                    // A field whose list runs out keeps its BuildRow default. For example, A
                    // giving ["x","y"] and B giving ["z"] yields {A:x, B:z} and then {A:y, B:""}.
                    if (i < values[j].Count)
                        row[blockItems[j].Fieldname] = values[j][i];
                }
                result.Add(row);
            }
            return result;
        }

        public override IBlockViewControl GetViewControl()
        {
            return control;
        }

        /// <summary>
        /// Only the state that XML serialization writes out is carried over to the copy.
        /// </summary>
        public override HtmlBlock CloneBlock()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(XmlSerializationHelper.SerializeObject(this));
            return XmlSerializationHelper.DeserializeObject<HtmlTagBlock>(builder);
        }
    }
}
