// Stands in for SharpDevelop's host program (its start-up): sets up the property service, loads the .addin files of
// the AddIns folder and shows the workbench.
using System;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Gui;
using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.Workbench
{
    /// <summary>
    /// 工作台程序：载入 AddIns 目录下各插件的 .addin，显示工作台，运行自启动项。
    /// </summary>
    public static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            string installDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // 设置存于用户配置目录，数据存于安装目录下的 data
            PropertyService.InitializeService(
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ValmeTro"),
                Path.Combine(installDirectory, "data"), "ValmeTroProperties");
            LoadAddIns(installDirectory);
            WorkbenchSingleton.InitializeWorkbench();
            WorkbenchSingleton.Workbench.Title = "ValmeTro";
            // 自启动项（如起始页）在工作台建成后运行
            foreach (ICommand command in AddInTree.BuildItems<ICommand>("/Workspace/Autostart", null, false))
            {
                command.Run();
            }
            Application.Run(WorkbenchSingleton.MainForm);
        }

        /// <summary>
        /// 载入插件，设置产品编号。
        /// </summary>
        public static void LoadAddIns(string installDirectory)
        {
            string[] addInFiles = Directory.GetFiles(Path.Combine(installDirectory, "AddIns"), "*.addin");
            Array.Sort(addInFiles, StringComparer.Ordinal);
            AddInTree.Load(addInFiles);
            // 插件列表按产品编号筛选可安装的插件
            ProductionService.ProductNumber = PropertyService.Get("ValmeTro.ProductionService.ProductNumber", "ValmeTro");
        }
    }
}
