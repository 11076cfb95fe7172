// Stand-in for DevExpress (XtraTab): a tab control (a WinForms TabControl) whose pages carry an image and a tooltip.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab.ViewInfo;

namespace DevExpress.XtraTab
{
    public enum TabPageImagePosition { Default, Near, Far, Center, None }

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page)
        {
            PrevPage = prevPage;
            Page = page;
        }

        public XtraTabPage PrevPage { get; private set; }
        public XtraTabPage Page { get; private set; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    /// <summary>A tab page; Image is shown through the owning control's image list, Tooltip as the tab's tooltip.</summary>
    [DesignerCategory("Code"), ToolboxItem(false)]
    public class XtraTabPage : TabPage
    {
        private Image _image;

        public XtraTabPage()
        {
            UseVisualStyleBackColor = true;
        }

        public Image Image
        {
            get { return _image; }
            set
            {
                _image = value;
                XtraTabControl control = TabControl;
                if (control != null)
                {
                    control.UpdatePageImage(this);
                }
            }
        }

        public string Tooltip
        {
            get { return ToolTipText; }
            set { ToolTipText = value ?? string.Empty; }
        }

        [Browsable(false)]
        public XtraTabControl TabControl
        {
            get { return Parent as XtraTabControl; }
        }
    }

    /// <summary>The pages of an XtraTabControl, kept in the control's own TabPages.</summary>
    public class XtraTabPageCollection : IEnumerable
    {
        private readonly XtraTabControl _tabControl;

        public XtraTabPageCollection(XtraTabControl tabControl)
        {
            _tabControl = tabControl;
        }

        private TabControl.TabPageCollection Pages
        {
            get { return _tabControl.BasePages; }
        }

        public int Count
        {
            get { return Pages.Count; }
        }

        public XtraTabPage this[int index]
        {
            get { return (XtraTabPage)Pages[index]; }
        }

        protected virtual XtraTabPage CreatePage()
        {
            return new XtraTabPage();
        }

        public XtraTabPage Add()
        {
            return Add(string.Empty);
        }

        public XtraTabPage Add(string text)
        {
            XtraTabPage page = CreatePage();
            page.Text = text;
            Add(page);
            return page;
        }

        public void Add(XtraTabPage page)
        {
            Pages.Add(page);
            _tabControl.UpdatePageImage(page);
        }

        public void AddRange(XtraTabPage[] pages)
        {
            foreach (XtraTabPage page in pages)
            {
                Add(page);
            }
        }

        public void Insert(int index, XtraTabPage page)
        {
            Pages.Insert(index, page);
            _tabControl.UpdatePageImage(page);
        }

        public void Remove(XtraTabPage page)
        {
            Pages.Remove(page);
        }

        public void RemoveAt(int index)
        {
            Pages.RemoveAt(index);
        }

        public bool Contains(XtraTabPage page)
        {
            return Pages.Contains(page);
        }

        public int IndexOf(XtraTabPage page)
        {
            return Pages.IndexOf(page);
        }

        /// <summary>Moves the page to the position (the selected page stays selected).</summary>
        public void Move(int newPosition, XtraTabPage page)
        {
            int old = Pages.IndexOf(page);
            if (old < 0 || old == newPosition)
            {
                return;
            }
            XtraTabPage selected = _tabControl.SelectedTabPage;
            _tabControl.SuspendLayout();
            Pages.Remove(page);
            if (newPosition > old)
            {
                newPosition--;
            }
            Pages.Insert(Math.Max(0, Math.Min(Pages.Count, newPosition)), page);
            _tabControl.ResumeLayout();
            _tabControl.SelectedTabPage = selected;
        }

        public void Clear()
        {
            Pages.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return Pages.GetEnumerator();
        }
    }

    public class PageAppearance
    {
        private readonly AppearanceObject _header = new AppearanceObject();
        private readonly AppearanceObject _pageClient = new AppearanceObject();

        public AppearanceObject Header
        {
            get { return _header; }
        }

        public AppearanceObject PageClient
        {
            get { return _pageClient; }
        }
    }

    /// <summary>A TabControl of XtraTabPages with an XtraTabPageCollection, page images and a header that can be hidden.</summary>
    [DesignerCategory("Code")]
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private readonly XtraTabPageCollection _pages;
        private readonly AppearanceObject _appearance = new AppearanceObject();
        private readonly PageAppearance _appearancePage = new PageAppearance();
        private readonly ImageList _images = new ImageList();
        private XtraTabPage _lastSelected;
        private DefaultBoolean _showTabHeader = DefaultBoolean.Default;
        private Size _itemSize;
        private TabSizeMode _sizeMode;
        private TabAppearance _tabAppearance;

        public XtraTabControl()
        {
            _pages = CreateTabCollection();
            _images.ColorDepth = ColorDepth.Depth32Bit;
            _images.ImageSize = new Size(14, 14);
            ImageList = _images;
            ShowToolTips = true;
            // Of all the appearance settings, only an opaque BackColor reaches the control here.
            // Fonts, fore colours and AppearancePage go unused, whereas DevExpress paints the
            // headers and pages with them.
            _appearance.Changed += delegate
            {
                if (_appearance.Options.UseBackColor && _appearance.BackColor.A == 255)
                {
                    BackColor = _appearance.BackColor;
                }
            };
        }

        protected virtual XtraTabPageCollection CreateTabCollection()
        {
            return new XtraTabPageCollection(this);
        }

        internal TabPageCollection BasePages
        {
            get { return base.TabPages; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new XtraTabPageCollection TabPages
        {
            get { return _pages; }
        }

        public event TabPageChangedEventHandler SelectedPageChanged;

        [Browsable(false)]
        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set
            {
                SelectedTab = value;
                CheckSelectedPageChanged();
            }
        }

        public int SelectedTabPageIndex
        {
            get { return SelectedIndex; }
            set
            {
                SelectedIndex = value;
                CheckSelectedPageChanged();
            }
        }

        public AppearanceObject Appearance
        {
            get { return _appearance; }
        }

        public PageAppearance AppearancePage
        {
            get { return _appearancePage; }
        }

        /// <summary>
        /// Both border styles are only stored in this stub and change nothing on screen, unlike
        /// DevExpress, which draws the control's and pages' borders by them.
        /// </summary>
        public BorderStyles BorderStyle { get; set; }
        public BorderStyles BorderStylePage { get; set; }
        /// <summary>
        /// Only None has an effect here: it drops page images from the headers. Near, Far, Center
        /// and Default all leave the image where the TabControl puts it, whereas DevExpress places
        /// the image by each value.
        /// </summary>
        public TabPageImagePosition PageImagePosition { get; set; }

        /// <summary>False hides the tab headers (the pages stay).</summary>
        public DefaultBoolean ShowTabHeader
        {
            get { return _showTabHeader; }
            set
            {
                if (_showTabHeader == value)
                {
                    return;
                }
                // The stub cannot remove the headers, so it turns them into flat buttons one pixel
                // tall. It keeps the old size, size mode and look, and restores them when the
                // value leaves False. DevExpress hides the header row outright.
                if (value == DefaultBoolean.False)
                {
                    _itemSize = ItemSize;
                    _sizeMode = SizeMode;
                    _tabAppearance = base.Appearance;
                    base.Appearance = TabAppearance.FlatButtons;
                    ItemSize = new Size(0, 1);
                    SizeMode = TabSizeMode.Fixed;
                }
                else if (_showTabHeader == DefaultBoolean.False)
                {
                    base.Appearance = _tabAppearance;
                    ItemSize = _itemSize;
                    SizeMode = _sizeMode;
                }
                _showTabHeader = value;
            }
        }

        [Browsable(false)]
        public XtraTabViewInfo ViewInfo
        {
            get { return new XtraTabViewInfo(this); }
        }

        /// <summary>The page whose tab header is at the point (client coordinates), if any.</summary>
        public XtraTabHitInfo CalcHitInfo(Point point)
        {
            for (int i = 0; i < base.TabPages.Count; i++)
            {
                if (GetTabRect(i).Contains(point))
                {
                    return new XtraTabHitInfo(point, (XtraTabPage)base.TabPages[i]);
                }
            }
            return new XtraTabHitInfo(point, null);
        }

        internal void UpdatePageImage(XtraTabPage page)
        {
            string key = page.GetHashCode().ToString();
            if (_images.Images.ContainsKey(key))
            {
                _images.Images.RemoveByKey(key);
            }
            if (page.Image != null && PageImagePosition != TabPageImagePosition.None)
            {
                _images.Images.Add(key, page.Image);
                page.ImageKey = key;
            }
            else
            {
                page.ImageKey = string.Empty;
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            CheckSelectedPageChanged();
        }

        /// <summary>Raises SelectedPageChanged when the selected page is not the one last reported.</summary>
        private void CheckSelectedPageChanged()
        {
            XtraTabPage page = SelectedTabPage;
            if (page != _lastSelected)
            {
                XtraTabPage previous = _lastSelected;
                _lastSelected = page;
                if (SelectedPageChanged != null)
                {
                    SelectedPageChanged(this, new TabPageChangedEventArgs(previous, page));
                }
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _images.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
