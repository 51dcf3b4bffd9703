using System.Collections.Generic;

namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 字符串处理器：对采集到的值做一步处理。设置以 Serialize 的文本保存，"ID|设置" 由 StringProcesserFactory 还原。
    /// </summary>
    public interface IStringProcessor
    {
        string ID { get; }

        bool Edit();

        string Process(string source, List<string> parameters);

        IStringProcessor Deserialize(string content);

        string Serialize();

        IStringProcessor NewInstance();
    }
}
