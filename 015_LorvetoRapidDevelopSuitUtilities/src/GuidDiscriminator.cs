using System;

namespace Lorveto.RapidDevelopSuit.Utilities
{
    /// <summary>
    /// GUID描述符
    /// </summary>
    public sealed class GuidDiscriminator
    {
        /// <summary>
        /// A private constructor, because the class has only static members.
        /// </summary>
        private GuidDiscriminator()
        {
        }

        /// <summary>
        /// 是否是GUID字符串 （带有相应的Guid值）
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public static bool IsGuidString(string guid, ref Guid result)
        {
            // Any failure, including a null string or a bad format, returns false; on failure
            // result keeps its previous value.
            try
            {
                result = new Guid(guid);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 是否是GUID字符串
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public static bool IsGuidString(string guid)
        {
            // Same parsing rules as the overload above, but the parsed value is discarded.
            try
            {
                Guid tmp = new Guid(guid);
                return true;
            }
            catch
            {
                return false;
            }
        }

        //end class GUIDDiscriminator
    }
}
