// Stand-in for DevExpress (XtraNavBar): a navigation bar (a Panel) of groups, each listing links to items.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraNavBar.ViewInfo;

namespace DevExpress.XtraNavBar
{
    public class NavBarLinkEventArgs : EventArgs
    {
        public NavBarLinkEventArgs(NavBarItemLink link)
        {
            Link = link;
        }

        public NavBarItemLink Link { get; private set; }
    }

    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);

    /// <summary>Base of groups and items: a caption and the bar they belong to.</summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public class NavElement : Component
    {
        private string _caption = string.Empty;
        private bool _visible = true;
        private Image _smallImage;

        public string Caption
        {
            get { return _caption; }
            set { _caption = value ?? string.Empty; Changed(); }
        }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; Changed(); }
        }

        public Image SmallImage
        {
            get { return _smallImage; }
            set { _smallImage = value; Changed(); }
        }

        public string Hint { get; set; }
        public object Tag { get; set; }

        [Browsable(false)]
        public NavBarControl NavBar { get; internal set; }

        protected void Changed()
        {
            if (NavBar != null)
            {
                NavBar.LayoutBar();
            }
        }
    }

    /// <summary>An item; its links are where it is shown. A click on a link raises LinkClicked.</summary>
    public class NavBarItem : NavElement
    {
        private bool _enabled = true;

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; Changed(); }
        }

        public event NavBarLinkEventHandler LinkClicked;

        internal void RaiseLinkClicked(NavBarItemLink link)
        {
            if (LinkClicked != null)
            {
                LinkClicked(this, new NavBarLinkEventArgs(link));
            }
        }
    }

    public class NavBarItemLink
    {
        public NavBarItemLink(NavBarItem item)
        {
            Item = item;
        }

        public NavBarItem Item { get; private set; }
        public NavBarGroup Group { get; internal set; }

        public NavBarControl NavBar
        {
            get { return Group != null ? Group.NavBar : Item.NavBar; }
        }

        public string Caption
        {
            get { return Item.Caption; }
        }
    }

    public class NavBarItemLinkCollection : CollectionBase
    {
        private readonly NavBarGroup _group;

        internal NavBarItemLinkCollection(NavBarGroup group)
        {
            _group = group;
        }

        public NavBarItemLink this[int index]
        {
            get { return (NavBarItemLink)List[index]; }
        }

        public NavBarItemLink Add(NavBarItem item)
        {
            NavBarItemLink link = new NavBarItemLink(item);
            List.Add(link);
            return link;
        }

        public void AddRange(NavBarItemLink[] links)
        {
            foreach (NavBarItemLink link in links)
            {
                List.Add(link);
            }
        }

        public void Remove(NavBarItemLink link)
        {
            List.Remove(link);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            NavBarItemLink link = (NavBarItemLink)value;
            link.Group = _group;
            // An item linked into a group of a bar is one of the bar's items: its changes redraw the bar.
            if (link.Item.NavBar == null && _group.NavBar != null)
            {
                _group.NavBar.Items.Add(link.Item);
            }
            Changed();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            Changed();
        }

        protected override void OnClearComplete()
        {
            Changed();
        }

        private void Changed()
        {
            if (_group.NavBar != null)
            {
                _group.NavBar.LayoutBar();
            }
        }
    }

    /// <summary>A group: a caption over its links; a click on the caption expands or collapses it.</summary>
    public class NavBarGroup : NavElement
    {
        private readonly NavBarItemLinkCollection _itemLinks;
        private bool _expanded = true;

        public NavBarGroup()
        {
            _itemLinks = new NavBarItemLinkCollection(this);
        }

        public NavBarGroup(string caption) : this()
        {
            Caption = caption;
        }

        public NavBarItemLinkCollection ItemLinks
        {
            get { return _itemLinks; }
        }

        public bool Expanded
        {
            get { return _expanded; }
            set { _expanded = value; Changed(); }
        }

        public NavBarItemLink AddItem()
        {
            NavBarItem item = new NavBarItem();
            if (NavBar != null)
            {
                NavBar.Items.Add(item);
            }
            return _itemLinks.Add(item);
        }
    }

    public class NavElementCollection : CollectionBase
    {
        private readonly NavBarControl _navBar;

        internal NavElementCollection(NavBarControl navBar)
        {
            _navBar = navBar;
        }

        protected int AddElement(NavElement element)
        {
            return List.Add(element);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            ((NavElement)value).NavBar = _navBar;
            _navBar.LayoutBar();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            ((NavElement)value).NavBar = null;
            _navBar.LayoutBar();
        }

        protected override void OnClearComplete()
        {
            _navBar.LayoutBar();
        }
    }

    public class NavBarGroupCollection : NavElementCollection
    {
        internal NavBarGroupCollection(NavBarControl navBar) : base(navBar)
        {
        }

        public NavBarGroup this[int index]
        {
            get { return (NavBarGroup)List[index]; }
        }

        public NavBarGroup Add(NavBarGroup group)
        {
            AddElement(group);
            return group;
        }

        public NavBarGroup Add()
        {
            return Add(new NavBarGroup());
        }

        public void AddRange(NavBarGroup[] groups)
        {
            foreach (NavBarGroup group in groups)
            {
                Add(group);
            }
        }
    }

    public class NavBarItemCollection : NavElementCollection
    {
        internal NavBarItemCollection(NavBarControl navBar) : base(navBar)
        {
        }

        public NavBarItem this[int index]
        {
            get { return (NavBarItem)List[index]; }
        }

        public NavBarItem Add(NavBarItem item)
        {
            AddElement(item);
            return item;
        }

        public void AddRange(NavBarItem[] items)
        {
            foreach (NavBarItem item in items)
            {
                Add(item);
            }
        }
    }

    /// <summary>The bar: each group is a caption button followed (when expanded) by one link label per visible item.</summary>
    [DesignerCategory("Code")]
    public class NavBarControl : Panel, ISupportInitialize
    {
        private readonly NavBarGroupCollection _groups;
        private readonly NavBarItemCollection _items;
        private int _initCount;

        public NavBarControl()
        {
            _groups = new NavBarGroupCollection(this);
            _items = new NavBarItemCollection(this);
            AutoScroll = true;
            BackColor = SystemColors.Window;
        }

        public NavBarGroupCollection Groups
        {
            get { return _groups; }
        }

        public NavBarItemCollection Items
        {
            get { return _items; }
        }

        public event NavBarLinkEventHandler LinkClicked;

        public void BeginInit()
        {
            _initCount++;
        }

        public void EndInit()
        {
            if (_initCount > 0 && --_initCount == 0)
            {
                LayoutBar();
            }
        }

        public NavBarViewInfo GetViewInfo()
        {
            return new NavBarViewInfo(this);
        }

        internal Control FindLinkControl(NavBarItemLink link)
        {
            foreach (Control control in Controls)
            {
                if (control.Tag == link)
                {
                    return control;
                }
            }
            return null;
        }

        /// <summary>Rebuilds the captions and links from Groups.</summary>
        internal void LayoutBar()
        {
            if (_initCount > 0)
            {
                return;
            }
            // Unlike DevExpress, whose NavBarControl paints its groups and links itself, this stub
            // disposes and recreates real child controls (a Button per visible group, a LinkLabel
            // per visible link) on every change, so FindLinkControl and the controls' Tag values
            // exist only in this stub.
            SuspendLayout();
            while (Controls.Count > 0)
            {
                Control old = Controls[0];
                Controls.RemoveAt(0);
                old.Dispose();
            }
            int y = 0;
            foreach (NavBarGroup group in _groups)
            {
                if (!group.Visible)
                {
                    continue;
                }
                Button caption = new Button();
                caption.Text = group.Caption;
                caption.TextAlign = ContentAlignment.MiddleLeft;
                caption.FlatStyle = FlatStyle.Flat;
                caption.BackColor = SystemColors.Control;
                caption.Font = new Font(Font, FontStyle.Bold);
                caption.Bounds = new Rectangle(0, y, ClientSize.Width, 22);
                caption.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
                caption.Tag = group;
                caption.Click += delegate { group.Expanded = !group.Expanded; };
                Controls.Add(caption);
                y += 24;
                if (!group.Expanded)
                {
                    continue;
                }
                foreach (NavBarItemLink link in group.ItemLinks)
                {
                    if (!link.Item.Visible)
                    {
                        continue;
                    }
                    LinkLabel label = new LinkLabel();
                    label.Text = link.Caption;
                    label.Image = link.Item.SmallImage;
                    label.ImageAlign = ContentAlignment.MiddleLeft;
                    int indent = link.Item.SmallImage != null ? 20 : 8;
                    label.Enabled = link.Item.Enabled;
                    label.Bounds = new Rectangle(indent, y, Math.Max(ClientSize.Width, Width) - indent, 20);
                    label.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
                    label.Tag = link;
                    NavBarItemLink clicked = link;
                    label.LinkClicked += delegate { OnLinkClicked(clicked); };
                    Controls.Add(label);
                    y += 21;
                }
            }
            ResumeLayout();
        }

        protected virtual void OnLinkClicked(NavBarItemLink link)
        {
            if (!link.Item.Enabled)
            {
                return;
            }
            link.Item.RaiseLinkClicked(link);
            if (LinkClicked != null)
            {
                LinkClicked(this, new NavBarLinkEventArgs(link));
            }
        }
    }
}
