// Example: does the host's part for 001's 关键词批量加链接. The blog module that hosts the plug-in is not in the suite;
// this shows its blog document list (BlogDocumentListViewControl, the documents of data/cache/blogdocument) in a
// window, with the workbench's add-ins loaded, so the list's context menu carries the plug-in's command.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.Core;
using Valletor.SharpShooter.Blog;

namespace Valletor.ValmeTro.Examples
{
    /// <summary>
    /// 博客文章列表：载入工作台的插件，在窗口中显示博客文章列表，其右键菜单带有插件的命令。
    /// </summary>
    public static class BlogDocumentList
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            string installDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // 与工作台相同：设置存于用户配置目录，数据存于安装目录下的 data
            PropertyService.InitializeService(
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ValmeTro"),
                Path.Combine(installDirectory, "data"), "ValmeTroProperties");
            Valletor.ValmeTro.Workbench.Program.LoadAddIns(installDirectory);
            Form form = new Form();
            form.Text = "博客文章";
            form.Size = new Size(600, 400);
            BlogDocumentListViewControl list = new BlogDocumentListViewControl();
            list.Dock = DockStyle.Fill;
            form.Controls.Add(list);
            Application.Run(form);
        }
    }
}
