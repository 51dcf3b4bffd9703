using Lorveto.RapidDevelopSuit.Utilities;

namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 导入插件包：包中的每个文件是一个保存的任务，导入后加入工作区。
    /// </summary>
    public class UpdateService
    {
        public static void ImportPackage(string file)
        {
            Task task = XmlSerializationHelper.DeserializeObject<Task>(file);
            Workspace.Instance.addChild(task);
            Workspace.Instance.addNode(Workspace.Instance, task);
        }
    }
}
