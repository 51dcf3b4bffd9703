/*
 * Defines a keyword history type, derived from Locatable, that carries its keywords as a public
 * list of strings and keeps a static field for one shared instance next to the Instance property.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Web;
using Valletor.ValmeTro.Core;
using Valletor.SharpSeoMaster.Sda;
using Valletor.SharpSeoMaster.Utility;
using Valletor.SharpShooter.Net;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// Keyword history.
    /// </summary>
    public class KeywordHistory : Locatable
    {
        private static KeywordHistory instance;
        /// <summary>
        /// Callers read and replace this public list directly; it starts null, since the
        /// constructor sets nothing.
        /// </summary>
        public List<string> Keywords;

        public void Put(string keyword)
        {

        }
        /// <summary>
        /// 获取本实例
        /// </summary>
        public static KeywordHistory Instance
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Save.
        /// </summary>
        public void Save()
        {

        }

        public KeywordHistory()
        {
        }
    }
}
