/*
 * A ComboBox that can be linked to metadata but holds no metadata of its own. Label, Mask,
 * DataType and DefaultValue always return "Undefined", MaxFieldLength always returns -1, and their
 * setters discard the value. ReadOnly is stored in a flag and applied as the inverse of Enabled.
 * Escape counts as an input key, and ItemCount gives the item count through IListControl.
 */
namespace BrariVan.Application.Framework.WinForms
{
    using System.ComponentModel;
    using System.Windows.Forms;

    public class BrariVanComboBox : System.Windows.Forms.ComboBox, IMetadataLinkable, IReadOnlyCapable, IListControl
    {
        #region private variables
        /// <summary>
        /// Backs ReadOnly. The combo box has no read-only mode of its own, so the setter applies
        /// this flag through Enabled.
        /// </summary>
        private bool _readOnly;
        #endregion
        #region IMetadataLinkable overrides
        /// <summary>
        /// Hidden from the property grid and never written by the designer, so form code never
        /// persists a value for these placeholder members.
        /// </summary>
        [Browsable (false)]
        [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
        public string Label
        {
            get { return "Undefined";  }
            set {}
        }

        [Browsable (false)]
        [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
        public string Mask
        {
            get { return "Undefined";}
            set {}
        }
        [Browsable (false)]
        [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
        public string DataType
        {
            get { return "Undefined";  }
            set {}
        }
        [Browsable (false)]
        [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
        public string DefaultValue
        {
            get { return "Undefined";  }
            set {}
        }
        [Browsable (false)]
        [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
        public int MaxFieldLength
        {
            // -1 is the fixed value reported for every read, whatever is assigned.
            get { return -1;   }
            set {}
        }
        public void SetToolTip(string toolTipText)
        {
   
        }

        public void SetHelp(string helpText)
        {
           
        }

        /// <summary>
        /// The explicit IMetadataLinkable members pass straight through to the control's own
        /// accessibility properties.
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
        #region ReadOnly support
        // This property does not do anything unless you explicitly 
        // have code that references it.  For this reason, it is 
        // showing up in the property window to remind anybody who is using the 
        // control that this property is present.
        [Category("Behavior")]		
        [Browsable(true)]
        [DefaultValue(true)]
        [Description("If true, when the parent form is a BrariVanForm, the control's ReadOnly property will be set to true when the parent form's ReadOnly property is true.")]
        public bool InheritReadOnly
        {
            // Only stored here; this class reads it nowhere else.
            get { return _inheritReadOnly; }
            set { _inheritReadOnly = value; }
        }

        [DefaultValue(false)]
        [Category("Behavior")]		
        [Browsable(true)]
        public bool ReadOnly
        {
            get { return _readOnly; }
            set
            {
                _readOnly = value;
                // The flag is read back after it is written, so ReadOnly true gives Enabled false
                // and blocks all user input, including opening the list.
                Enabled = !ReadOnly;
            }
        }
        #endregion
        #region Key Press Event handling

        protected override bool IsInputKey(Keys keyData)
        {
            bool retval = false;

            // Returning true for Escape sends the key to this control's key events instead of
            // dialog-key handling such as a form's CancelButton.
            if (keyData == Keys.Escape)
            {
                retval = true;
            }
            else retval = base.IsInputKey(keyData);

            return retval;
        }
        #endregion
        #region ItemCount property
        public int ItemCount
        {
            // Counts Items. When the box is data-bound, this reflects the rows of the bound list.
            get { return Items.Count; }
        }
        #endregion 
        #region private variables
        /// <summary>
        /// Starts true to match DefaultValue(true) on InheritReadOnly.
        /// </summary>
        private bool _inheritReadOnly = true;
        #endregion
        #region Methods
        public BrariVanComboBox()
        {
        }
        #endregion
    }
}
