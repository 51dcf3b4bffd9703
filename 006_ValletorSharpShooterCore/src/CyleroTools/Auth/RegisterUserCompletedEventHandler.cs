namespace Valletor.SharpShooter.Core.CyleroTools.Auth {	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
	public delegate void RegisterUserCompletedEventHandler(object sender, RegisterUserCompletedEventArgs e);
}
