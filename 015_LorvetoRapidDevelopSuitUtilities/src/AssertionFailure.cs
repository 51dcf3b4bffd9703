using System;
using System.Runtime.Serialization;
namespace Lorveto.RapidDevelopSuit.Utilities
{

    /// <summary>
    /// 逻辑条件不满足断言异常
    /// </summary>
    [Serializable]
    public class AssertionFailure : Exception
    {
        /// <summary>
        /// 构造－－不允许创建没有错误信息的失败异常
        /// </summary>
        public AssertionFailure()
            : base(string.Empty)
        {
        }

        /// <summary>
        /// 构造－－带有错误显示
        /// </summary>
        /// <param name="message"></param>
        public AssertionFailure(string message)
            : base(message)
        {
        }

        /// <summary>
        /// 构造－－带有错误显示 & 内部异常
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public AssertionFailure(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// 反序列化
        /// </summary>
        protected AssertionFailure(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
