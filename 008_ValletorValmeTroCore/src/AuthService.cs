/*
 * Declares an authorization service class that holds no state and does no work; its only member is
 * a public parameterless constructor.
 */
using System.Web.Services;
using System.Web;
using ICSharpCode.Core;

using Microsoft.Win32;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Gui;
using ICSharpCode.SharpDevelop.Commands;
using ICSharpCode.SharpDevelop.Project.Dialogs;
using ICSharpCode.SharpDevelop.Dom;
namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 授权服务
    /// </summary>
    public class AuthService
    {
        public AuthService()
        {
        }
    }
}
