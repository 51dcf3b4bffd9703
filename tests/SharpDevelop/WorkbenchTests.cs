using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ICSharpCode.Core;
using ICSharpCode.Core.Services;
using ICSharpCode.SharpDevelop.Gui;
using Valletor.ValmeTro.Core;
using Xunit;

namespace Tests.SharpDevelop
{
    // Answers the input box the way a user types into it.
    class TypedAnswers : IMessageService
    {
        public string Answer, Caption;
        public Exception Error;
        public void ShowError(string message) { Error = new Exception(message); }
        public void ShowException(Exception ex, string message) { Error = ex; }
        public void ShowWarning(string message) { }
        public bool AskQuestion(string question, string caption) { return true; }
        public string ShowInputBox(string caption, string dialogText, string defaultValue) { Caption = caption; return Answer; }
        public void ShowMessage(string message, string caption) { }
    }

    public class WorkbenchTests
    {
        // The workbench program loads every .addin of its AddIns folder; every class they name exists and every
        // registered path builds all its items.
        [Fact]
        public void StartLoadsEveryAddInAndBuildsEachPath()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            Valletor.ValmeTro.Workbench.Program.LoadAddIns(dir);

            string[] files = Directory.GetFiles(Path.Combine(dir, "AddIns"), "*.addin");
            Assert.Equal(8, files.Length); // 001, 002, 005, 006, 008, 009, 010 and the workbench's own
            foreach (string file in files) {
                AddIn addIn = AddInTree.AddIns.Single(a => a.Name == AddIn.Load(file).Name);
                foreach (string path in addIn.Paths.Keys) {
                    AddInTreeNode node = AddInTree.GetTreeNode(path);
                    foreach (Codon codon in node.Codons)
                        if (codon.Properties.Contains("class"))
                            Assert.True(codon.AddIn.FindType(codon.Properties["class"]) != null, codon.ToString());
                    Assert.Equal(node.Codons.Count, AddInTree.BuildItems<object>(path, null).Count);
                }
            }
        }

        // 008's .addin puts Help > 导入授权码 (ImportLicenseTagCommand) into the main menu.
        [Fact]
        public void MainMenuRunsCommandRegisteredInAddIn()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ValmeTro.Core.addin");
            if (!AddInTree.AddIns.Any(a => a.FileName == Path.GetFullPath(file)))
                AddInTree.InsertAddIn(AddIn.Load(file));
            LicenseTag before = LicenseTag.DefaultTag;
            IMessageService old = ServiceManager.Instance.MessageService;
            TypedAnswers user = new TypedAnswers { Answer = "TAG-" + Guid.NewGuid().ToString("N") };
            ServiceManager.Instance.MessageService = user;
            try {
                WorkbenchSingleton.InitializeWorkbench();
                MenuStrip menu = ((DefaultWorkbench)WorkbenchSingleton.Workbench).MainMenu;
                ToolStripMenuItem help = (ToolStripMenuItem)menu.Items["Help"];
                help.DropDownItems["ImportLicenseTag"].PerformClick();

                Assert.Null(user.Error);
                Assert.Equal("导入授权码", user.Caption);
                Assert.Equal(user.Answer, LicenseTag.DefaultTag.Tag);
            } finally {
                ServiceManager.Instance.MessageService = old;
                if (before == null && LicenseTag.DefaultTag != null) CacheManager<LicenseTag>.Instance.Remove(LicenseTag.DefaultTag);
                else if (before != null) before.Save();
            }
        }
    }
}
