using System.ComponentModel;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Defines the common metadata properties on controls.
    /// </summary>
    public interface IMetadataLinkable  
    {
        #region Accessibility properties
        string AccessibleDefaultActionDescription {get; set;}
        string AccessibleDescription {get; set;}
        string AccessibleName {get; set;}

        #endregion

        #region Meta dictionary properties

        /// <summary>
        /// Gets or sets the label of the control.
        /// </summary>
        string Label { get; set; }

        /// <summary>
        /// Gets or sets the input mask of the control.
        /// </summary>
        string Mask { get; set; }

        string DataType { get; set; }
        string DefaultValue { get; set; }

        /// <summary>
        /// Gets or sets the maximum length of the field.
        /// </summary>
        int MaxFieldLength { get; set; }
        #endregion

        void SetToolTip(string toolTipText);

        void SetHelp(string helpText);
    }
}
