using ICSharpCode.Core;

namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 为任务添加数据存储：存储类型在 /ValmeTro/DataStoreProviders 注册，按任务的数据集初始化。
    /// </summary>
    public class AddDataStoreProviderCommand : AbstractMenuCommand
    {
        public override void Run()
        {
            Task task = this.Owner as Task;
            if (task != null)
            {
                DataStoreProvider provider = AddDataSourceCommand.Choose(AddInTree.BuildItems<DataStoreProvider>("/ValmeTro/DataStoreProviders", task, false));
                if (provider != null)
                {
                    provider.Name = provider.Id;
                    provider.Init(task.DataSet);
                    task.addChild(provider);
                    Workspace.Instance.addNode(task, provider);
                    task.Save();
                }
            }
        }
    }
}
