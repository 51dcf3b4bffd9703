// Stand-in for Crownwood.DotNetMagic.Controls: each control over the matching Windows Forms control.
// Style switches are kept as values and change nothing else.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;

namespace Crownwood.DotNetMagic.Controls
{
    public class ButtonWithStyle : Button, ISupportInitialize
    {
        public VisualStyle Style { get; set; }

        public VisualStyle VisualStyle
        {
            get { return Style; }
            set { Style = value; }
        }

        public ButtonStyle ButtonStyle { get; set; }

        public ButtonState State { get; set; }

        public System.Drawing.Drawing2D.DashStyle BorderStyle { get; set; }

        public bool AntiAlias { get; set; }

        public void BeginInit() { }

        public void EndInit() { }
    }

    public delegate void SelectTabHandler(TabControl sender, TabPage oldPage, TabPage newPage);

    public delegate void DoubleClickTabHandler(TabControl sender, TabPage page);

    public class TabControl : System.Windows.Forms.TabControl, ISupportInitialize
    {
        public class TabPageCollection : IEnumerable<TabPage>
        {
            private readonly TabControl owner;

            internal TabPageCollection(TabControl owner)
            {
                this.owner = owner;
            }

            private System.Windows.Forms.TabControl.TabPageCollection Pages
            {
                get { return ((System.Windows.Forms.TabControl)owner).TabPages; }
            }

            public TabPage this[int index]
            {
                get { return (TabPage)Pages[index]; }
            }

            public void Add(TabPage page)
            {
                Pages.Add(page);
            }

            public void AddRange(TabPage[] pages)
            {
                foreach (TabPage page in pages)
                {
                    Pages.Add(page);
                }
            }

            public void Remove(TabPage page)
            {
                Pages.Remove(page);
            }

            public bool Contains(TabPage page)
            {
                return Pages.Contains(page);
            }

            public IEnumerator<TabPage> GetEnumerator()
            {
                foreach (System.Windows.Forms.TabPage page in Pages)
                {
                    yield return (TabPage)page;
                }
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }

        private readonly TabPageCollection tabPages;
        private TabPage lastSelected;

        public TabControl()
        {
            tabPages = new TabPageCollection(this);
        }

        public new TabPageCollection TabPages
        {
            get { return tabPages; }
        }

        public new TabPage SelectedTab
        {
            get { return (TabPage)base.SelectedTab; }
        }

        public VisualStyle Style { get; set; }

        public VisualStyle VisualStyle
        {
            get { return Style; }
            set { Style = value; }
        }

        public Color NodeNormalColor { get; set; }

        public Color NodePressedColor { get; set; }

        public event SelectTabHandler SelectionChanged;

        public event DoubleClickTabHandler DoubleClickTab;

        public event EventHandler ClosePressed;

        public void BeginInit() { }

        public void EndInit() { }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            TabPage old = lastSelected;
            lastSelected = SelectedTab;
            if (SelectionChanged != null)
            {
                SelectionChanged(this, old, lastSelected);
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            for (int i = 0; i < TabCount; i++)
            {
                if (GetTabRect(i).Contains(e.Location) && DoubleClickTab != null)
                {
                    DoubleClickTab(this, tabPages[i]);
                }
            }
        }
    }

    public delegate void PropChangeHandler(TabPage page, TabPage.Property prop, object oldValue);

    public class TabPage : System.Windows.Forms.TabPage
    {
        public enum Property
        {
            Title, Control, ImageIndex, ImageList, Icon, Selected, ToolTip
        }

        public event PropChangeHandler PropertyChanged;

        public string Title
        {
            get { return Text; }
            set
            {
                string old = Text;
                Text = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, Property.Title, old);
                }
            }
        }

        public bool Selected
        {
            get
            {
                System.Windows.Forms.TabControl owner = Parent as System.Windows.Forms.TabControl;
                return owner != null && owner.SelectedTab == this;
            }
            set
            {
                System.Windows.Forms.TabControl owner = Parent as System.Windows.Forms.TabControl;
                if (value && owner != null)
                {
                    owner.SelectedTab = this;
                }
            }
        }
    }

    public class StatusBarControl : StatusStrip
    {
        public class StatusPanelCollection
        {
            private readonly StatusBarControl owner;

            internal StatusPanelCollection(StatusBarControl owner)
            {
                this.owner = owner;
            }

            public void Add(StatusPanel panel)
            {
                owner.Items.Add(panel);
            }
        }

        private readonly StatusPanelCollection panels;

        public StatusBarControl()
        {
            panels = new StatusPanelCollection(this);
        }

        public StatusPanelCollection Panels
        {
            get { return panels; }
        }

        public bool ShowPanels
        {
            get { return Items.Count > 0 && Items[0].Visible; }
            set
            {
                foreach (ToolStripItem item in Items)
                {
                    item.Visible = value;
                }
            }
        }

        public VisualStyle Style { get; set; }
    }

    public class StatusPanel : ToolStripStatusLabel
    {
        public new StatusBarPanelAutoSize AutoSize
        {
            get { return Spring ? StatusBarPanelAutoSize.Spring : (base.AutoSize ? StatusBarPanelAutoSize.Contents : StatusBarPanelAutoSize.None); }
            set
            {
                Spring = value == StatusBarPanelAutoSize.Spring;
                base.AutoSize = value == StatusBarPanelAutoSize.Contents;
            }
        }
    }

    public class TitleBar : Label
    {
    }

    public class Node
    {
        public string Text { get; set; }
    }
}
