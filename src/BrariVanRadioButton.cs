using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// BrariVanRadioButton implements RadioButton functionality with BrariVan helpers such as metadata,
    /// mnemonics, read-only capability, and dynamic mnemonic functionality.
    /// </summary>
    public class BrariVanRadioButton : RadioButton, IReadOnlyCapable, IReusableMnemonicsCapable, IMetadataLinkable
    {
        #region private data
        private bool _inheritReadOnly = true;
        private bool _readOnly = false;
        private bool _allowDynamicAccelerator = true;
        #endregion
        #region public methods
        /// <summary>
        /// Gets or sets the text associated with the control.
        /// </summary>
        /// <value>The text associated with the control.</value>
        [Browsable(false)]
        [ReadOnly(true)]
        public virtual string Label
        {
            get
            {
                return this.Text;
            }
            set
            {
                this.Text = value;
            }
        }

        /// <summary>
        /// Returns "Undefined", setting is not supported
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        public virtual string Mask
        {
            get
            {
                return "Undefined";
            }
            set
            {
            }
        }

        /// <summary>
        /// Returns "Undefined", setting is not supported
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        public virtual string DataType
        {
            get
            {
                return "Undefined";
            }
            set
            {
            }
        }

        /// <summary>
        /// Returns "Undefined", setting is not supported
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        public virtual string DefaultValue
        {
            get
            {
                return "Undefined";
            }
            set
            {
            }
        }

        /// <summary>
        /// Returns -1, setting is not supported
        /// </summary>
        [ReadOnly(true)]
        [Browsable(false)]
        public virtual int MaxFieldLength
        {
            get
            {
                return -1;
            }
            set
            {
            }
        }

        /// <summary>
        /// Sets the ToolTipText property of the control
        /// not supported
        /// </summary>
        /// <param name="toolTipText">The new tool tip text</param>
        public virtual void SetToolTip(string toolTipText)
        {

        }

        /// <summary>
        /// Sets the HelpText property for a control
        /// not supported
        /// </summary>
        /// <param name="helpText">The new help text</param>
        public virtual void SetHelp(string helpText)
        {

        }

        #endregion
        #region public properties

        /// <summary>
        /// Gets or sets whether the control inherits ReadOnly propery value from parent BrariVanForm; 
        /// </summary>
        [Browsable(true)]
        [Category("Behavior")]
        [Description("If true, when the parent form is a BrariVanForm, the control's ReadOnly property will be set to true when the parent form's ReadOnly property is true.")]
        [DefaultValue(true)]
        public bool InheritReadOnly
        {
            get { return _inheritReadOnly; }
            set
            {
                _inheritReadOnly = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the radio button is read-only.
        /// A read-only radio button is disabled.
        /// </summary>
        /// <value>
        /// A Boolean value.
        /// </value>
        [Category("Behavior")]
        [DefaultValue(false)]
        [Browsable(true)]
        public bool ReadOnly
        {
            get { return _readOnly; }
            set 
            { 
                _readOnly = value;
                Enabled = !ReadOnly;
            }
        }

        /// <summary>
        /// By default, dynamic accelerators are allowed. This may be disabled by setting AllowDynamicAccelerator
        /// to false. This will prevent the control from being considered by the dynamic accelerator processor on
        /// parent forms.
        /// </summary>
        [DefaultValue(true)]
        [Category("Behavior")]
        public bool AllowDynamicAccelerator
        {
            get { return _allowDynamicAccelerator; }
            set { _allowDynamicAccelerator = value; }
        }
        #endregion

        #region IMetadataLinkable Members
        /// <summary>
        /// Gets or sets the description of the default action of the control
        /// </summary>
        string IMetadataLinkable.AccessibleDefaultActionDescription
        {
            get
            {
                return AccessibleDefaultActionDescription;
            }
            set
            {
                AccessibleDefaultActionDescription = value;
            }
        }

        /// <summary>
        /// Gets or sets the description of the control to be provided to accessibility clients.
        /// </summary>
        string IMetadataLinkable.AccessibleDescription
        {
            get
            {
                return AccessibleDescription;
            }
            set
            {
                AccessibleDescription = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the control to be provided to accessibility clients.
        /// </summary>
        string IMetadataLinkable.AccessibleName
        {
            get
            {
                return AccessibleName;
            }
            set
            {
                AccessibleName = value;
            }
        }
        #endregion
    }
}
