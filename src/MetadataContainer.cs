using System.ComponentModel;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Metadata of a component that holds the metadata of its own children (a panel, a grid, a strip).
    /// Once the component is known, its children's metadata is the component's own collection,
    /// so the form and the component read and change the same objects.
    /// </summary>
    public class MetadataContainer : BrariVan.Core.Localization.Metadata, IMetadataContainableOnDesigner
    {
        private MetadataCollection _metadataIds = new MetadataCollection();

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MetadataCollection MetadataIds
        {
            get
            {
                IMetadataContainable container = ThisComponent as IMetadataContainable;
                return container != null ? container.MetadataIds : _metadataIds;
            }
            set { _metadataIds = value ?? new MetadataCollection(); }
        }

        public void BeginApplyMetadata()
        {
            BrariVanPanel panel = ThisComponent as BrariVanPanel;
            if (panel != null)
            {
                panel.BeginApplyMetadata();
            }
        }

        public void EndApplyMetadata()
        {
            BrariVanPanel panel = ThisComponent as BrariVanPanel;
            if (panel != null)
            {
                panel.EndApplyMetadata();
            }
        }
    }

    /// <summary>
    /// Metadata of a component that is both linkable (it has its own metadata id) and a container.
    /// </summary>
    public class MetadataLinkableContainer : MetadataContainer, IMetadataLinkableOnDesigner
    {
        private int _id = NoId;

        [DefaultValue(NoId)]
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
    }
}
