/*
 * Two DevExpress navigation-bar item types. BrariVanNavBarItem adapts a NavBarItem to the
 * IMetadataLinkable and ICommandObserver contracts: Label reads and writes the item's Caption, and
 * ICommandObserver.Visible reads and writes its Visible. Most other metadata members are
 * placeholders whose getters return fixed values and whose setters discard the input.
 * BrariVanNavBarDropDown extends the item so that clicking its link opens an assigned context menu
 * just below that link, and assigning the menu also enables or disables the item.
 */
using System.ComponentModel;
using BrariVan.Application.Framework.AOM;
using DevExpress.XtraNavBar;

namespace BrariVan.Application.Framework.WinForms
{
    public class BrariVanNavBarItem : NavBarItem, IMetadataLinkable, ICommandObserver
    {
        #region IMetadataLinkable Members

        /// <summary>
        /// The three Accessible* members below satisfy IMetadataLinkable only. Each getter returns
        /// the fixed string "Undefined", and each setter drops its value, so a write can never be
        /// read back.
        /// </summary>
        public string AccessibleDefaultActionDescription
        {
            get
            {
                return "Undefined"; // unsupported
            }
            set
            {
                // unsupported
            }
        }

        public string AccessibleDescription
        {
            get
            {
                return "Undefined"; // unsupported
            }
            set
            {
                // unsupported
            }
        }

        public string AccessibleName
        {
            get
            {
                return "Undefined"; // unsupported
            }
            set
            {
                // unsupported
            }
        }

        /// <summary>
        /// Label is the one metadata member with real storage. It reads and writes the NavBarItem
        /// Caption, so setting either one changes the text the navigation bar shows. It is hidden
        /// from the designer's property grid and marked read-only there.
        /// </summary>
        [ReadOnly(true)]
        [Browsable(false)]
        public virtual string Label
        {
            get
            {
                return Caption;
            }
            set
            {
                Caption = value;
            }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        public virtual string Mask
        {
            get
            {
                return "Undefined";  // unsupported
            }
            set
            {
                // unsupported
            }
        }

        [ReadOnly(true)]
        [Browsable(false)]
        public virtual string DataType
        {
            get
            {
                return "Undefined"; // unsupported
            }
            set
            {
                // This really shouldn't be exposed.
            }
        }

        [ReadOnly(true)]
        [Browsable(false)]
        public virtual string DefaultValue
        {
            get
            {
                return "Undefined"; // unsupported
            }
            set
            {
                // This really shouldn't be exposed.
            }
        }

        [ReadOnly(true)]
        [Browsable(false)]
        public virtual int MaxFieldLength
        {
            get
            {
                // Returns -1 rather than the "Undefined" used by the string members, because the
                // property is an int. Writes are discarded.
                return -1; // unsupported
            }
            set
            {
                // unsupported
            }
        }

        public virtual void SetToolTip(string toolTipText)
        {
            // unsupported
        }

        public virtual void SetHelp(string helpText)
        {
            // unsupported
        }

        #endregion

        #region Constructors

        public BrariVanNavBarItem()
            : base()
        {

        }

        #endregion

        /// <summary>
        /// Explicit implementation, so command observers toggle visibility through the interface
        /// while the value maps directly onto the NavBarItem Visible property.
        /// </summary>
        bool ICommandObserver.Visible
        {
            get
            {
                return Visible;
            }
            set
            {
                Visible = value;
            }
        }
    }


    public class BrariVanNavBarDropDown : BrariVanNavBarItem
    {
        #region Instance Fields

        /// <summary>
        /// The menu that OnLinkClicked shows. Null means the item has nothing to show.
        /// </summary>
        private BrariVanContextMenuStrip _contextMenuStrip;

        #endregion

        #region Instance Properties

        [Category("Behavior"), Description("Gets or Sets short-cut menu displayed when the control is Right-Clicked")]
        [DefaultValue(null)]
        public BrariVanContextMenuStrip ContextMenuStrip
        {
            get { return _contextMenuStrip; }
            set
            {
                // The item is only usable with a menu. Assigning null disables it, and any
                // non-null menu enables it, overriding any earlier Enabled setting.
                _contextMenuStrip = value;
                // shortcut menu button is enabled/disabled
                Enabled = (value == null) ? false : true;
            }
        }

        #endregion

        #region Constructors

        public BrariVanNavBarDropDown()
        {
            // Subscribed in the constructor, so a click on any link to this item goes through
            // OnLinkClicked.
            LinkClicked += new NavBarLinkEventHandler(OnLinkClicked);
        }

        #endregion

        #region Instance Methods

        private void OnLinkClicked(object sender, NavBarLinkEventArgs e)
        {
            // Without a menu the click does nothing. This also covers clicks that arrive before a
            // menu is assigned.
            if (this.ContextMenuStrip == null) return;
            // The menu is shown on e.Link.NavBar at the Left and Bottom of the rectangle returned
            // for the clicked link, so it opens beneath that link.
            System.Drawing.Rectangle linkBounds = BrariVanNavigationBar.GetLinkRect(e.Link);
            // OwnerItem is cleared before showing, so the menu opens owned by the navigation bar
            // rather than by whatever item last owned it.
            ContextMenuStrip.OwnerItem = null;
            ContextMenuStrip.Show(e.Link.NavBar, linkBounds.Left, linkBounds.Bottom);
        }

        #endregion
    }
}
