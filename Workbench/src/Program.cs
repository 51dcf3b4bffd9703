using System;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Gui;
using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.Workbench
{
    /// <summary>
    /// 工作台程序：载入 AddIns 目录下各插件的 .addin，运行自启动项，显示工作台。
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Start(AppDomain.CurrentDomain.BaseDirectory);
            Application.Run(WorkbenchSingleton.MainForm);
        }

        /// <summary>
        /// 设置（用户配置目录）与数据目录（安装目录下的 data），载入插件，创建工作台窗口。
        /// </summary>
        public static void Start(string installDirectory)
        {
            PropertyService.InitializeService(
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ValmeTro"),
                Path.Combine(installDirectory, "data"), "ValmeTroProperties");
            string[] addInFiles = Directory.GetFiles(Path.Combine(installDirectory, "AddIns"), "*.addin");
            Array.Sort(addInFiles, StringComparer.Ordinal);
            AddInTree.Load(addInFiles);
            foreach (ICommand command in AddInTree.BuildItems<ICommand>("/Workspace/Autostart", null, false))
            {
                command.Run();
            }
            // 插件列表按产品编号筛选可安装的插件
            ProductionService.ProductNumber = PropertyService.Get("ValmeTro.ProductionService.ProductNumber", "ValmeTro");
            WorkbenchSingleton.InitializeWorkbench();
            WorkbenchSingleton.Workbench.Title = "ValmeTro";
        }
    }
}
