namespace Valletor.SharpShooter.Core.CyleroTools.Auth {	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
	public delegate void UserExsitedCompletedEventHandler(object sender, UserExsitedCompletedEventArgs e);
}
