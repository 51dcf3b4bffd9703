using System;
using System.Xml.Serialization;

namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 可定位对象：CacheManager 保存的对象的基类。ID 是文件名，Location 是相对缓存根目录的子目录。
    /// </summary>
    public class Locatable
    {
        string id = Guid.NewGuid().ToString();
        string name;
        string location;
        string filename;

        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        public virtual string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// 相对缓存根目录的路径，由 CacheManager 在载入和保存时设置。
        /// </summary>
        [XmlIgnore]
        public string Location
        {
            get { return location; }
            set { location = value; }
        }

        /// <summary>
        /// 载入时的文件全名。
        /// </summary>
        [XmlIgnore]
        public string Filename
        {
            get { return filename; }
            set { filename = value; }
        }

        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
