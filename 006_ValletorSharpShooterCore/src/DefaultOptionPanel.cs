/*
 * Shows and saves two security checkboxes in an options panel. The values live in a lazily created
 * singleton that wraps a Properties set, which PropertyService stores under one key.
 * LoadPanelContents builds the form from an embedded resource and copies the current values into
 * the checkboxes. StorePanelContents copies them back and calls Set to hand the set to
 * PropertyService.
 */
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Dom;
using System.Management;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Gui;
using System.Windows.Forms;
using System.Web.Services.Discovery;
using Microsoft.CSharp;
using System.CodeDom.Compiler;
using System.Reflection;
using ICSharpCode.SharpDevelop.Project;

namespace Valletor.SharpShooter.Core
{
	public class SecurityOptionPanel : AbstractOptionPanel
    {		
          		
    		public override void LoadPanelContents()
		{			
			// The Get<CheckBox> lookups below need this loaded form to contain controls named
			// ShowPassword and LocalLicense.
			SetupFromXmlStream(this.GetType().Assembly.GetManifestResourceStream("Valletor.SharpShooter.Core.Resources.SecurityOptionPanel.xfrm"));			
			Get<CheckBox>("ShowPassword").Checked = SecurityOption.Instance.ShowPassword;
			Get<CheckBox>("LocalLicense").Checked = SecurityOption.Instance.LocalLicense;
		}

		public override bool StorePanelContents()
		{			
			SecurityOption.Instance.ShowPassword = Get<CheckBox>("ShowPassword").Checked;
			SecurityOption.Instance.LocalLicense = Get<CheckBox>("LocalLicense").Checked;
			// Set hands the modified set back to PropertyService under the same key.
			SecurityOption.Instance.Set();
			return true;
		}
}

    public class SecurityOption
    {
    const string securityProperty = "CyleroTools.Security";
    Properties properties;

    static SecurityOption instance;

    private SecurityOption()
    {                      
        // Reuses the set stored under the key if there is one; otherwise it starts from an empty
        // set, so reads return the getters' defaults.
        properties = PropertyService.Get<Properties>(securityProperty, new Properties());            
     }

    public static SecurityOption Instance
    {
	   get
	   {
		  if (instance == null)
		  {			 
			 instance = new SecurityOption();
		  }
		  return instance;
	   }
    }   
    
    public void Set()
    {
	   PropertyService.Set(securityProperty, this.properties);
    }         


    public bool ShowPassword
    {
	   get
	   {
		  // ShowPassword reads as true when nothing is stored, and LocalLicense reads as false.
		  return properties.Get<bool>("ShowPassword", true);
	   }
	   set
	   {		  
		  properties.Set<bool>("ShowPassword", value);			
	   }
    }
    
    public bool LocalLicense
    {
	   get
	   {
		  return properties.Get<bool>("LocalLicense", false);
	   }
	   set
	   {		  
		  properties.Set<bool>("LocalLicense", value);			
	   }
    }
    }
}
