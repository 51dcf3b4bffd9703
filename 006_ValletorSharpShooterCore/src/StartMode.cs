/*
 * Enumerations for how a run starts and how a form is submitted.
 */
namespace Valletor.SharpShooter.Core
{
    public enum StartMode
    {
        URL启动,
        脚本启动
    }
    public enum SubmitMode
    {
        字段提交,
        脚本提交
    }
}
