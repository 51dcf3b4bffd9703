using System;
using System.Collections.Generic;

namespace Valletor.ValmeTro.Core
{
    public abstract class AbstractStringProcessor : IStringProcessor
    {
        public abstract string ID { get; }

        public abstract bool Edit();

        public abstract string Process(string source, List<string> parameters);

        public abstract IStringProcessor Deserialize(string content);

        public abstract string Serialize();

        /// <summary>
        /// 新建同类型的处理器（具体类型须有公共无参构造函数）。
        /// </summary>
        public IStringProcessor NewInstance()
        {
            return (IStringProcessor)Activator.CreateInstance(this.GetType());
        }
    }
}
