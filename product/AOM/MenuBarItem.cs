using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BrariVan.Core.Localization;

namespace BrariVan.Application.Framework.AOM
{
    /// <summary>
    /// A menu (or menu item) of the main menu bar, shown by a ToolStripMenuItem of the window's MenuStrip
    /// (WindowsTag). Clicking it raises Click. As a command observer it shows its command's state.
    /// </summary>
    public class MenuBarItem : ICommandObserver
    {
        private readonly string _name;
        private readonly ToolStripMenuItem _menuItem;
        private readonly Func<ToolStripMenuItem> _createMenuItem;
        private readonly Dictionary<string, MenuBarItem> _children = new Dictionary<string, MenuBarItem>();

        protected MenuBarItem(string name, ToolStripMenuItem menuItem, Func<ToolStripMenuItem> createMenuItem)
        {
            _name = name;
            _menuItem = menuItem;
            _createMenuItem = createMenuItem;
            if (_menuItem != null)
            {
                _menuItem.Click += delegate { OnClick(); };
            }
        }

        public event EventHandler<ItemEventArgs> Click;

        public string Name
        {
            get { return _name; }
        }

        /// <summary>The ToolStripMenuItem that shows this item.</summary>
        public object WindowsTag
        {
            get { return _menuItem; }
        }

        public ICommandObserver CommandObserver
        {
            get { return this; }
        }

        public Keys ShortcutKeys
        {
            get { return _menuItem.ShortcutKeys; }
            set
            {
                // Mono registers the shortcut of an item that has a Parent, which the items of a menu get when it is laid out.
                _menuItem.Owner.PerformLayout();
                _menuItem.ShortcutKeys = value;
            }
        }

        /// <summary>The child item of that name, or null.</summary>
        public MenuBarItem this[string name]
        {
            get
            {
                MenuBarItem item;
                _children.TryGetValue(name, out item);
                return item;
            }
        }

        protected virtual ToolStripItemCollection Items
        {
            get { return _menuItem.DropDownItems; }
        }

        /// <summary>
        /// Adds a child item at the end. Its text is the label of metadataId, or the last part of its dotted
        /// name; icon is an Image or an Icon (or null).
        /// </summary>
        public MenuBarItem Add(string name, int metadataId, object icon)
        {
            return Add(name, metadataId, Items.Count, icon);
        }

        /// <summary>Adds a child item at the position order among the items.</summary>
        public MenuBarItem Add(string name, int metadataId, int order, object icon)
        {
            ToolStripMenuItem menuItem = _createMenuItem();
            menuItem.Name = name;
            string text = name.Substring(name.LastIndexOf('.') + 1);
            menuItem.Text = metadataId > 0 ? Localization.GetDefaultLocalizer().GetLabelLocalized(metadataId, text) : text;
            menuItem.Image = icon is Icon ? ((Icon)icon).ToBitmap() : icon as Image;
            var item = new MenuBarItem(name, menuItem, _createMenuItem);
            _children.Add(name, item);
            Items.Insert(Math.Min(order, Items.Count), menuItem);
            return item;
        }

        public void Remove(string name)
        {
            MenuBarItem item = this[name];
            if (item != null)
            {
                _children.Remove(name);
                Items.Remove(item._menuItem);
                item._menuItem.Dispose();
            }
        }

        bool ICommandObserver.Enabled
        {
            get { return _menuItem.Enabled; }
            set { _menuItem.Enabled = value; }
        }

        bool ICommandObserver.Visible
        {
            get { return _menuItem.Available; }
            set { _menuItem.Available = value; }
        }

        private void OnClick()
        {
            if (Click != null)
            {
                Click(this, new ItemEventArgs(_name));
            }
        }
    }
}
