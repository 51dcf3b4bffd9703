using System;

namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 标记的类型由 CacheManager 以明文 XML 保存，不加密。
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class DontEncodingAttribute : Attribute
    {
    }
}
