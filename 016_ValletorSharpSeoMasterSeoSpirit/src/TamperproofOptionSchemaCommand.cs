/*
 * Handles "tamperproofoption" links by asking whether the weekly automatic tamper check should run
 * and storing the answer in the application's user settings.
 */
using System;
using System.Windows.Forms;
using Valletor.SharpSeoMaster.SeoSpirit.Tamperproof;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 防篡改选项命令
    /// </summary>
    public class TamperproofOptionSchemaCommand : SchemaCommand
    {
        public override void Run(Uri url, UIContext context)
        {
            // Any answer other than Yes stores false, so the same prompt both turns the option on
            // and turns it off.
            bool enable = MessageBox.Show("每周日17-18点自动进行网站防篡改监测？", "防篡改选项", MessageBoxButtons.YesNo) == DialogResult.Yes;
            Properties.Settings.Default.EnableTamperproof = enable;
            // Without Save the changed setting would last only for this run.
            Properties.Settings.Default.Save();
        }

        public override string Schema
        {
            get { return "tamperproofoption"; }
        }
    }
}
