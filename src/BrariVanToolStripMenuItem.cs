using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

using DesignerSerializationVisibility = System.ComponentModel.DesignerSerializationVisibility;

namespace BrariVan.Application.Framework.WinForms
{
	/// <summary>
	/// Common base class that is to be used by all BrariVan toolstrip menus.
	/// </summary>
    public class BrariVanToolStripMenuItem : ToolStripMenuItem, IMetadataContainable, AOM.ICommandObserver, IReusableMnemonicsCapable, IMetadataLinkable
    {
        private MetadataCollection _metadataIds = new MetadataCollection();
        private bool _allowDynamicAccelerator = true;

        public BrariVanToolStripMenuItem()
            : base()
        {
        }

        public BrariVanToolStripMenuItem(string text)
            : base(text)
        {
        }

        public BrariVanToolStripMenuItem(string text, Image image)
            : base(text, image)
        {
        }

        public BrariVanToolStripMenuItem(string text, Image image, EventHandler onClick)
            : base(text, image, onClick)
        {
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MetadataCollection MetadataIds
        {
            get { return _metadataIds; }
        }

        public int GetMetadataId(IComponent component)
        {
            return MetadataIds.GetMetadataId(component);
        }

        public bool SetMetadataId(IComponent component, int id)
        {
            if (component == null || !(component is ToolStripItem))
            {
                throw new System.ArgumentException("ToolStripMenus only support ToolStripItems", "component");
            }

            ToolStripItem item = (ToolStripItem)component;
            if (!DropDownItems.Contains(item))
            {
                MetadataHelper.RemoveMetadataIdForComponent(item, MetadataIds);
                return false;
            }

            if (!MetadataIds.SetMetadataId(item, id, false))
            {
                MetadataHelper.AddComponentToMetadataIds(item, MetadataIds, null, null);
                return MetadataIds.SetMetadataId(item, id, false);
            }
            else
            {
                return true;
            }
        }

        public bool SetMetadataId(string componentName, int id)
        {
            if (componentName.Trim().Length == 0)
            {
                throw new System.ArgumentException("componentName can not be empty string", "componentName");
            }

            object item = DropDownItems[componentName];
            if (item != null)
            {
                return SetMetadataId((IComponent)item, id);
            }
            else
            {
                return false;
            }
        }

        public void AutomaticallyAssignReusableMnemonics(AutomaticMnemonics formMnemonics)
        {
            AutomaticMnemonics localMnemonics = new AutomaticMnemonics(MetadataIds);
            // We can reuse common accelerator because the use of the menu strip (and hence the forms) is exclusive.
            localMnemonics.AutomaticallyAssignReusableMnemonics(new IgnoreCaseCharDictionary());
        }

        public void AutomaticallyAssignUniqueMnemonics(AutomaticMnemonics formMnemonics)
        {
            // We don't want to assign unique menu accelerators (&-keys) because it makes sense to be able to reuse
            // them across different "form". This is because only one menu is displayed at a time.
            // If this was a MenuBar it would display all at once and thus each accelerator should be unique.
            // The accelerators are reused by all forms so there is no reason to add them to the unique list.
        }

        #region ILocalizable Members

        /// <summary>
        /// Represents the caption displayed for this control.
        /// </summary>
        [Browsable(false), ReadOnly(true)]
        public virtual string Label
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        /// <summary>
        /// Represents the visual style to new row input.
        /// </summary>
        [Browsable(false), ReadOnly(true)]
        public virtual string Mask
        {
            get { return "Undefined"; }
            set { }
        }

        /// <summary>
        /// Represents the respective data type to the column.
        /// </summary>
        [Browsable(false), ReadOnly(true)]
        public virtual string DataType
        {
            get { return "Undefined"; }
            set { }
        }

        /// <summary>
        /// Represents the embedded default value to be displayed.
        /// </summary>
        [Browsable(false), ReadOnly(true)]
        public virtual string DefaultValue
        {
            get { return "Undefined"; }
            set { }
        }

        /// <summary>
        /// Represents the defined field length for string typed control.
        /// </summary>
        [Browsable(false), ReadOnly(true)]
        public virtual int MaxFieldLength
        {
            get { return -1; }
            set { }
        }

        /// <summary>
        /// Method to set the tool tip.
        /// </summary>
        /// <param name="toolTipText">Tool Tip</param>
        public virtual void SetToolTip(string toolTipText)
        {
            this.AutoToolTip = true;
            this.ToolTipText = toolTipText;
        }

        /// <summary>
        /// Method to set the extended help.
        /// </summary>
        /// <param name="helpText">Extended Help</param>
        public virtual void SetHelp(string helpText)
        {
            // nothing to do
        }

        #endregion

        [DefaultValue(true)]
        [System.ComponentModel.Category("Behavior")]
        public bool AllowDynamicAccelerator
        {
            get { return _allowDynamicAccelerator; }
            set { _allowDynamicAccelerator = value; }
        }

        public static ToolStripItem Clone(ToolStripItem item)
        {
            if (item is ToolStripSeparator)
            {
                return new ToolStripSeparator { Available = item.Available };
            }
            else if (item is BrariVanToolStripMenuItem)
            {
                BrariVanToolStripMenuItem clonedMenuItem = new BrariVanToolStripMenuItem(item.Text, item.Image);
                foreach (ToolStripItem subItem in ((BrariVanToolStripMenuItem)item).DropDownItems)
                {
                    clonedMenuItem.DropDownItems.Add(Clone(subItem));
                }

                clonedMenuItem.Tag = item.Tag;
                clonedMenuItem.Click += (EventHandler)delegate { item.PerformClick(); };
                clonedMenuItem.DropDownOpening += 
                    (EventHandler)delegate { ((BrariVanToolStripMenuItem)item).OnDropDownShow(new ComponentEventArgs(clonedMenuItem)); };
                clonedMenuItem.Enabled = item.Enabled;
                clonedMenuItem.Checked = ((BrariVanToolStripMenuItem)item).Checked;
                clonedMenuItem.Name = item.Name;
                clonedMenuItem.Available = item.Available;
                clonedMenuItem.AllowDynamicAccelerator = ((BrariVanToolStripMenuItem)item).AllowDynamicAccelerator;
                clonedMenuItem.ShortcutKeys = ((BrariVanToolStripMenuItem)item).ShortcutKeys;
                clonedMenuItem.ShowShortcutKeys = ((BrariVanToolStripMenuItem)item).ShowShortcutKeys;
                return clonedMenuItem;
            }

            return null;
        }

        #region ICommandObserver Members

        bool AOM.ICommandObserver.Visible
        {
            get
            {
                return this.Visible;
            }
            set
            {
                this.Visible = value;
            }
        }

        #endregion

        #region IMetadataLinkable Members

        string IMetadataLinkable.AccessibleDefaultActionDescription
        {
            get
            {
                return this.AccessibleDefaultActionDescription;
            }
            set
            {
                this.AccessibleDefaultActionDescription = value;
            }
        }

        string IMetadataLinkable.AccessibleDescription
        {
            get
            {
                return this.AccessibleDescription;
            }
            set
            {
                this.AccessibleDescription = value;
            }
        }

        string IMetadataLinkable.AccessibleName
        {
            get
            {
                return this.AccessibleName;
            }
            set
            {
                this.AccessibleName = value;
            }
        }
        #endregion
    }
}
