namespace Valletor.SharpShooter.Core.CyleroTools.Auth {
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
	public delegate void LoginCompletedEventHandler(object sender, LoginCompletedEventArgs e);
}
