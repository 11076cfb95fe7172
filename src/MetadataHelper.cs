/*
 * Keeps a MetadataCollection in step with a form's controls and designer components. The
 * SetMetadataId overloads first let the collection set the id, and only when that fails do they
 * check that the component belongs to the given controls or components, add an entry through
 * AddComponentToMetadataIds and try again. AddComponentToMetadataIds picks the entry type from the
 * component's interfaces and reuses an unbound entry with the same name. It looks through plain
 * container controls into their children and hooks the caller's ControlAdded and ControlRemoved
 * handlers on them. RemoveMetadataIdForComponent walks controls the same way, and
 * ReleaseMetadataIdsResources clears component references down through containers that hold their
 * own collection.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Keeps a form's (or panel's) metadata in step with its controls: a linkable control gets a leaf,
    /// a metadata container gets a container, and a plain container control (a panel, a group box) is
    /// looked through: its children get metadata, and the given handlers follow its later changes.
    /// </summary>
    public static class MetadataHelper
    {
        public static bool SetMetadataId(Control.ControlCollection controls, MetadataCollection metadataIds,
            IComponent component, int id)
        {
            // With no component collection, only controls under the collection's owner and tool
            // strip items can be taken in.
            return SetMetadataId(controls, null, metadataIds, component, id, null, null);
        }

        public static bool SetMetadataId(Control.ControlCollection controls, MetadataCollection metadataIds,
            string componentName, int id)
        {
            return SetMetadataId(controls, null, metadataIds, componentName, id, null, null);
        }

        public static bool SetMetadataId(Control.ControlCollection controls, ComponentCollection components,
            MetadataCollection metadataIds, IComponent component, int id,
            ControlEventHandler controlAdded, ControlEventHandler controlRemoved)
        {
            if (component == null || metadataIds == null)
            {
                return false;
            }
            // If the collection already sets the id, nothing is added and membership is not
            // checked.
            if (metadataIds.SetMetadataId(component, id))
            {
                return true;
            }
            // A component outside these controls and components gets no entry, so the result is
            // false.
            if (!Contains(controls, components, component))
            {
                return false;
            }
            // A plain container control gets entries only for its children, not for itself, so the
            // second call does not find an entry made for it here.
            AddComponentToMetadataIds(component, metadataIds, controlAdded, controlRemoved);
            return metadataIds.SetMetadataId(component, id);
        }

        public static bool SetMetadataId(Control.ControlCollection controls, ComponentCollection components,
            MetadataCollection metadataIds, string componentName, int id,
            ControlEventHandler controlAdded, ControlEventHandler controlRemoved)
        {
            if (string.IsNullOrEmpty(componentName) || metadataIds == null)
            {
                return false;
            }
            // The name is looked up first among descendant controls, then among designer site
            // names. An unknown name falls through to the collection's own by-name SetMetadataId.
            IComponent component = Find(controls, components, componentName);
            if (component != null)
            {
                return SetMetadataId(controls, components, metadataIds, component, id, controlAdded, controlRemoved);
            }
            return metadataIds.SetMetadataId(componentName, id);
        }

        /// <summary>Gives the component (and, for a plain container control, its children) metadata in the collection.</summary>
        public static void AddComponentToMetadataIds(IComponent component, MetadataCollection metadataIds,
            ControlEventHandler controlAdded, ControlEventHandler controlRemoved)
        {
            if (component == null || metadataIds == null)
            {
                return;
            }
            bool isContainer = component is IMetadataContainable;
            bool isLinkable = component is IMetadataLinkable;
            if (isContainer || isLinkable)
            {
                // An existing entry for the component, or an unbound entry with the control's name
                // (which BindByName then binds), ends the call, so repeated calls add no
                // duplicates.
                if (metadataIds[component].Count > 0 || BindByName(component, metadataIds))
                {
                    return;
                }
                Metadata metadata;
                // A component that implements both interfaces gets a MetadataLinkableContainer,
                // which carries its own id as well as its children's collection.
                if (isContainer && isLinkable)
                {
                    metadata = new MetadataLinkableContainer();
                }
                else if (isContainer)
                {
                    metadata = new MetadataContainer();
                }
                else
                {
                    metadata = new MetadataLeaf();
                }
                // Once ThisComponent is set, a new container's MetadataIds reads the component's
                // own collection instead of its private one.
                metadata.ThisComponent = component;
                metadataIds.Add(metadata);
                return;
            }

            // A component with neither interface is looked through only if it is a Control; any
            // other component gets nothing.
            Control control = component as Control;
            if (control == null)
            {
                return;
            }
            if (controlAdded != null)
            {
                // Removing the handler before adding it keeps one subscription per handler,
                // however often the same control is walked.
                control.ControlAdded -= controlAdded;
                control.ControlAdded += controlAdded;
            }
            if (controlRemoved != null)
            {
                control.ControlRemoved -= controlRemoved;
                control.ControlRemoved += controlRemoved;
            }
            // Children go into the same flat collection, not into a nested container.
            foreach (Control child in control.Controls)
            {
                AddComponentToMetadataIds(child, metadataIds, controlAdded, controlRemoved);
            }
        }

        /// <summary>Removes the component's metadata (for a plain container control, its children's).</summary>
        public static void RemoveMetadataIdForComponent(IComponent component, MetadataCollection metadataIds)
        {
            if (component == null || metadataIds == null)
            {
                return;
            }
            // The loop runs backwards so that RemoveAt does not shift entries it has not checked
            // yet. Every entry for the component is removed, not just the first.
            for (int i = metadataIds.Count - 1; i >= 0; i--)
            {
                if (metadataIds[i] != null && metadataIds[i].ThisComponent == component)
                {
                    metadataIds.RemoveAt(i);
                }
            }
            Control control = component as Control;
            // As in AddComponentToMetadataIds, only plain container controls are looked through. A
            // metadata container keeps its children's entries in its own collection, which goes
            // away with its entry.
            if (control != null && !(component is IMetadataContainable) && !(component is IMetadataLinkable))
            {
                foreach (Control child in control.Controls)
                {
                    RemoveMetadataIdForComponent(child, metadataIds);
                }
            }
        }

        /// <summary>Drops the references the metadata holds to components, so they can be collected.</summary>
        public static void ReleaseMetadataIdsResources(MetadataCollection metadataIds)
        {
            if (metadataIds == null)
            {
                return;
            }
            // The loop walks a snapshot of the entries.
            foreach (Metadata metadata in new List<Metadata>(metadataIds))
            {
                if (metadata == null)
                {
                    continue;
                }
                MetadataContainer container = metadata as MetadataContainer;
                // A container whose component is IMetadataContainable reads its children from that
                // component, so only a container holding its own collection is released
                // recursively. The check must come before ThisComponent is cleared, because
                // clearing it changes which collection MetadataIds returns.
                if (container != null && !(metadata.ThisComponent is IMetadataContainable))
                {
                    ReleaseMetadataIdsResources(container.MetadataIds);
                }
                metadata.ThisComponent = null;
            }
        }

        // Designer metadata that names the component but was written before the component existed.
        private static bool BindByName(IComponent component, MetadataCollection metadataIds)
        {
            Control control = component as Control;
            if (control == null || string.IsNullOrEmpty(control.Name))
            {
                return false;
            }
            foreach (Metadata metadata in metadataIds)
            {
                // Only an entry that is not yet bound and has the same name is taken, and only the
                // first one found.
                if (metadata != null && metadata.ThisComponent == null && metadata.ComponentName == control.Name)
                {
                    metadata.ThisComponent = component;
                    return true;
                }
            }
            return false;
        }

        private static bool Contains(Control.ControlCollection controls, ComponentCollection components, IComponent component)
        {
            // Designer components are matched by reference.
            if (components != null)
            {
                foreach (IComponent item in components)
                {
                    if (item == component)
                    {
                        return true;
                    }
                }
            }
            Control control = component as Control;
            if (controls != null && control != null)
            {
                // An ancestor at any depth that equals the collection's owner counts, so nested
                // controls belong.
                for (Control parent = control.Parent; parent != null; parent = parent.Parent)
                {
                    if (parent == controls.Owner)
                    {
                        return true;
                    }
                }
            }
            ToolStripItem item2 = component as ToolStripItem;
            // A placed item counts when the tool strip that owns it belongs to the controls;
            // designer components are not searched for that owner.
            if (controls != null && item2 != null)
            {
                // An item not yet placed (a menu item given its metadata before it is added) is taken in.
                return item2.Owner == null || Contains(controls, null, item2.Owner);
            }
            return false;
        }

        private static IComponent Find(Control.ControlCollection controls, ComponentCollection components, string name)
        {
            if (controls != null)
            {
                // Find with true searches all descendants, and the first match wins when names
                // repeat.
                Control[] found = controls.Find(name, true);
                if (found.Length > 0)
                {
                    return found[0];
                }
            }
            if (components != null)
            {
                foreach (IComponent component in components)
                {
                    // A component without a site cannot be found by name.
                    if (component.Site != null && component.Site.Name == name)
                    {
                        return component;
                    }
                }
            }
            return null;
        }
    }
}
