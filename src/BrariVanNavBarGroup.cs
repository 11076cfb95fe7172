using System.Collections.Generic;
using DevExpress.XtraNavBar;
using System.ComponentModel;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// BrariVanNavBarGroup - Not a UI control, this class is used within BrariVanForms to enable support of Metadata.
    /// </summary>
    public class BrariVanNavBarGroup : NavBarGroup, IMetadataLinkable, IMetadataContainable
    {
        // Md Id associations
        private MetadataCollection _metadataIds = new MetadataCollection();

        #region IMetadataLinkable Members - Not Supported

        /// <summary>
        /// Gets or sets the description of the default action of the control
        /// Not supported - Control does not accept user input
        /// </summary>
        public string AccessibleDefaultActionDescription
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
        /// Gets or sets the description of the control to be provided to accessibility clients.
        /// Not supported - Control does not accept user input
        /// </summary>
        public string AccessibleDescription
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
        /// Gets or sets the name of the control to be provided to accessibility clients.
        /// Not supported - Control does not accept user input
        /// </summary>
        public string AccessibleName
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
        /// Gets or sets the label to be applied to the control
        /// Maps to the group's Caption
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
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

        /// <summary>
        /// Gets or sets the field definition mask.
        /// Not supported - not a free text entry control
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
        /// Gets or sets the type of the data stored in field.
        /// Not supported 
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
        /// Gets or sets the default value of the field
        /// Not supported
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
        /// Gets or sets the maximum allowed length of the field 
        /// Not supported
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
        /// Not supported
        /// </summary>
        /// <param name="toolTipText">The new tool tip text</param>
        public virtual void SetToolTip(string toolTipText)
        {

        }

        /// <summary>
        /// Sets the HelpText property for a control
        /// Not supported
        /// </summary>
        /// <param name="helpText">The new help text</param>
        public virtual void SetHelp(string helpText)
        {

        }
        #endregion

        #region IMetadataContainable Members

        /// <summary>
        /// DesignerSerializationVisibilityAttribute must be set to Content to ensure custom serialization
        /// of the metadata dictionary
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("Metadata")]
        [Description("Metadata Id associations for all the controls on the Form.")]
        public MetadataCollection MetadataIds
        {
            get { return _metadataIds; }
        }

        /// <summary>
        /// Retrieve the metadata ID for the given component
        /// </summary>
        public int GetMetadataId(IComponent component)
        {
            return this.MetadataIds.GetMetadataId(component);
        }

        /// <summary>
        /// assign the metadata ID for the given component
        /// </summary>
        public bool SetMetadataId(IComponent component, int id)
        {
            return this.MetadataIds.SetMetadataId(component, id);
        }
        /// <summary>
        /// Assign ReusableMnemonics from a master list to the components in this container
        /// Not supported
        /// </summary>
        /// <param name="formMnemonics">List of templated ones of which our parent is relative.</param>
        public void AutomaticallyAssignReusableMnemonics(AutomaticMnemonics formMnemonics)
        {
        }

        /// <summary>
        /// Assign ReusableMnemonics in a form-unique fashion from a master 
        /// list to the components in this container
        /// Not supported
        /// </summary>
        /// <param name="formMnemonics">List of templated ones of which our parent is relative.</param>
        public void AutomaticallyAssignUniqueMnemonics(AutomaticMnemonics formMnemonics)
        {
        }

        /// <summary>
        /// Assign the metadata ID by component name
        /// Not supported
        /// </summary>
        public bool SetMetadataId(string componentName, int id)
        {
            return false;
        }
        #endregion
    }
}
