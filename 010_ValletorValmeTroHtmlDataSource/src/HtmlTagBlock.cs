namespace Valletor.ValmeTro.HtmlDataSource
{
    using System.Collections.Generic;
    using System.Text;

    using Valletor.ValmeTro.Core;

    public class HtmlTagBlock : HtmlBlock
    {
        private HtmlTagBlockControl control;
        public HtmlTagBlock()
        {
            this.control = new HtmlTagBlockControl();
        }
       
        public override List<Dictionary<string, string>> GetData(ThreadContext context,string content, List<HtmlBlockItem> blockItems)
        {
            string block = Location.GetBlock(content);
            return new List<Dictionary<string, string>>();
        }

        public override IBlockViewControl GetViewControl()
        {
            return control;
        }

        /// <summary>
        /// Copies by an XML round trip, so only serialized members carry over. The private control
        /// is not serialized, so the copy builds its own in its constructor.
        /// </summary>
        public override HtmlBlock CloneBlock()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(XmlSerializationHelper.SerializeObject(this));
            return XmlSerializationHelper.DeserializeObject<HtmlTagBlock>(builder);
        }
    }
}
