using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace BrariVan.Application.Framework.WinForms
{
    public class BrariVanGroupBox : System.Windows.Forms.GroupBox, IMetadataLinkable
    {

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


        public BrariVanGroupBox()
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
