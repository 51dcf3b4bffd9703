/*
 * Delegate signatures for web form events and web form errors.
 */
namespace Valletor.SharpShooter.Core
{	
	public delegate void WebFormEventHandler(object sender,WebFormEventArgs e);
	
	public delegate void WebFormErrorEventHandler(object sender,WebFormErrorEventArgs e);
}
