/*
 * Hosts a one-row search tool strip made of a text box and a split button. The button's drop-down
 * lists the entity search items the user may view, gathered from every application module.
 * Choosing a drop-down entry stores it as the selected item and searches at once; pressing Return
 * in the text box or clicking the button face searches again with the stored item. Each search
 * opens a new ModuleSearchDialog seeded with the selected item and the typed text. The settings
 * key given to the constructor replaces the designer's key on the inner strip.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using BrariVan.Core.Localization;

namespace BrariVan.Application.Framework.WinForms
{
    public partial class BrariVanSearchToolStripPanel : BrariVanToolStripPanel 
    {
        private Framework.AOM.EntitySearchItemCollection _entitySearchItems;
        private Framework.AOM.EntitySearchItem _selectedEntitySearchItem;
        private string _settingsKey;

        private ILocalizer _localizer = null;
        /// <summary>
        /// Created on first use from Localization.GetDefaultLocalizer and reused afterwards.
        /// </summary>
        private ILocalizer Localizer
        {
            get
            {
                if (_localizer == null)
                {
                    _localizer = Localization.GetDefaultLocalizer();
                }

                return _localizer;
            }
        }


        public override BrariVanToolStrip ToolStrip
        {
            get { return searchToolStrip; }
        }

        protected internal override bool CanCustomize()
        {
            return false;
        }

        /// <summary>
        /// InitializeComponent calls this, so the key set here overwrites the fixed designer key
        /// before the strip's LoadComponentSettings runs at the end of InitializeComponent.
        /// </summary>
        public override void ConsolidateMetadataIds()
        {
            base.ConsolidateMetadataIds();
            searchToolStrip.SettingsKey = _settingsKey;
        }

        public BrariVanSearchToolStripPanel(string settingsKey):base()
        {            
            // Must precede InitializeComponent, because the ConsolidateMetadataIds override that
            // InitializeComponent triggers reads _settingsKey.
            _settingsKey = settingsKey;
            InitializeComponent();
            // Runs after InitializeComponent because it fills the split button that
            // InitializeComponent creates.
            BuildMenuItems();
            this.Disposed += new EventHandler(this.BrariVanSearchToolStripPanel_Disposed);
        }

        public Framework.AOM.EntitySearchItem SelectedEntitySearchItem
        {
            get { return _selectedEntitySearchItem; }
            // Authorization and the caption change happen only when TDE.IsRunning; otherwise any
            // value, null included, is stored as given.
            set 
            { 
                _selectedEntitySearchItem = value;
                if ((_selectedEntitySearchItem != null) && BrariVan.Application.Framework.AOM.TDE.IsRunning)
                {
                    if (value.ViewSecurableOperation != null && !BrariVan.Application.Framework.AOM.TDE.Security.IsAuthorizedForExecution(value.ViewSecurableOperation))
                    {
                        // Leaving null here makes DoSearch do nothing until an allowed item is
                        // chosen.
                        _selectedEntitySearchItem = null;
                    }
                    else
                    {
                        // The caption is the localized label 586, a space, then the item's display
                        // name.
                        searchToolStripSplitButton.Text = Localizer.GetLabelLocalized(586) + " " + _selectedEntitySearchItem.DisplayName;
                    }
                }
            }
        }

        /// <summary>
        /// An item is listed only if IsVisible and it either has no ViewSecurableOperation or the
        /// user is authorized for it. The same items go into _entitySearchItems so that a clicked
        /// entry can later be found again from its text.
        /// </summary>
        private void BuildMenuItems()
        {
            searchToolStripSplitButton.DropDownItems.Clear();

            _entitySearchItems = new BrariVan.Application.Framework.AOM.EntitySearchItemCollection();
            foreach (BrariVan.Application.Framework.AOM.ApplicationModule module in BrariVan.Application.Framework.AOM.TDE.Modules.Values)
            {                
                foreach (BrariVan.Application.Framework.AOM.EntitySearchItem item in module.EntitySearchItems)
                {
                    if (item.IsVisible)
                    {
                        if (item.ViewSecurableOperation == null || BrariVan.Application.Framework.AOM.TDE.Security.IsAuthorizedForExecution(item.ViewSecurableOperation))
                        {
                            _entitySearchItems.Add(item);
                            searchToolStripSplitButton.DropDownItems.Add(item.DisplayName, item.Image, new EventHandler(searchToopStripMenuItem_Click));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Nothing happens while no item is selected. Otherwise each call opens a separate modeless
        /// dialog and runs its search immediately, so repeated Return presses open several dialogs.
        /// </summary>
        private void DoSearch()
        {
            if ((_selectedEntitySearchItem != null))
            {
                ModuleSearchDialog search = new ModuleSearchDialog();
                search.EntitySearchItem = SelectedEntitySearchItem;
                search.SearchText = searchToolStripTextBox.Text;
                search.Show();
                search.Search();
            }
        }

        private void searchToopStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            if (menuItem != null)
            {
                if (BrariVan.Application.Framework.AOM.TDE.IsRunning)
                {
                    searchToolStripSplitButton.Text =
                        Localizer.GetLabelLocalized(586) + " " +
                        menuItem.Text;
                }

                // The entry is matched back to its item by display name and passed through the
                // property setter, so the authorization check applies before searching.
                SelectedEntitySearchItem = _entitySearchItems.GetSearchItemByDisplayName(menuItem.Text);
                DoSearch();
            }
        }

        private void searchToolStripTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                DoSearch();
            }
        }

        private void searchToolStripSplitButton_ButtonClick(object sender, EventArgs e)
        {
            DoSearch();
        }

        public new void Dispose()
        {
            base.Dispose();
        }

        /// <summary>
        /// Detaches the handlers wired in the constructor and the designer, then empties and drops
        /// the item list.
        /// </summary>
        private void BrariVanSearchToolStripPanel_Disposed(object sender, EventArgs e)
        {
            this.Disposed -= new EventHandler(this.BrariVanSearchToolStripPanel_Disposed);
            CleanupPanelResources();
            this.searchToolStripTextBox.KeyUp -= new KeyEventHandler(this.searchToolStripTextBox_KeyUp);
            this.searchToolStripSplitButton.ButtonClick -= new EventHandler(this.searchToolStripSplitButton_ButtonClick);

            if (_entitySearchItems != null)
            {
                _entitySearchItems.Clear();
                _entitySearchItems = null;
            }
        }
    }
}
