#region File Description
/* @file
 * BrariVanMenuStrip.cs
 * 
 */
#endregion File Description

using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace BrariVan.Application.Framework.WinForms
{
    #region BrariVanMenuStrip

    /// <summary>
    /// Encapsulates a MenuStrip in order to target Mnemonic and Metadata 
    /// Label records at the ToolStripMenuItems
    /// </summary>
    public class BrariVanMenuStrip : MenuStrip, IMetadataContainable
    {
        #region Member data

        // Md Id associations
        private MetadataCollection _metadataIds = new MetadataCollection();

        #endregion

        #region Construction/destruction

        /// <summary>
        /// Construction
        /// </summary>
        public BrariVanMenuStrip()
        {
        }

        #endregion

        #region member methods

        /// <summary>
        /// Metadata Id associations for the items on the menu strip
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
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
        /// assign the metadata ID for the given component
        /// </summary>
        public bool SetMetadataId(string componentName, int id)
        {
            bool result = false;
            var component = this.Items[componentName];
            if (component != null)
            {
                result = this.MetadataIds.SetMetadataId(component, id);
            }
            return result;
        }

        /// <summary>
        /// Assign mnemonics from a master list to the components on the form
        /// </summary>
        /// <param name="formMnemonics">List of templated ones of which our parent is a member</param>
        public void AutomaticallyAssignReusableMnemonics(AutomaticMnemonics formMnemonics)
        {
            // Use our own metadata ids for the context
            AutomaticMnemonics mnemonics = new AutomaticMnemonics(this.MetadataIds);

            mnemonics.AutomaticallyAssignReusableMnemonics(new IgnoreCaseCharDictionary());
        }

        /// <summary>
        /// Assign ReusableMnemonics in a form-unique fashion from a master 
        /// list to the controls on the object
        /// </summary>
        /// <param name="formMnemonics">List of templated ones of which our parent is a member</param>
        public void AutomaticallyAssignUniqueMnemonics(AutomaticMnemonics formMnemonics)
        {
        }

        #endregion

        #region OnXxx overrides

        /// <summary>
        /// Adds a button to the dictionary of Metadata Ids.
        /// </summary>
        /// <param name="e">Event arguments must contain the newly added button.</param>
        protected override void OnItemAdded(ToolStripItemEventArgs e)
        {
            base.OnItemAdded(e);
            MetadataHelper.AddComponentToMetadataIds(e.Item, this.MetadataIds, null, null);
        }

        /// <summary>
        /// Removes a button from the dictionary of Metadata Ids.
        /// </summary>
        /// <param name="e">Event argument must contain button that is being removed.</param>
        protected override void OnItemRemoved(ToolStripItemEventArgs e)
        {
            base.OnItemRemoved(e);
            MetadataHelper.RemoveMetadataIdForComponent(e.Item, MetadataIds);
        }

        #endregion
    }

    #endregion
}
