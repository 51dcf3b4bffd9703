using System.Collections.Generic;
using ICSharpCode.Core;

namespace Valletor.ValmeTro.SmartCollector
{
    /// <summary>
    /// 动态关键字管理器
    /// </summary>
    public class DynamicKeywordManager
    {
        private static DynamicKeywordManager instance;
        /// <summary>
        /// Providers keyed by string, so each key maps to at most one provider.
        /// </summary>
        private Dictionary<string, AbstractDynamicKeyword> plugins;

        /// <summary>
        /// Registers the specified dk.
        /// </summary>
        /// <param name="dk">The dk.</param>
        public void Register(AbstractDynamicKeyword dk)
        {
            plugins[dk.Name] = dk;
        }

        /// <summary>
        /// Private so that the static Instance is the only manager, and every provider registers
        /// into one shared table.
        /// </summary>
        private DynamicKeywordManager()
        {
            plugins = new Dictionary<string, AbstractDynamicKeyword>();
            foreach (AbstractDynamicKeyword dk in AddInTree.BuildItems<AbstractDynamicKeyword>(Path, this, false))
            {
                Register(dk);
            }
        }

        /// <summary>
        /// 插件登记处（.addin 中的 Class 项）
        /// </summary>
        public const string Path = "/ValmeTro/SmartCollector/DynamicKeywords";

        /// <summary>
        /// Gets the <see cref="AbstractDynamicKeyword"/> with the specified name.
        /// </summary>
        public AbstractDynamicKeyword this[string name]
        {
            // Looks up a provider by the name it was stored under in the table.
            get
            {
                AbstractDynamicKeyword dk;
                return plugins.TryGetValue(name, out dk) ? dk : null;
            }
        }

        /// <summary>
        /// 获取关键字
        /// </summary>
        /// <param name="tags">The tags.</param>
        public string[] GetKeywords(string[] tags)
        {
            List<string> keywords = new List<string>();
            foreach (string tag in tags)
            {
                foreach (string keyword in GetKeywords(tag))
                {
                    if (!keywords.Contains(keyword))
                        keywords.Add(keyword);
                }
            }
            return keywords.ToArray();
        }

        /// <summary>
        /// 获取关键字 
        /// </summary>
        /// <param name="tag">The tag.</param>
        public string[] GetKeywords(string tag)
        {
            List<string> keywords = new List<string>();
            foreach (AbstractDynamicKeyword dk in plugins.Values)
            {
                foreach (string keyword in dk.GetKeywords(tag) ?? new string[0])
                {
                    if (!keywords.Contains(keyword))
                        keywords.Add(keyword);
                }
            }
            return keywords.ToArray();
        }

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>The instance.</value>
        public static DynamicKeywordManager Instance
        {
            // Never null: the static constructor assigns it before first access.
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Runs once per application domain before first use, so creation needs no lock.
        /// </summary>
        static DynamicKeywordManager()
        {
            instance = new DynamicKeywordManager();
        }

    }

    /// <summary>
    /// 此类提供动态关键字扩展接口，扩展必须继承此类
    /// </summary>
    public abstract class AbstractDynamicKeyword
    {
        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        public abstract string Name { get; }

        /// <summary>
        /// 获取所有动态标签
        /// </summary>
        public abstract List<string> GetTags();

        /// <summary>
        /// 根据标签取得关键字列表
        /// </summary>
        /// <param name="tag">The tag.</param>
        public abstract string[] GetKeywords(string tag);

        /// <summary>
        /// 选择标签
        /// </summary>
        public abstract List<string> SelectTags();
    }
}
