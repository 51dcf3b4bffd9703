using System.IO;
using System.Windows.Forms;

namespace Valletor.ValmeTro.Dal
{
    /// <summary>
    /// Where the monitor's measure databases live: the Data folder beside the program.
    /// </summary>
    public class DalFactory
    {
        public DalFactory()
            : this(Path.Combine(Application.StartupPath, "Data"))
        {
        }

        public DalFactory(string dataDirectory)
        {
            DataDirectory = dataDirectory;
        }

        public string DataDirectory { get; private set; }
    }
}
