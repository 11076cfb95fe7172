namespace BrariVan.Application.Framework.WinForms
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class BrariVanCheckBox : System.Windows.Forms.CheckBox, IReadOnlyCapable, IUniqueMnemonicsCapable, IMetadataLinkable
    {
        #region private variables
        private bool _causesDirty;
        private bool _readOnly;
        #endregion

        #region BrariVan framework data bindings
        // The following properties are added to the BrariVanControl (formerly UserControl) 
        // for purposes of design-time binding information.
        // The Metadata Options (under the Tools menu) are turned on by default and
        // are used to specify the data binding added to the Text property.
        // For example, under Label element, you might want to set Value to "ControlText"
        // where the ControlText property is defined in the resources and is localized
        // into different languages. In the case of Catalog Object forms, these
        // choices can be chosen from the dynamic bindings. Similarly, you can change
        // Mask property to fit your control.
        
        [Browsable (false)]
        [ReadOnly (true)]
        public virtual string Label
        {
            get { return this.Text; }
            set { this.Text = value; }
        }



        [Browsable (false)]
        [ReadOnly (true)]
        public virtual string Mask
        {
            get { return "Undefined"; }
            set { }
        }

        [Browsable (false)]
        [ReadOnly (true)]
        public virtual string DataType
        {
            get { return "Undefined"; }
            set { }
        }

        [Browsable (false)]
        [ReadOnly (true)]
        public virtual string DefaultValue
        {
            get { return "Undefined"; }
            set { }
        }

        [Browsable (false)]
        [ReadOnly (true)]
        public virtual int MaxFieldLength
        {
            get { return -1; }
            set { }
        }



        public virtual void SetToolTip(string toolTipText)
        {

        }

        public virtual void SetHelp(string helpText)
        {
           
        }

        #endregion

        #region public properties 

        /// <summary>
        /// When set to true, a change in this property will trigger the IsDirty
        /// value to change on the Page or Window to which this control belongs.
        /// </summary>

        [Category("Behavior")]		
        [Browsable(true)]
        [DefaultValue(false)]
        public bool CausesDirty
        {
            get { return _causesDirty; }
            set { _causesDirty = value; }
        }
        #endregion
        #region ReadOnly support

        // This property does not do anything unless you explicitly 
        // have code that references it.  For this reason, it is 
        // showing up in the property window to remind anybody who is using the 
        // control that this property is present.

        [System.ComponentModel.Description("If true, when the parent form is a BrariVanForm, the control's ReadOnly property will be set to true when the parent form's ReadOnly property is true.")]
        [Browsable(true)]
        [Category("Behavior")]
        [DefaultValue(true)]
        public bool InheritReadOnly
        {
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
                Enabled = !ReadOnly;
            }
        }
        #endregion
        #region CausesDirty Support
        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            if (CausesDirty)
            {
                BrariVanForm tif = this.FindForm() as BrariVanForm;

                if (tif != null)
                {
                    tif.IsDirty = true;
                }
            }
        }
        #endregion
        #region private variables
        private bool _inheritReadOnly = true;
        #endregion
        #region public methods
        public BrariVanCheckBox()
        {
        }
        #endregion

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
    }
}
