/*
 * Shows a read-only summary of how one action turned out for each of several items: a caption line
 * with the localized action text above a grid of the supplied outcome rows. The argument
 * constructor chains to the parameterless one so the designer controls exist before it configures
 * them. It hides the cancel and help buttons, points the grid at the given table and view key, and
 * loads the rows with the current credentials. While cells are painted, the raw Reason and Outcome
 * enum values are swapped for localized labels, so the rows keep enum values while the user sees
 * text.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using System.Collections.Generic;

namespace BrariVan.Application.Framework.WinForms
{
	public class ActionOutcomeDialog : BrariVanDialog
	{
        /// <summary>
        /// Label ids for Localizer; each call below also passes an English text alongside the id.
        /// </summary>
        private const int ActionLabelMetaDataId = 4709;
	    private const int succeededId = 4712;
		private const int failedId = 4713;
		private const int lockedId = 4714;
		private const int insufficientRightsId = 4715;
		private const int errorId = 4716;
		private const int unknownId = 4717;
		private const int associationLockedId = 4790;
        private const int warningId = 7123;

		public ActionOutcomeDialog()
		{
			InitializeComponent();
		}

        /// <summary>
        /// The localized format is filled with the action text, so "Action: {0}" with "Delete"
        /// gives "Action: Delete" as long as the localized format keeps the {0} placeholder.
        /// </summary>
        public ActionOutcomeDialog(string actionDescription, IList outcomes, string viewKey, string viewTable) : this()
        {
            var format = Localizer.GetLabelLocalized(ActionLabelMetaDataId, "Action: {0}");
            actionDescriptionLabel.Text = string.Format(format, actionDescription);
            outcomeDialogButtonBar.CancelButton.Visible = false;
            outcomeDialogButtonBar.HelpButton.Visible = false;
            // The view definition is filled in before InitializeGrid so these values are already
            // in place when the grid loads the rows.
            outcomeGrid.ActiveViewDefinition.TableName = viewTable;
            outcomeGrid.ActiveViewDefinition.MetaDataKey = "OutcomeSummary";
            outcomeGrid.ViewKey = viewKey;
            outcomeGrid.InitializeGrid(TDE.Credentials, outcomes);
            // With sorting off, the rows stay in the order of the outcomes list.
            this.outcomeGrid.ActiveView.OptionsCustomization.AllowSort = false;
            // Subscribed on the view as it exists after InitializeGrid, so the handler applies to
            // the view that shows the rows.
            outcomeGrid.ActiveView.CustomDrawCell += ActiveView_CustomDrawCell;
        }

        /// <summary>
        /// Only DisplayText changes; the cell value is left alone. Columns are matched by field
        /// name, which must equal the row property names. Any other column, and any enum value
        /// without a branch, keeps its default text.
        /// </summary>
        private void ActiveView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName.Equals("Reason"))
            {
                // The cast expects a boxed Reason; a cell value of another type raises
                // InvalidCastException. Reason.None shows as an empty cell.
                var reason = (Reason) e.CellValue;
                if (reason == Reason.None)
                {
                    e.DisplayText = "";
                    return;
                }
                if (reason == Reason.Error)
                {
                    e.DisplayText = Localizer.GetLabelLocalized(errorId, "Error");
                    return;
                }
                if (reason == Reason.LockedByAnother)
                {
                    e.DisplayText = Localizer.GetLabelLocalized(lockedId, "Locked");
                    return;
                }
                if (reason == Reason.InsufficientRights)
                {
                    e.DisplayText = Localizer.GetLabelLocalized(insufficientRightsId, "Insufficient Rights");
                    return;
                }
                if (reason == Reason.Unknown)
                {
                    e.DisplayText = Localizer.GetLabelLocalized(unknownId, "Unknown");
                    return;
                }
                if (reason == Reason.AssociatedEntityLockedByAnother)
                {
                    e.DisplayText = Localizer.GetLabelLocalized(associationLockedId, "Associated Entity Locked"); ;
                    return;
                }
                if (reason == Reason.Warning)
                {
                    e.DisplayText = Localizer.GetLabelLocalized(warningId, "Warning");
                    return;
                }
            }
            else if (e.Column.FieldName.Equals("Outcome"))
            {
                // Outcome values other than Succeeded and Failed keep their default text.
                var outcome = (Outcome) e.CellValue;
                if (outcome == Outcome.Succeeded)
                {
                    e.DisplayText = Localizer.GetLabelLocalized(succeededId, "Succeeded");
                }
                else if (outcome == Outcome.Failed)
                {
                    e.DisplayText = Localizer.GetLabelLocalized(failedId, "Failed");
                }
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
		{
			// When disposing is false, the call comes from finalization, so managed components are
			// not touched.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out a two-row table, with the label taking 12.5% of the height and the grid 87.5%,
		/// and a button bar docked below it. The metadata containers link each control to its ids.
		/// The grid's saved settings are loaded just before layout resumes.
		/// </summary>
		private void InitializeComponent()
		{
            BrariVan.Framework.ErrorHandling.MetadataContainer metadataContainer5 = new BrariVan.Framework.ErrorHandling.MetadataContainer();
            BrariVan.Framework.ErrorHandling.MetadataLinkableContainer metadataLinkableContainer1 = new BrariVan.Framework.ErrorHandling.MetadataLinkableContainer();
            BrariVan.Framework.ErrorHandling.MetadataLeaf metadataLeaf1 = new BrariVan.Framework.ErrorHandling.MetadataLeaf();
            BrariVan.Framework.ErrorHandling.MetadataLeaf metadataLeaf2 = new BrariVan.Framework.ErrorHandling.MetadataLeaf();
            BrariVan.Framework.ErrorHandling.MetadataLeaf metadataLeaf3 = new BrariVan.Framework.ErrorHandling.MetadataLeaf();
            BrariVan.Framework.ErrorHandling.MetadataContainer metadataContainer6 = new BrariVan.Framework.ErrorHandling.MetadataContainer();
            BrariVan.Framework.ErrorHandling.MetadataLeaf metadataLeaf4 = new BrariVan.Framework.ErrorHandling.MetadataLeaf();
            BrariVan.Framework.ErrorHandling.MetadataContainer metadataContainer7 = new BrariVan.Framework.ErrorHandling.MetadataContainer();
            this.outcomeGrid = new BrariVan.Application.Framework.WinForms.BrariVanGrid();
            this.actionDescriptionLabel = new BrariVan.Application.Framework.WinForms.BrariVanLabel();
            this.outcomeDialogButtonBar = new BrariVan.Application.Framework.WinForms.DialogButtonBar();
            this.outcomeDialogLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.outcomeDialogLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // outcomeGrid
            // 
            this.outcomeGrid.AcceptsReturns = false;
            this.outcomeGrid.AllowColumnMenu = false;
            this.outcomeGrid.AllowCustomizing = false;
            this.outcomeGrid.AllowFiltering = false;
            this.outcomeGrid.AllowPreviewing = false;
            this.outcomeGrid.AllowViewManagement = false;
            this.outcomeGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outcomeGrid.Location = new System.Drawing.Point(3, 44);
            metadataLinkableContainer1.ComponentName = null;
            metadataLinkableContainer1.Id = -1;
            metadataContainer5.ComponentName = "internalMenuStrip";
            metadataContainer5.MetadataIds.Add(metadataLinkableContainer1);
            this.outcomeGrid.MetadataIds.Add(metadataContainer5);
            this.outcomeGrid.MultiSelect = false;
            this.outcomeGrid.Name = "outcomeGrid";
            this.outcomeGrid.Renderer.Source = null;
            this.outcomeGrid.SaveSettings = true;
            this.outcomeGrid.ShowAutoFilterRow = false;
            this.outcomeGrid.ShowGroupPanel = false;
            this.outcomeGrid.ShowIndicator = false;
            this.outcomeGrid.Size = new System.Drawing.Size(575, 283);
            this.outcomeGrid.StoreFilter = false;
            this.outcomeGrid.StoreGrouping = false;
            this.outcomeGrid.StoreSorting = false;
            this.outcomeGrid.TabIndex = 0;
            this.outcomeGrid.UtcEnabled = false;
            this.outcomeGrid.ConsolidateMetadataIds();
            // 
            // actionDescriptionLabel
            // 
            this.actionDescriptionLabel.AutoSize = true;
            this.actionDescriptionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.actionDescriptionLabel.Location = new System.Drawing.Point(3, 0);
            this.actionDescriptionLabel.Name = "actionDescriptionLabel";
            this.actionDescriptionLabel.Size = new System.Drawing.Size(575, 41);
            this.actionDescriptionLabel.TabIndex = 1;
            this.actionDescriptionLabel.Text = "Action Summary";
            this.actionDescriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // outcomeDialogButtonBar
            // 
            this.outcomeDialogButtonBar.AcceptResult = System.Windows.Forms.DialogResult.OK;
            this.outcomeDialogButtonBar.AutoSize = true;
            this.outcomeDialogButtonBar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.outcomeDialogButtonBar.CancelResult = System.Windows.Forms.DialogResult.Cancel;
            this.outcomeDialogButtonBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.outcomeDialogButtonBar.FormDefaultButtons = true;
            this.outcomeDialogButtonBar.Location = new System.Drawing.Point(10, 340);
            this.outcomeDialogButtonBar.Margin = new System.Windows.Forms.Padding(0);
            metadataLeaf1.ComponentName = "helpButton";
            metadataLeaf1.Id = 4710;
            metadataLeaf2.ComponentName = "cancelButton";
            metadataLeaf2.Id = -1;
            metadataLeaf3.ComponentName = "acceptButton";
            metadataLeaf3.Id = 4711;
            this.outcomeDialogButtonBar.MetadataIds.Add(metadataLeaf1);
            this.outcomeDialogButtonBar.MetadataIds.Add(metadataLeaf2);
            this.outcomeDialogButtonBar.MetadataIds.Add(metadataLeaf3);
            this.outcomeDialogButtonBar.MinimumSize = new System.Drawing.Size(300, 23);
            this.outcomeDialogButtonBar.Name = "outcomeDialogButtonBar";
            this.outcomeDialogButtonBar.Padding = new System.Windows.Forms.Padding(0, 20, 5, 0);
            this.outcomeDialogButtonBar.Size = new System.Drawing.Size(581, 43);
            this.outcomeDialogButtonBar.TabIndex = 1;
            this.outcomeDialogButtonBar.ConsolidateMetadataIds();
            // 
            // outcomeDialogLayoutPanel
            // 
            this.outcomeDialogLayoutPanel.ColumnCount = 1;
            this.outcomeDialogLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.outcomeDialogLayoutPanel.Controls.Add(this.outcomeGrid, 0, 1);
            this.outcomeDialogLayoutPanel.Controls.Add(this.actionDescriptionLabel, 0, 0);
            this.outcomeDialogLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outcomeDialogLayoutPanel.Location = new System.Drawing.Point(10, 10);
            this.outcomeDialogLayoutPanel.Name = "outcomeDialogLayoutPanel";
            this.outcomeDialogLayoutPanel.RowCount = 2;
            this.outcomeDialogLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.outcomeDialogLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 87.5F));
            this.outcomeDialogLayoutPanel.Size = new System.Drawing.Size(581, 330);
            this.outcomeDialogLayoutPanel.TabIndex = 2;
            // 
            // ActionOutcomeDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(601, 393);
            this.Controls.Add(this.outcomeDialogLayoutPanel);
            this.Controls.Add(this.outcomeDialogButtonBar);
            this.FormMetadataId = 4708;
            metadataContainer6.ComponentName = "BrariVanGrid";
            metadataContainer6.MetadataIds.Add(metadataContainer5);
            metadataContainer6.ThisComponent = this.outcomeGrid;
            metadataLeaf4.ComponentName = "actionDescriptionLabel";
            metadataLeaf4.Id = -1;
            metadataLeaf4.ThisComponent = this.actionDescriptionLabel;
            metadataContainer7.ComponentName = "DialogButtonBar";
            metadataContainer7.MetadataIds.Add(metadataLeaf1);
            metadataContainer7.MetadataIds.Add(metadataLeaf2);
            metadataContainer7.MetadataIds.Add(metadataLeaf3);
            metadataContainer7.ThisComponent = this.outcomeDialogButtonBar;
            this.MetadataIds.Add(metadataContainer6);
            this.MetadataIds.Add(metadataLeaf4);
            this.MetadataIds.Add(metadataContainer7);
            this.MinimumSize = new System.Drawing.Size(400, 250);
            this.Name = "ActionOutcomeDialog";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Text = "MultiEntityActionStatusDialog";
            ((System.Configuration.IPersistComponentSettings)(this.outcomeGrid)).LoadComponentSettings();
            this.outcomeDialogLayoutPanel.ResumeLayout(false);
            this.outcomeDialogLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		private BrariVanGrid outcomeGrid;
		private System.ComponentModel.IContainer components;
		private BrariVanLabel actionDescriptionLabel;
		private DialogButtonBar outcomeDialogButtonBar;
		private TableLayoutPanel outcomeDialogLayoutPanel;
	}
}
