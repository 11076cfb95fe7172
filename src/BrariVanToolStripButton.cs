using System;
using System.ComponentModel;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Common Base class for BrariVan ToolStripButton.
    /// </summary>
    public class BrariVanToolStripButton : System.Windows.Forms.ToolStripButton, AOM.ICommandObserver, IUniqueMnemonicsCapable, IMetadataLinkable, Utility.Common.IVersionable
    {
        private int _version = 0;
        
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
            this.AutoToolTip = false;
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

        #region IVersionable Members

        IComparable Utility.Common.IVersionable.Version
        {
            get { return Version; }
        }

        [DefaultValue(0)]
        public int Version
        {
            get { return _version; }
            set { _version = value; }
        }

        #endregion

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
