using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace BrariVan.Application.Framework.WinForms
{
    public class BrariVanLabel : System.Windows.Forms.Label, IMetadataLinkable, IRequireCapable
    {

        #region private variables

        private string _defaultValue;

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
            get { return _defaultValue;}
            set {_defaultValue = value ;}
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

        #region private variables
        private bool _isRequired;

        #endregion
        #region property

        [Browsable(false)]
        [DefaultValue(false)]
        public bool IsRequired
        {
            get
            {
                return _isRequired;
            }
            set
            {
                bool wasRequired = _isRequired;
                _isRequired = value;
                string marker = BrariVanLabeledControl.LocalizedValidationLabel ?? string.Empty;
                if (_isRequired && !Text.EndsWith(marker))
                {
                    Text = Text + marker;
                }
                else if (!_isRequired && wasRequired && marker.Length > 0 && Text.EndsWith(marker))
                {
                    Text = Text.Substring(0, Text.Length - marker.Length);
                }
            }
        }
        #endregion

        public BrariVanLabel()
        {

        }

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
