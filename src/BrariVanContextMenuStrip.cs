/*
 * A context menu strip that keeps a MetadataCollection in step with its items, adding an entry as
 * each item is added and dropping it as each item is removed. Metadata ids can then be looked up
 * or assigned per item. Its mnemonics are worked out among its own items only.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// A ContextMenuStrip whose items carry metadata (labels, mnemonics), like BrariVanMenuStrip.
    /// </summary>
    public class BrariVanContextMenuStrip : ContextMenuStrip, IMetadataContainable
    {
        private readonly MetadataCollection _metadataIds = new MetadataCollection();

        public BrariVanContextMenuStrip()
        {
        }

        public BrariVanContextMenuStrip(IContainer container)
            : base(container)
        {
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MetadataCollection MetadataIds
        {
            get { return _metadataIds; }
        }

        public int GetMetadataId(IComponent component)
        {
            return MetadataIds.GetMetadataId(component);
        }

        public bool SetMetadataId(IComponent component, int id)
        {
            return MetadataIds.SetMetadataId(component, id);
        }

        public bool SetMetadataId(string componentName, int id)
        {
            // The Items indexer finds an item by its Name and gives null when none matches; in
            // that case false is returned without touching MetadataIds.
            ToolStripItem item = Items[componentName];
            return item != null && MetadataIds.SetMetadataId(item, id);
        }

        public void AutomaticallyAssignReusableMnemonics(AutomaticMnemonics formMnemonics)
        {
            // A context menu is shown on its own, so its mnemonics only need to differ from each other.
            AutomaticMnemonics mnemonics = new AutomaticMnemonics(MetadataIds);
            // formMnemonics is ignored and a new, empty dictionary is used, so letters taken
            // elsewhere on the form may repeat here.
            mnemonics.AutomaticallyAssignReusableMnemonics(new IgnoreCaseCharDictionary());
        }

        public void AutomaticallyAssignUniqueMnemonics(AutomaticMnemonics formMnemonics)
        {
        }

        protected override void OnItemAdded(ToolStripItemEventArgs e)
        {
            base.OnItemAdded(e);
            MetadataHelper.AddComponentToMetadataIds(e.Item, MetadataIds, null, null);
        }

        protected override void OnItemRemoved(ToolStripItemEventArgs e)
        {
            base.OnItemRemoved(e);
            // Dropping the item's entry keeps MetadataIds from holding items that are no longer in
            // the menu.
            MetadataHelper.RemoveMetadataIdForComponent(e.Item, MetadataIds);
        }
    }
}
