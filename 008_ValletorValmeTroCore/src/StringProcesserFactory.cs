using System.Collections.Generic;
using ICSharpCode.Core;

namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 字符串处理器工厂：处理器在 /ValmeTro/StringProcessers 注册，按 ID 查找。
    /// </summary>
    public class StringProcesserFactory
    {
        static StringProcesserFactory instance;
        Dictionary<string, IStringProcessor> processers = new Dictionary<string, IStringProcessor>();

        StringProcesserFactory()
        {
            foreach (IStringProcessor processor in AddInTree.BuildItems<IStringProcessor>("/ValmeTro/StringProcessers", this, false))
            {
                processers[processor.ID] = processor;
            }
        }

        public static StringProcesserFactory Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new StringProcesserFactory();
                }
                return instance;
            }
        }

        /// <summary>
        /// 已注册的处理器原型，键为 ID。
        /// </summary>
        public Dictionary<string, IStringProcessor> Processers
        {
            get { return processers; }
        }

        /// <summary>
        /// 由 "ID|设置" 还原处理器；ID 未注册时返回 null。
        /// </summary>
        public IStringProcessor GetProcessorByContent(string content)
        {
            int index = content.IndexOf('|');
            string id = index < 0 ? content : content.Substring(0, index);
            IStringProcessor prototype;
            if (!processers.TryGetValue(id, out prototype))
            {
                return null;
            }
            if (index < 0)
            {
                return prototype.NewInstance();
            }
            return prototype.Deserialize(content.Substring(index + 1));
        }
    }
}
