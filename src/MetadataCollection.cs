using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// The metadata of the components of a form, panel or strip. Containers hold the metadata of their children,
    /// so the lookups below search the whole tree. One entry per component: adding metadata for a component that
    /// already has an entry replaces that entry, and metadata already in the tree is not added again.
    /// </summary>
    public class MetadataCollection : Collection<Metadata>
    {
        /// <summary>All metadata (in this collection and in its containers) that describes the component.</summary>
        public MetadataCollection this[IComponent component]
        {
            get
            {
                MetadataCollection found = new MetadataCollection();
                foreach (Metadata metadata in Flatten())
                {
                    if (component != null && metadata.ThisComponent == component)
                    {
                        found.Items.Add(metadata);
                    }
                }
                return found;
            }
        }

        protected override void InsertItem(int index, Metadata item)
        {
            foreach (Metadata metadata in Flatten())
            {
                if (metadata == item)
                {
                    // Already here or in a container: applying it twice would register its validators twice.
                    return;
                }
            }
            if (item != null && item.ThisComponent != null)
            {
                for (int i = 0; i < Count; i++)
                {
                    if (this[i].ThisComponent == item.ThisComponent)
                    {
                        SetItem(i, item);
                        return;
                    }
                }
            }
            base.InsertItem(index, item);
        }

        /// <summary>The metadata id of the component, or Metadata.NoId.</summary>
        public int GetMetadataId(IComponent component)
        {
            IMetadataLinkableOnDesigner linkable = FindLinkable(component, true);
            return linkable != null ? linkable.Id : Metadata.NoId;
        }

        public bool SetMetadataId(IComponent component, int id)
        {
            return SetMetadataId(component, id, true);
        }

        /// <summary>
        /// Sets the id of the component's metadata. searchContainers: also look in the containers' metadata.
        /// Returns false when the component has no linkable metadata here.
        /// </summary>
        public bool SetMetadataId(IComponent component, int id, bool searchContainers)
        {
            IMetadataLinkableOnDesigner linkable = FindLinkable(component, searchContainers);
            if (linkable == null)
            {
                return false;
            }
            linkable.Id = id;
            return true;
        }

        /// <summary>Sets the id of the linkable metadata named componentName (searching containers too).</summary>
        public bool SetMetadataId(string componentName, int id)
        {
            bool found = false;
            foreach (Metadata metadata in Flatten())
            {
                IMetadataLinkableOnDesigner linkable = metadata as IMetadataLinkableOnDesigner;
                if (linkable != null && metadata.ComponentName == componentName)
                {
                    linkable.Id = id;
                    found = true;
                }
            }
            return found;
        }

        /// <summary>The metadata of every component linked to the metadata id.</summary>
        public MetadataCollection GetControlsForMetadataId(int id)
        {
            MetadataCollection found = new MetadataCollection();
            foreach (Metadata metadata in Flatten())
            {
                IMetadataLinkableOnDesigner linkable = metadata as IMetadataLinkableOnDesigner;
                if (linkable != null && linkable.Id == id && metadata.ThisComponent != null)
                {
                    found.Items.Add(metadata);
                }
            }
            return found;
        }

        /// <summary>This collection's metadata and, depth first, that of its containers.</summary>
        internal IEnumerable<Metadata> Flatten()
        {
            foreach (Metadata metadata in new List<Metadata>(this))
            {
                if (metadata == null)
                {
                    continue;
                }
                yield return metadata;
                MetadataContainer container = metadata as MetadataContainer;
                if (container != null && container.MetadataIds != this)
                {
                    foreach (Metadata child in container.MetadataIds.Flatten())
                    {
                        yield return child;
                    }
                }
            }
        }

        private IMetadataLinkableOnDesigner FindLinkable(IComponent component, bool searchContainers)
        {
            if (component == null)
            {
                return null;
            }
            IEnumerable<Metadata> candidates = searchContainers ? Flatten() : this;
            foreach (Metadata metadata in candidates)
            {
                if (metadata != null && metadata.ThisComponent == component && metadata is IMetadataLinkableOnDesigner)
                {
                    return (IMetadataLinkableOnDesigner)metadata;
                }
            }
            return null;
        }
    }
}
