// Stand-in for DevExpress (Utils.Menu): items of a popup menu.
using System;
using System.Collections;
using System.Drawing;

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        public DXMenuItem()
        {
            Visible = true;
            Enabled = true;
        }

        public DXMenuItem(string caption) : this()
        {
            Caption = caption;
        }

        public DXMenuItem(string caption, EventHandler click) : this(caption)
        {
            if (click != null)
            {
                Click += click;
            }
        }

        public DXMenuItem(string caption, EventHandler click, Image image) : this(caption, click)
        {
            Image = image;
        }

        public string Caption { get; set; }
        public Image Image { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public bool BeginGroup { get; set; }
        public object Tag { get; set; }

        public event EventHandler Click;

        public virtual void OnClick()
        {
            if (Click != null)
            {
                Click(this, EventArgs.Empty);
            }
        }
    }

    public class DXMenuCheckItem : DXMenuItem
    {
        public DXMenuCheckItem()
        {
        }

        public DXMenuCheckItem(string caption, bool check, Image image, EventHandler checkedChanged) : base(caption, null, image)
        {
            Checked = check;
            if (checkedChanged != null)
            {
                CheckedChanged += checkedChanged;
            }
        }

        /// <summary>
        /// Setting Checked raises nothing in this stub, and CheckedChanged fires only from OnClick;
        /// the DevExpress item raises CheckedChanged whenever Checked changes.
        /// </summary>
        public bool Checked { get; set; }

        public event EventHandler CheckedChanged;

        public override void OnClick()
        {
            Checked = !Checked;
            if (CheckedChanged != null)
            {
                CheckedChanged(this, EventArgs.Empty);
            }
            base.OnClick();
        }
    }

    public class DXMenuItemCollection : CollectionBase
    {
        public DXMenuItem this[int index]
        {
            get { return (DXMenuItem)List[index]; }
        }

        public int Add(DXMenuItem item)
        {
            return List.Add(item);
        }

        public void Insert(int index, DXMenuItem item)
        {
            List.Insert(index, item);
        }

        public void Remove(DXMenuItem item)
        {
            List.Remove(item);
        }
    }

    public class DXPopupMenu : DXMenuItem
    {
        private readonly DXMenuItemCollection _items = new DXMenuItemCollection();

        public DXMenuItemCollection Items
        {
            get { return _items; }
        }
    }
}
