/*
 * Builds the main toolbar strip. Two text buttons and two drop-down entries each pass their own
 * caption to the explorer as a command name; a separator and a spelling button with an empty click
 * handler follow. Once every item is added, EndInit runs and the strip loads its saved
 * arrangement. ApplyMetadata takes item-and-licence pairs from GetLicensableToolbarItems and
 * removes each item whose licence item is not licensed; the spelling button is the field that
 * carries the LicensableToolbarItem attribute.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Application.TechnicianClient.AddIn.Administration;
using BrariVan.Core.Licensing;

namespace BrariVan.Example.Toolbars
{
    /// <summary>
    /// The main window's toolbar: buttons that run the jobs' commands, a drop-down of the work order lists, and a spelling button that shows only
    /// when spell checking is licensed. Its arrangement is kept under the settings key "MainToolbar".
    /// </summary>
    public class MainToolbarPanel : BrariVanToolStripPanel
    {
        private readonly BrariVanToolStrip _toolStrip = new BrariVanToolStrip();
        private readonly BrariVanToolStripButton _scheduleButton = new BrariVanToolStripButton();
        private readonly BrariVanToolStripButton _workOrderButton = new BrariVanToolStripButton();
        private readonly BrariVanToolStripDropDownButton _openButton = new BrariVanToolStripDropDownButton();
        private readonly ToolStripSeparator _separator = new ToolStripSeparator();
        /// <summary>
        /// The attribute names spell checking as this button's licence item.
        /// </summary>
        [LicensableToolbarItem(LicenseItemNameKey.SpellChecking)]
        private readonly BrariVanToolStripButton _spellingButton = new BrariVanToolStripButton();

        public MainToolbarPanel(BrariVanApplicationExplorer explorer)
        {
            // The caption doubles as the command name the explorer runs, so a caption and its
            // command name must change together.
            Add(_scheduleButton, "scheduleButton", "Edit schedule", (s, e) => explorer.ExecuteCommand("Edit schedule"));
            Add(_workOrderButton, "workOrderButton", "New work order", (s, e) => explorer.ExecuteCommand("New work order"));
            _openButton.Name = "openButton";
            // The chained assignment gives the drop-down the same text and tooltip.
            _openButton.Text = _openButton.ToolTipText = "Open";
            _openButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            _openButton.DropDownItems.Add("Work orders", null, (s, e) => explorer.ExecuteCommand("Work orders"));
            _openButton.DropDownItems.Add("Browse work orders", null, (s, e) => explorer.ExecuteCommand("Browse work orders"));
            _toolStrip.Items.Add(_openButton);
            _separator.Name = "separator";
            _toolStrip.Items.Add(_separator);
            // The click does nothing here; the button's presence is settled by ApplyMetadata's
            // licence check.
            Add(_spellingButton, "spellingButton", "Spelling", (s, e) => { });
            _toolStrip.Name = "mainToolStrip";
            // Loading comes last, after every item is added and EndInit has run, so the saved
            // arrangement under this key is applied to the finished strip.
            _toolStrip.SettingsKey = "MainToolbar";
            _toolStrip.ToolStripMetadataId = 90281;
            _toolStrip.EndInit();
            _toolStrip.LoadComponentSettings();
        }

        public override BrariVanToolStrip ToolStrip
        {
            get { return _toolStrip; }
        }

        /// <summary>Takes off the items the licence does not allow.</summary>
        protected internal override void ApplyMetadata()
        {
            // Items are removed from the strip rather than from the enumerated pairs, so the
            // loop's own sequence does not change while it runs.
            foreach (KeyValuePair<ToolStripItem, LicenseItemName> item in GetLicensableToolbarItems())
            {
                if (!TDE.Licensing.IsItemLicensed(item.Value))
                {
                    _toolStrip.Items.Remove(item.Key);
                }
            }
        }

        /// <summary>
        /// Gives a button its name, a caption that also serves as its tooltip, text-only display
        /// and its click handler, then appends it. The order of the calls sets the toolbar's order.
        /// </summary>
        private void Add(BrariVanToolStripButton button, string name, string text, EventHandler click)
        {
            button.Name = name;
            button.Text = text;
            button.ToolTipText = text;
            button.DisplayStyle = ToolStripItemDisplayStyle.Text;
            button.Click += click;
            _toolStrip.Items.Add(button);
        }
    }
}
