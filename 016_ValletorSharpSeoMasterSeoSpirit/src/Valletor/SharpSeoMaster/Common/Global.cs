namespace Valletor.SharpSeoMaster.Common
{
    public static class Global
    {
        public static string AppTitle
        {
            get { return Valletor.SharpSeoMaster.Core.Constant.UiTitle; }
        }
    }
}
