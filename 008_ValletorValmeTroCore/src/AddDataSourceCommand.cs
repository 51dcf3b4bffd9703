using System.Collections.Generic;
using ICSharpCode.Core;

namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 为任务添加数据源：数据源类型在 /ValmeTro/DataSources 注册，有多种时按名字选择。
    /// </summary>
    public class AddDataSourceCommand : AbstractMenuCommand
    {
        public override void Run()
        {
            Task task = this.Owner as Task;
            if (task != null)
            {
                DataSource source = Choose(AddInTree.BuildItems<DataSource>("/ValmeTro/DataSources", task, false));
                if (source != null)
                {
                    source.Name = source.GetType().Name;
                    task.addChild(source);
                    Workspace.Instance.addNode(task, source);
                    task.Save();
                }
            }
        }

        /// <summary>
        /// 只有一种时直接用它，否则请用户输入类型名；取消或名字不对时返回 null。
        /// </summary>
        internal static T Choose<T>(List<T> prototypes) where T : class
        {
            if (prototypes.Count == 1)
            {
                return prototypes[0];
            }
            List<string> names = new List<string>();
            foreach (T p in prototypes)
            {
                names.Add(p.GetType().Name);
            }
            string name = MessageService.ShowInputBox("添加", string.Join(", ", names.ToArray()), names.Count > 0 ? names[0] : "");
            int index = name == null ? -1 : names.IndexOf(name);
            return index < 0 ? null : prototypes[index];
        }
    }
}
