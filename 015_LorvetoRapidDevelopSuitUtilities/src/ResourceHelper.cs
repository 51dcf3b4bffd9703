/*
 * Reads resources embedded in an assembly, either as whole text or as a reader, and returns null
 * when the assembly has no resource of that name.
 */
using System.Reflection;
using System.IO;

namespace Lorveto.RapidDevelopSuit.Utilities
{
    /// <summary>
    /// 资源帮助类
    /// 使用EmbeddedResource属性
    /// 
    /// 此方式载入速度很慢，没有直接从硬盘读取那么快
    /// </summary>
    public class ResourceHelper
    {
        /// <summary>
        /// 取得文本文件内容
        /// </summary>
        /// <param name="assembly">程序集</param>
        /// <param name="path">路径</param>
        /// <returns></returns>
        public static string GetTextFileContent(Assembly assembly, string path)
        {
            // path is the manifest resource name, usually the default namespace plus the folder
            // and file name joined with dots.
            Stream fileStream = assembly.GetManifestResourceStream(path);

            if (fileStream == null)
            {
                return null;
            }
            // StreamReader honours a byte-order mark and otherwise reads the text as UTF-8.
            TextReader reader = new StreamReader(fileStream);
            return reader.ReadToEnd();
        }

        /// <summary>
        /// 取得资源文件
        /// </summary>
        /// <param name="assembly">程序集</param>
        /// <param name="path">路径</param>
        /// <returns></returns>
        public static StreamReader GetStreamReader(Assembly assembly, string path)
        {
            Stream fileStream = assembly.GetManifestResourceStream(path);

            if (fileStream == null)
            {
                return null;
            }
            
            // The caller owns the returned reader, and through it the resource stream, and should
            // dispose it.
            return new StreamReader(fileStream);
        }
    }
}
