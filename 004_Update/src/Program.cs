/*
 * Runs the update against the Data folder, given the main program's executable and a version URL,
 * then starts that program again.
 */
using System;
namespace Update
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            System.IO.FileInfo exeInfo = new System.IO.FileInfo(System.Windows.Forms.Application.StartupPath);

            // StartupPath is a folder, so Directory is its parent: C:\App\Update gives
            // C:\App\Data.
            string dataDir = exeInfo.Directory.FullName + "\\Data";

            if (args.Length == 2)
            {
                string exeFilename = args[0];
                string versionUrl = args[1];

                Updater commandUpdate = new Updater(versionUrl,dataDir, @"\startpage\version.txt");
                commandUpdate.Upgrade();

                // The program is relaunched with update:false whether or not an upgrade ran or
                // succeeded.
                System.Diagnostics.Process.Start(exeFilename, "update:false");
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("更新程序参数异常，无法完成更新操作。");
            }

        }
    }
}
