using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// The popup the main window shows on a change or a notice: a small window at the bottom right
    /// of the screen with a title and a text; a click on the text opens Url.
    /// </summary>
    public partial class NotifyBox
    {
        private Form popup;
        private Label lblTitle;
        private LinkLabel lblContent;

        [XmlIgnore]
        public string Title { get; set; }

        [XmlIgnore]
        public string Content { get; set; }

        [XmlIgnore]
        public string Url { get; set; }

        [XmlIgnore]
        public bool Visible
        {
            get { return popup != null && popup.Visible; }
            set
            {
                if (value)
                {
                    Show();
                }
                else if (popup != null)
                {
                    popup.Hide();
                }
            }
        }

        public void Show()
        {
            if (popup == null || popup.IsDisposed)
            {
                popup = new Form();
                popup.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                popup.ShowInTaskbar = false;
                popup.TopMost = true;
                popup.StartPosition = FormStartPosition.Manual;
                popup.Size = new Size(260, 140);
                lblTitle = new Label();
                lblTitle.Dock = DockStyle.Top;
                lblTitle.Font = new Font(popup.Font, FontStyle.Bold);
                lblContent = new LinkLabel();
                lblContent.Dock = DockStyle.Fill;
                lblContent.LinkClicked += delegate
                {
                    if (!string.IsNullOrEmpty(Url))
                    {
                        Process.Start(Url);
                    }
                };
                popup.Controls.Add(lblContent);
                popup.Controls.Add(lblTitle);
            }
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            popup.Location = new Point(area.Right - popup.Width, area.Bottom - popup.Height);
            popup.Text = Title;
            lblTitle.Text = Title;
            lblContent.Text = Content;
            popup.Show();
        }
    }
}
