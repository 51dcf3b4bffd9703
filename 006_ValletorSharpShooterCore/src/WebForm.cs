/*
 * Event argument types for a WebFormRunner. Both carry the runner and a Cancel flag that starts
 * false, and the error variant also carries the exception being reported.
 */
using System;

namespace Valletor.SharpShooter.Core
{
    public class WebFormEventArgs : EventArgs
    {
        WebFormRunner runner;
        public WebFormRunner Runner
        {
            get { return runner; }
            set { runner = value; }
        }
        /// <summary>
        /// A handler sets this to true to request cancellation; the constructor always starts it at
        /// false.
        /// </summary>
        bool cancel;
        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }
        public WebFormEventArgs(WebFormRunner runner)
        {
            this.Runner = runner;
            this.Cancel = false;
        }
    }
    public class WebFormErrorEventArgs : EventArgs
    {
        WebFormRunner runner;
        public WebFormRunner Runner
        {
            get { return runner; }
            set { runner = value; }
        }
        bool cancel;
        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }
        /// <summary>
        /// The failure being reported, stored exactly as the constructor received it, null
        /// included.
        /// </summary>
        Exception exception;
        public Exception Exception
        {
            get { return exception; }
            set { exception = value; }
        }
        public WebFormErrorEventArgs(WebFormRunner runner, Exception ex)
        {
            this.Runner = runner;
            this.Cancel = false;
            this.Exception = ex;
        }
    }
}
