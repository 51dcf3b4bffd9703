/*
 * A serializable exception type that adds no state of its own and passes a message, an inner
 * exception, nothing, or serialized data to the base constructors.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Lorveto.RapidDevelopSuit.SqlEngine
{
    [Serializable]
    public class SqlTypeException : Exception
    {
        public SqlTypeException(string message)
            : base(message)
        {
        }
        public SqlTypeException(string message, Exception innerException)
            : base(message, innerException)
        { }

        public SqlTypeException():base(){}

        /// <summary>
        /// The runtime serializer calls this when rebuilding a serialized instance.
        /// </summary>
        protected SqlTypeException(SerializationInfo info, StreamingContext context) :
            base(info,
                 context)
        {
        }
    }
}
