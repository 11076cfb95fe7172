/*
 * Status strip that keeps a MetadataCollection in step with its items: each added item gets an
 * entry and each removed item loses its entry. Lookups, id assignment and mnemonic assignment all
 * run through that collection.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace BrariVan.Application.Framework.WinForms
{
	/// <summary>
	/// Common base class that is to be used by all BrariVan StatusStrips.
	/// </summary>
    public class BrariVanStatusStrip : StatusStrip, IMetadataContainable  
	{
        private MetadataCollection _metadataIds = new MetadataCollection();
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

        /// <summary>
        /// Looks the item up by name in Items. An unknown name returns false and leaves the
        /// collection unchanged.
        /// </summary>
        public bool SetMetadataId(string componentName, int id)
        {
            ToolStripItem item = Items[componentName];
            if (item != null)
            {
                return MetadataIds.SetMetadataId(item, id);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Works on a fresh AutomaticMnemonics built over this strip's own entries, passing in the
        /// form's UnreusableMnemonics.
        /// </summary>
        public void AutomaticallyAssignReusableMnemonics(AutomaticMnemonics formMnemonics)
        {
            AutomaticMnemonics localMnemonics = new AutomaticMnemonics(MetadataIds);
            localMnemonics.AutomaticallyAssignReusableMnemonics(formMnemonics.UnreusableMnemonics);
        }

        /// <summary>
        /// Hands each of this strip's metadata entries to the form-wide instance.
        /// </summary>
        public void AutomaticallyAssignUniqueMnemonics(AutomaticMnemonics formMnemonics)
        {
            foreach (Metadata metadata in MetadataIds)
            {
                formMnemonics.AutomaticallyAssignUniqueMnemonics(metadata);
            }
        }

        /// <summary>
        /// Adds a metadata entry for every new item, passing null for the two remaining arguments.
        /// </summary>
        protected override void OnItemAdded(ToolStripItemEventArgs e)
        {
            base.OnItemAdded(e);
            MetadataHelper.AddComponentToMetadataIds(e.Item, MetadataIds, null, null);
        }

        /// <summary>
        /// Drops the removed item's entry so the collection never refers to an item that is no
        /// longer on the strip.
        /// </summary>
        protected override void OnItemRemoved(ToolStripItemEventArgs e)
        {
            base.OnItemRemoved(e);
            MetadataHelper.RemoveMetadataIdForComponent(e.Item, MetadataIds);
        }
	}
}
