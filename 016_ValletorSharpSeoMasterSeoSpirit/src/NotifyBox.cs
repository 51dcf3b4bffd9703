/*
 * Holds notices in six lists, deserialized from the NotifyBox element of an XML text, and hands
 * them out one at a time. CurrentItem treats the six lists as one sequence in a fixed order, and
 * Next steps along it, wrapping to the start after the last item. While LoadCount is zero it shows
 * an empty default item.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Valletor.ValmeTro.Core;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class NotifyItem { 
        public String Text;
        public String Href;
        public String Color; 
    }

    [Serializable]
    public partial class NotifyBox
    {   
        public List<NotifyItem> ItemsRoll;
         public List<NotifyItem> ItemsStat;
        public List<NotifyItem> ItemsTamperproof;
        public List<NotifyItem> ItemsKeyword;
        public List<NotifyItem> ItemsWebStat;
        public List<NotifyItem> ItemsTools;
        /// <summary>
        /// This empty item is returned when nothing is loaded, when all lists are empty, or when
        /// reading fails.
        /// </summary>
        private NotifyItem DefaultItem;
        private int currentIndex; 
        public int LoadCount;

        public static NotifyBox GetInstance(string xmlContent)
        {
            System.Xml.XmlDataDocument dataDoc = new XmlDataDocument();
            // With no resolver, the parser does not fetch external resources named in the XML.
            dataDoc.XmlResolver = null;
            dataDoc.LoadXml(xmlContent);
            
            // Only the outer XML of the root NotifyBox node goes to the deserializer; a document
            // without that root makes SelectSingleNode return null, and this line throws.
            String xml=dataDoc.SelectSingleNode("NotifyBox").OuterXml;
            return  new XmlHelper().Deserialize<NotifyBox>(xml);
        }

        public NotifyBox()
        {
            ItemsRoll = new List<NotifyItem>();
            ItemsStat = new List<NotifyItem>();
            ItemsTamperproof = new List<NotifyItem>();
            ItemsKeyword = new List<NotifyItem>();
            ItemsWebStat = new List<NotifyItem>();
            ItemsTools = new List<NotifyItem>();
            DefaultItem = new NotifyItem();
        }

        public NotifyItem CurrentItem 
        {
            get
            {
                try
                {
                    if (LoadCount == 0)
                    {
                        return DefaultItem;
                    }
                    else
                    {
                        int totalCount = ItemsRoll.Count + ItemsStat.Count + ItemsTamperproof.Count
                            + ItemsKeyword.Count + ItemsWebStat.Count + ItemsTools.Count;

                        // The index wraps around: with 2 roll items and 3 stat items the total is
                        // 5, so index 5 becomes 0 and shows ItemsRoll[0].
                        if (currentIndex >= totalCount) currentIndex = 0;

                        // Each branch subtracts the counts of the lists before it; with 2 roll
                        // items and 3 stat items, index 3 returns ItemsStat[1].
                        if (currentIndex < ItemsRoll.Count) return ItemsRoll[currentIndex];
                        else if (currentIndex < ItemsRoll.Count
                            + ItemsStat.Count) return ItemsStat[currentIndex - ItemsRoll.Count];
                        else if (currentIndex < ItemsRoll.Count + ItemsStat.Count
                            + ItemsTamperproof.Count)
                            return ItemsTamperproof[currentIndex - ItemsRoll.Count - ItemsStat.Count];
                        else if (currentIndex < ItemsRoll.Count + ItemsStat.Count
                            + ItemsTamperproof.Count + ItemsKeyword.Count)
                            return ItemsKeyword[currentIndex - ItemsRoll.Count - ItemsStat.Count
                                - ItemsTamperproof.Count];
                        else if (currentIndex < ItemsRoll.Count + ItemsStat.Count
                            + ItemsTamperproof.Count + ItemsKeyword.Count + ItemsWebStat.Count)
                            return ItemsWebStat[currentIndex - ItemsRoll.Count - ItemsStat.Count
                                - ItemsTamperproof.Count - ItemsKeyword.Count];
                        else if (currentIndex < ItemsRoll.Count + ItemsStat.Count
                            + ItemsTamperproof.Count + ItemsKeyword.Count + ItemsWebStat.Count 
                            + ItemsTools.Count)
                            return ItemsTools[currentIndex - ItemsRoll.Count - ItemsStat.Count
                                - ItemsTamperproof.Count - ItemsKeyword.Count - ItemsWebStat.Count];
                        // This is reached only when every list is empty, because index 0 is then
                        // not below a total of 0.
                        return DefaultItem;
                    }
                }
                catch (Exception)
                {
                    // Any exception while reading the lists falls back to the default item instead
                    // of reaching the caller.
                    return DefaultItem;
                }
            }
        }

        public void Next()
        {
            // Next does no bounds check; CurrentItem wraps the index the next time it is read.
            currentIndex++;
        }

    }
}
