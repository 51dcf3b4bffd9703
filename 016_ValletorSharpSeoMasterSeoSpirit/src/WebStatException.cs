using System;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// A web-stat account that could not be used, e.g. its login failed.
    /// </summary>
    public class WebStatException : Exception
    {
        public WebStatException(WebStatExceptionType type, string message)
            : base(message)
        {
            Type = type;
        }

        public WebStatExceptionType Type { get; private set; }
    }
}
