using System;
using System.Collections.Generic;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// A command run for a link of the monitor's pages whose scheme is the command's Schema
    /// (e.g. refresh:site).
    /// </summary>
    public abstract class SchemaCommand
    {
        private static List<SchemaCommand> commands;

        protected UIContext context;

        public abstract void Run(Uri url, UIContext context);

        public abstract string Schema { get; }

        /// <summary>
        /// Text shown while the command runs.
        /// </summary>
        public string ExecuteBlockMessage { get; set; }

        public void Execute(Uri url, UIContext context)
        {
            this.context = context;
            context.Argument = url.OriginalString.Substring(url.Scheme.Length + 1);
            Run(url, context);
        }

        protected void CompletedEvent(string message)
        {
            if (context != null && context.CompletedEvent != null)
            {
                context.CompletedEvent(message);
            }
        }

        /// <summary>
        /// The command of this program whose Schema is the scheme, or null.
        /// </summary>
        public static SchemaCommand Find(string scheme)
        {
            if (commands == null)
            {
                List<SchemaCommand> found = new List<SchemaCommand>();
                foreach (Type t in typeof(SchemaCommand).Assembly.GetTypes())
                {
                    if (t.IsSubclassOf(typeof(SchemaCommand)) && !t.IsAbstract)
                    {
                        found.Add((SchemaCommand)Activator.CreateInstance(t));
                    }
                }
                commands = found;
            }
            return commands.Find(c => string.Equals(c.Schema, scheme, StringComparison.OrdinalIgnoreCase));
        }
    }
}
