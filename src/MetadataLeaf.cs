using System.ComponentModel;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Metadata of a single linkable component (a label, a button, an edit control):
    /// the metadata id its label, help and validations are read from.
    /// </summary>
    public class MetadataLeaf : BrariVan.Core.Localization.Metadata, IMetadataLinkableOnDesigner
    {
        private int _id = NoId;

        [DefaultValue(NoId)]
        [Description("Metadata id of the component.")]
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
    }
}
