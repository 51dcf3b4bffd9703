using System.Threading;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Gui;
using Valletor.ValmeTro.Core;

namespace Valletor.ValmeTro.Workbench
{
    /// <summary>
    /// 运行任务（工作区任务节点的右键菜单，Owner 为任务）：在后台依次运行各数据源的采集线程，
    /// 取得的数据经任务的数据存储保存；每个线程的状态写入输出面板。
    /// </summary>
    public class RunTaskCommand : AbstractMenuCommand
    {
        public override void Run()
        {
            Task task = Owner as Task;
            if (task == null)
            {
                return;
            }
            Thread worker = new Thread(delegate() { RunTask(task); });
            worker.IsBackground = true;
            worker.Start();
        }

        static void RunTask(Task task)
        {
            TaskThreadLabelProvider labels = new TaskThreadLabelProvider();
            foreach (Node child in task.Children)
            {
                DataSource source = child as DataSource;
                if (source == null)
                {
                    continue;
                }
                foreach (TaskThreadGroup group in source.GetTaskThreadGroupList())
                {
                    foreach (ITaskThread thread in group.Threads)
                    {
                        thread.Run();
                        Print(task.Name + " / " + labels.getText(group) + " / " + labels.getText(thread) + ": " + thread.Status + " " + thread.StatusMessage);
                    }
                }
            }
            Print(task.Name + ": 运行完成");
        }

        static void Print(string line)
        {
            LoggingService.Info(line);
            if (CompilerMessageView.Instance != null)
            {
                CompilerMessageView.Instance.AppendLine(line);
            }
        }
    }
}
