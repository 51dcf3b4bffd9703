/*
 * Event data holding one file name, set only by the constructor and read back through a
 * getter-only property.
 */
using System;

namespace Valletor.SharpShooter.Sda
{
    [Serializable]
    public class FileEventArgs : EventArgs
    {
        private string fileName;
        public string FileName
        {
            get { return fileName; }
        }

        public FileEventArgs(string fileName)
        {
            this.fileName = fileName;
        }
    }
}
