/*
 * An exception type that adds no state of its own and passes every constructor's arguments
 * straight to the matching Exception constructor.
 */
using System;
using System.Runtime.Serialization;

namespace Lorveto.RapidDevelopSuit.SqlEngine
{
    [Serializable]
    public class SqlEngineException : Exception
    {
        public SqlEngineException(string message)
            : base(message)
        {}

        public SqlEngineException(string message, Exception innerException)
            : base(message, innerException)
        {}

        public SqlEngineException() : base()
        {
        }

        /// <summary>
        /// Along with the Serializable attribute, this lets instances be rebuilt from
        /// SerializationInfo; being protected, only the serializer and subclasses can call it.
        /// </summary>
        protected SqlEngineException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {}
    }
}
