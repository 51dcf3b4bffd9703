/*
 * Keeps an in-memory cache, one per item type, of Locatable items that are mirrored as XML files
 * under a data-directory folder named after the type. The singleton is created lazily and, when
 * built, loads every file under that folder recursively, decrypting any file that does not begin
 * with an XML declaration. Save writes the file, DES-encrypted unless the type carries
 * DontEncodingAttribute, and updates the dictionary; Remove deletes both. Items are keyed by ID,
 * and their Location is a subfolder path relative to the root. Lookups read only the dictionary,
 * so changes made on disk show up only after Reload.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using ICSharpCode.Core;
using System.Security.Cryptography;
using Lorveto.RapidDevelopSuit.Utilities;
namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// Each closed type T gets its own instance, because the static fields of a generic class are
    /// kept separately for each type argument.
    /// </summary>
    public class CacheManager<T> where T : Locatable
    {

        private static CacheManager<T> instance = null;

        /// <summary>
        /// Private, so instances come only from Instance; construction reads the whole folder tree
        /// through Reload, which means the first Instance access does disk I/O.
        /// </summary>
        private CacheManager()
        {
            Reload();
        }
        /// <summary>
        /// Maps item ID to item, so a later Save with the same ID replaces the earlier object.
        /// </summary>
        private Dictionary<string, T> cache = new Dictionary<string, T>();

        public static CacheManager<T> Instance
        {
            get
            {
                // The lock is taken on T's Type object, so two threads asking for the same type
                // cannot each build an instance.
                lock (typeof(T))
                {
                    if (instance == null)
                    {
                        instance = new CacheManager<T>();
                    }
                    return instance;
                }
            }
        }

        public void Reload()
        {
            // Clearing first means that items whose files were deleted on disk drop out of the
            // cache.
            cache.Clear();
            Load(Root);
        }

        public string GetLocation(string dir)
        {
            // Strips the root prefix and any leading or trailing backslash: with Root
            // C:\d\cache\item and dir C:\d\cache\item\a\b the result is a\b, and the root folder
            // itself gives an empty string.
            string result = dir.Replace(root, "");
            if (result.StartsWith("\\"))
                result = result.Substring(1);
            if (result.EndsWith("\\"))
                result = result.Substring(0, result.Length - 1);
            return result;
        }

        private string root = "";

        public string Root
        {
            get
            {
                lock (root)
                {
                    // The path is computed once, from the data directory, "cache" and the
                    // lowercased type name, and DirectoryInfo turns it into a full path.
                    if (root == "")
                    {
                        DirectoryInfo dir = new DirectoryInfo(PropertyService.DataDirectory + "/cache/" + typeof(T).Name.ToLower());
                        root = dir.FullName;
                    }
                }
                // The folder is recreated on any access if it has been deleted, so Load and Save
                // can rely on it existing.
                if (!Directory.Exists(root))
                {
                    Directory.CreateDirectory(root);
                }
                return root;
            }
        }

        /// <summary>
        /// Remove reports failure through its return value instead of throwing, so the item is
        /// still written to newPath when the old file could not be deleted; false comes only from a
        /// failing Save.
        /// </summary>
        public bool MoveTo(T item, string newPath)
        {
            try
            {
                Remove(item);
                item.Location = newPath;
                Save(item);
                return true;
            }
            catch
            { return false; }
        }

        /// <summary>
        /// 删除指定的子项
        /// </summary>
        /// <param name="item"></param>
        /// <returns>返回删除成功或失败</returns>
        public bool Remove(T item)
        {
            try
            {
                // The file path is built from the item's current Location and ID, matching the
                // layout that Save writes.
                string fileName = root + "/" + item.Location + "/" + item.ID + ".xml";
                File.Delete(fileName);
                cache.Remove(item.ID);
                return true;
            }
            catch (Exception ex)
            {
                LoggingService.Error("删除对象失败。", ex);
                return false;
            }
        }
        /// <summary>
        /// 保存数据到缓存
        /// </summary>
        public void Save(T item)
        {
            // A null Location is saved to the root folder, and Save(item, path) then stores ""
            // back into Location.
            if (item.Location == null)
            {
                Save(item, "");
            }
            else
            {
                Save(item, item.Location);
            }
        }

        /// <summary>
        /// 保存数据到指定的路径
        /// </summary>
        /// <param name="item"></param>
        /// <param name="path"></param>
        public void Save(T item, string path)
        {
            // Location keeps the path exactly as given; the trailing slash is added only to build
            // the file path.
            item.Location = path;
            if (!path.EndsWith("/"))
            {
                path = path + "/";
            }

            string fileName = Root + "/" + path;
            if (!Directory.Exists(fileName))
            {
                Directory.CreateDirectory(fileName);
            }


            string str = XmlSerializationHelper.SerializeObject(item);
            // Load tells encrypted files from plain ones by checking whether the text begins with
            // "<?xml".
            object[] attrs = typeof(T).GetCustomAttributes(typeof(DontEncodingAttribute), false);
            if (attrs.Length <= 0)
            {
                str = DesCoder.DESEncrypt(str);
            }
            // The file is written as UTF-16 and named after the ID, so saving an item whose ID
            // already exists in the same folder overwrites that file.
            File.WriteAllText(fileName + item.ID + ".xml", str, Encoding.Unicode);

            if (!cache.ContainsKey(item.ID))
            {
                cache.Add(item.ID, item);
            }
            else
            {
                cache[item.ID] = item;
            }
        }

        /// <summary>
        /// 载入指定目录的数据
        /// </summary>
        private void Load(string dir)
        {

            // Reads the files in this folder first and then recurses into each subfolder, so items
            // in nested folders get a Location such as a\b.
            DirectoryInfo dirInfo = new DirectoryInfo(dir);
            foreach (FileInfo file in dirInfo.GetFiles())
            {
                try
                {
                    string c = File.ReadAllText(file.FullName);
                    if (!c.StartsWith("<?xml"))
                    {
                        c = DesCoder.DESDecrypt(c);
                        // NUL characters are removed from the decrypted text before it is
                        // deserialized.
                        c = c.Replace("\0", "");
                    }
                    T item = XmlSerializationHelper.DeserializeObject<T>(new StringBuilder(c));
                    if (item != null)
                    {
                        item.Location = GetLocation(file.Directory.FullName);
                        item.Filename = file.FullName;
                        // A second file with an ID that is already loaded makes Add throw; that
                        // error is logged and the item loaded first stays in the cache.
                        cache.Add(item.ID, item);
                    }
                }
                catch (Exception ex)
                {
                    // A file that cannot be read, decrypted or deserialized is logged and skipped,
                    // so one bad file does not stop the rest of the load.
                    LoggingService.Error("获取对象出错，" + file.FullName, ex);
                }
            }
            foreach (string childDir in Directory.GetDirectories(dir))
            {
                Load(childDir);
            }
        }
        /// <summary>
        /// 获取指定ID的对象
        /// </summary>
        /// <param name="id">对象ID</param>
        /// <returns>返回具体的对象，如果找不到指定ID的对象，则返回null</returns>
        public T GetItem(string id)
        {
            if (cache.ContainsKey(id))
            {
                return cache[id];
            }
            return default(T);
        }

        /// <summary>
        /// 得到全部子项的列表
        /// </summary>
        /// <returns>返回全部子项的列表</returns>
        public List<T> GetAll()
        {
            // Returns a new list, so callers can add to it or remove from it without changing the
            // cache.
            List<T> result = new List<T>();

            foreach (T item in cache.Values)
            {
                result.Add(item);
            }
            return result;
        }

        /// <summary>
        /// 获取指定目录下的子项的列表
        /// </summary>
        /// <param name="path">指定目录</param>
        /// <returns>返回子项的列表</returns>
        public List<T> GetAll(string path)
        {
            List<T> result = new List<T>();

            foreach (T item in cache.Values)
            {
                // Location must match exactly and case-sensitively, with no separator
                // normalization; pass "" to get the items in the root folder.
                if (string.Equals(item.Location, path))
                {
                    result.Add(item);
                }
            }
            return result;
        }

    }
}
