using System;
using System.ComponentModel;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using System.Collections.Specialized;
using System.Collections.Generic;
using BrariVan.Utility.Common;
using System.Configuration;
using BrariVan.Core.Localization;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// The BrariVanToolStrip is a clone of the standard .NET ToolStrip which is BrariVan environment 
    /// aware, having the ability to keep track of what UI elements have been added or subtracted 
    /// throughout successive sessions and environments.
    /// </summary>
    public class BrariVanToolStrip : ToolStrip, IMetadataContainable, IPersistComponentSettings, ISupportInitialize
    {
        public const int InitialToolStripItemVersion = 0;

        // Prefix used to name separators in the saved item list
        private const string SeparatorLabel = "separator";

        // True if the initialization stage has been done, false otherwise.
        private bool _initDone;

        // True if the settings of this ToolStrip are shared globally
        private bool _isGlobal;

        private MetadataCollection _metadataIds = new MetadataCollection();

        private int _toolStripMetadataId = -1;

        // Designer visible ToolStrip settings object
        private IBrariVanToolStripSettings _toolStripSettings;
        public IBrariVanToolStripSettings ToolStripSettings
        {
            get
            {
                // Add custom settings instead of using "Settings"
                if (this._toolStripSettings == null && this.Name.Length != 0)
                {
                    if (this._isGlobal)
                    {
                        this._toolStripSettings = new BrariVanGlobalToolStripSettings(this, this.SettingsKey);
                    }
                    else
                    {
                        this._toolStripSettings = new BrariVanToolStripSettings(this, this.SettingsKey);
                    }
                }

                return this._toolStripSettings;
            }
        }

        public BrariVanToolStrip()
        {
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MetadataCollection MetadataIds
        {
            get { return _metadataIds; }
        }

        /// <summary>
        /// Retrieves the specified component's metadata id.
        /// </summary>
        /// <param name="component"></param>
        /// <returns></returns>
        public int GetMetadataId(IComponent component)
        {
            return this.MetadataIds.GetMetadataId(component);
        }

        /// <summary>
        /// Assigns the specified metadata id to the specified component.
        /// </summary>
        /// <param name="component"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool SetMetadataId(IComponent component, int id)
        {
            return MetadataHelper.SetMetadataId(this.Controls, this.MetadataIds, component, id);
        }

        /// <summary>
        /// Assigns the specified metadata id to the component with SubControl.Name property.
        /// </summary>
        /// <param name="componentName"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool SetMetadataId(string componentName, int id)
        {
            return MetadataHelper.SetMetadataId(this.Controls, this.MetadataIds, componentName, id);
        }

        /// <summary>
        /// Reassign mnemonics from a previous set that matches the Metadata ids. New mnemonics are assigned
        /// when the id do not previously exist
        /// </summary>
        /// <param name="formMnemonics"></param>
        public void AutomaticallyAssignReusableMnemonics(AutomaticMnemonics formMnemonics)
        {
            AutomaticMnemonics mnemonics = new AutomaticMnemonics(this.MetadataIds);
            mnemonics.AutomaticallyAssignReusableMnemonics(formMnemonics.UnreusableMnemonics);
        }

        public void AutomaticallyAssignUniqueMnemonics(AutomaticMnemonics formMnemonics)
        {
            foreach (Metadata metadata in this.MetadataIds)
            {
                formMnemonics.AutomaticallyAssignUniqueMnemonics(metadata);
            }
        }

        /// <summary>
        /// Sets the list of items to be visible based on the saved settings from a previous session
        /// </summary>
        public virtual void LoadComponentSettings()
        {
            if (TDE.IsRunning)
            {
                this.Dock = DockStyle.None;
                this.Visible = this.ToolStripSettings.Visible;
            }
        }

        /// <summary>
        /// Saves the list of visible items and their order to your user settings file or other storage mechanism. 
        /// </summary>
        public void SaveComponentSettings()
        {
            if (TDE.IsRunning && !IsDisposed && this.Items != null)
            {
                if (this.ToolStripSettings.SortedVisibleItems == null)
                {
                    this.ToolStripSettings.SortedVisibleItems = new StringCollection();
                }
                this.ToolStripSettings.SortedVisibleItems.Clear();

                if (this.ToolStripSettings.CustomItems == null)
                {
                    this.ToolStripSettings.CustomItems = new CustomToolStripCommandCollection();
                }
                this.ToolStripSettings.CustomItems.Clear();

                int itemIndex = 0;
                CustomToolStripCommand command;

                foreach (ToolStripItem item in this.Items)
                {
                    if (item is CustomToolStripButton)
                    {
                        command = ((CustomToolStripButton)item).Command;
                        command.CommandIndex = this.Items.IndexOf(item);
                        this.ToolStripSettings.CustomItems.Add(command);
                    }
                    else
                    {
                        this.ToolStripSettings.SortedVisibleItems.Add(this.BuildItemName(item, ref itemIndex));
                    }
                }

                this.ToolStripSettings.Location = this.Location;
                this.ToolStripSettings.Visible = this.Visible;
                this.ToolStripSettings.Save();
            }
        }

        public void ResetComponentSettings()
        {
            this.ToolStripSettings.Reset();
        }

        /// <summary>
        /// Reloads the ToolStrip's specific settings, from the settings provider previously set
        /// </summary>
        public void ReloadComponentSettings()
        {
            this._toolStripSettings = null;
            this.LoadComponentSettings();
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SaveSettings
        {
            get { return true; }
            set { }
        }

        // Key used to store the settings for this ToolStrip.
        public string SettingsKey { get; set; }

        // Represents the ToolStripPanel that is using this instance, if any.  This assumes that each 
        // ToolStrip is only inside one ToolStripPanel, so this won't work when adding the same ToolStrip
        // to multiple panels
        internal BrariVanToolStripPanel ParentToolStripPanel { get; set; }

        #region Property List

        [DefaultValue(false)]
        [Browsable(true)]
        [DefaultSettingValue("False")]
        public bool IsGlobal
        {
            get { return _isGlobal; }
            set { _isGlobal = value; }
        }

        [Category("Metadata")]
        [Description("Metadata Id association for this ToolStrip. Will be used in the Customize ToolStrip form.")]
        [Browsable(true)]
        public int ToolStripMetadataId
        {
            get
            {
                return _toolStripMetadataId;
            }
            set
            {
                _toolStripMetadataId = value;
            }
        }

        #endregion

        protected override void OnItemAdded(ToolStripItemEventArgs e)
        {
            base.OnItemAdded(e);

            if (_initDone)
            {
                /// Add the control to the Metadata id collection             
                MetadataHelper.AddComponentToMetadataIds(e.Item, this.MetadataIds, null, null);
            }
        }

        protected override void OnItemRemoved(ToolStripItemEventArgs e)
        {
            base.OnItemRemoved(e);

            if (_initDone)
            {
                /// Remove the control from the Metadata id collection
                MetadataHelper.RemoveMetadataIdForComponent(e.Item, this.MetadataIds);
            }
        }

        /// <summary>
        /// Release the resources used by this control.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.SaveComponentSettings();

                this.ParentToolStripPanel = null;
                MetadataHelper.ReleaseMetadataIdsResources(_metadataIds);
                _metadataIds = null;
                _toolStripSettings = null;
            }

            base.Dispose(disposing);
        }

        #region Initialization Methods

        private void AddCustomItems(Dictionary<int, ToolStripItem> allItems)
        {
            if (this.ToolStripSettings.CustomItems == null)
            {
                this.ToolStripSettings.CustomItems = new CustomToolStripCommandCollection();
            }

            foreach (CustomToolStripCommand command in this.ToolStripSettings.CustomItems)
            {
                InsertIntoAvailableSpot(command.CommandIndex, new CustomToolStripButton(this, command), allItems);
            }
        }

        private void AddDesignerItems(Dictionary<int, ToolStripItem> allItems)
        {
            int index = 0;
            if (this.ToolStripSettings.SortedVisibleItems == null)
            {
                this.ToolStripSettings.SortedVisibleItems = new StringCollection();

                foreach (ToolStripItem item in this.Items)
                {
                    item.Tag = this;
                    index = InsertIntoAvailableSpot(index, item, allItems);
                }
            }
            else
            {
                Dictionary<string, ToolStripItem> designerItems = new Dictionary<string, ToolStripItem>();
                foreach (ToolStripItem item in Items)
                {
                    item.Tag = this;
                    designerItems.Add(BuildItemName(item, ref index), item);
                }

                index = 0;
                ToolStripItem toolStripItem;
                foreach (string itemName in this.ToolStripSettings.SortedVisibleItems)
                {
                    toolStripItem = null;
                    if (designerItems.ContainsKey(itemName))
                    {
                        toolStripItem = designerItems[itemName];
                    }
                    else if (!String.IsNullOrEmpty(itemName) && itemName.IndexOf(SeparatorLabel) == 0)
                    {
                        toolStripItem = new ToolStripSeparator();
                        toolStripItem.Name = itemName;
                    }
                    index = InsertIntoAvailableSpot(index, toolStripItem, allItems);
                }
            }
        }

        private void AddNewItems(Dictionary<int, ToolStripItem> allItems)
        {
            int index = 0;
            foreach (ToolStripItem toolStripItem in this.GetNewItems())
            {
                index = InsertIntoAvailableSpot(index, toolStripItem, allItems);
            }
        }

        /// <summary>
        /// Inserts the toolstrip item a few steps away from index for until an empty spot is found.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="toolStripItem"></param>
        /// <param name="allItems"></param>
        /// <returns></returns>
        private static int InsertIntoAvailableSpot(int index, ToolStripItem toolStripItem, Dictionary<int, ToolStripItem> allItems)
        {
            if (toolStripItem != null)
            {
                toolStripItem.Visible = true;
                while (allItems.ContainsKey(index))
                {
                    index++;
                }
                allItems[index] = toolStripItem;
            }
            return index;
        }

        /// <summary>
        /// Returns a collection of ToolStripItem that the last version being used is lower to. This method assumes that there 
        /// is a ToolStripSettings instance available when being called.
        /// </summary>
        /// <returns></returns>
        private ToolStripItem[] GetNewItems()
        {
            IComparable toolStripSettingsVersion = this.ToolStripSettings.Version;
            List<ToolStripItem> newItems = new List<ToolStripItem>();
            IComparable toolStripItemVersion;
            foreach (ToolStripItem item in this.Items)
            {
                if (item is IVersionable)
                {
                    toolStripItemVersion = ((IVersionable)item).Version;
                    if (toolStripItemVersion.CompareTo(toolStripSettingsVersion) > 0)
                    {
                        newItems.Add(item);
                    }
                }
            }

            return newItems.ToArray();
        }

        /// <summary>
        /// Returns the current highest version from all its ToolStripItems.
        /// </summary>
        /// <returns></returns>
        private int GetHighestToolStripItemVersion()
        {
            int highestVersion = 0;
            foreach (ToolStripItem item in this.Items)
            {
                if (item is IVersionable)
                {
                    highestVersion = Math.Max(highestVersion, (int)((IVersionable)item).Version);
                }
            }
            return highestVersion;
        }

        private string BuildItemName(ToolStripItem item, ref int index)
        {
            if (item is ToolStripSeparator)
            {
                return SeparatorLabel + index++;
            }
            else
            {
                return item.Name;
            }
        }
        #endregion

        #region ISupportInitialize

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
            // Setup design time list of items if running from within BrariVan
            if (TDE.IsRunning && !_initDone)
            {
                int highestVersion = this.GetHighestToolStripItemVersion();
                Dictionary<int, ToolStripItem> allItems = new Dictionary<int, ToolStripItem>();
                this.AddCustomItems(allItems);
                this.AddDesignerItems(allItems);
                this.AddNewItems(allItems);

                int itemsCount = this.Items.Count + 
                    this.ToolStripSettings.CustomItems.Count + 
                    this.ToolStripSettings.SortedVisibleItems.Count;
                
                this.Items.Clear();
                for (int i = 0; i < itemsCount; i++)
                {
                    if (allItems.ContainsKey(i))
                    {
                        this.Items.Add(allItems[i]);
                    }
                }

                this.ToolStripSettings.Version = highestVersion;
                if (this.ToolStripMetadataId != -1) 
                {
                    this.Text = Localization.GetDefaultLocalizer().GetLabelLocalized(this.ToolStripMetadataId);
                }
                _initDone = true;
            }
        }
        #endregion
    }
}
