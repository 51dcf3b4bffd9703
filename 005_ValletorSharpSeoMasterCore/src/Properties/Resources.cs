using System.IO;
using System.Text;

namespace Valletor.SharpSeoMaster.Core.Properties
{
    /// <summary>
    /// The add-in's string resources: HTML templates embedded beside this file.
    /// </summary>
    internal class Resources
    {
        static string Read(string name)
        {
            using (Stream stream = typeof(Resources).Assembly.GetManifestResourceStream("Valletor.SharpSeoMaster.Core.Properties." + name + ".html"))
            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// One engine's keyword rank block: #website_icon#, #website_url#, #website_name#, #count#,
        /// #match_count#, #search_links#, #match_rows#, #top_10#.
        /// </summary>
        internal static string SearchKeywordResultTemplate
        {
            get { return Read("SearchKeywordResultTemplate"); }
        }

        /// <summary>
        /// The block shown while an engine is queried: #website_icon#, #website_name#, #website_url#.
        /// </summary>
        internal static string InitResultTemplate
        {
            get { return Read("InitResultTemplate"); }
        }
    }
}
