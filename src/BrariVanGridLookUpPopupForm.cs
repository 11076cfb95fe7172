/*
 * Adds three link-style controls (clear, refresh and show all) next to the popup's close button,
 * plus grid keyboard shortcuts: Escape closes, F5 refreshes, Delete closes and clears, and Ctrl+A
 * shows all. ShowPopupForm attaches the grid view handlers and HidePopupForm detaches them, so the
 * shortcuts only work while the popup is shown. Refresh and show-all first reset the display
 * filter when needed, then reload data through the owner edit. Both end in RefreshView, which
 * resizes the popup, puts focus back on the row for the current value or on the auto-filter row,
 * and decides whether the show-all link is visible.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using BrariVan.Core.Localization;
using GridLookupEdit = DevExpress.XtraEditors.GridLookUpEdit;

namespace BrariVan.Application.Framework.WinForms
{
	[DesignerCategory("Code")]
	internal class BrariVanGridLookUpPopupForm : PopupGridLookUpEditForm
	{
		private const bool _showAllDefaultValue = false;
		private HyperLinkEdit _clearHyperLinkEdit;
		private HyperLinkEdit _showAllHyperLinkEdit;
		private HyperLinkEdit _refreshHyperLinkEdit;	

		public BrariVanGridLookUpEdit OwnerEdit
		{
			get
			{
				return base.OwnerEdit as BrariVanGridLookUpEdit;
			}
		}

		/// <summary>
		/// Each link is borderless, transparent, unfocusable and out of the tab order, so clicking
		/// it does not take focus away from the grid; the link texts come from the default
		/// localizer.
		/// </summary>
		public BrariVanGridLookUpPopupForm(BrariVanGridLookUpEdit ownerEdit)
			: base(ownerEdit)
		{
			ILocalizer localizer = Localization.GetDefaultLocalizer();
			_clearHyperLinkEdit = new HyperLinkEdit();
			_clearHyperLinkEdit.Properties.AllowFocused = false;
			_clearHyperLinkEdit.Properties.Appearance.BackColor = Color.Transparent;
			_clearHyperLinkEdit.Properties.BorderStyle = BorderStyles.NoBorder;
			_clearHyperLinkEdit.TabStop = false;
			_clearHyperLinkEdit.Text = localizer[6918];
			_clearHyperLinkEdit.MouseClick += _clearHyperLinkEdit_MouseClick;

			_refreshHyperLinkEdit = new HyperLinkEdit();
			_refreshHyperLinkEdit.Properties.AllowFocused = false;
			_refreshHyperLinkEdit.Properties.Appearance.BackColor = Color.Transparent;
			_refreshHyperLinkEdit.Properties.BorderStyle = BorderStyles.NoBorder;
			_refreshHyperLinkEdit.TabStop = false;
			_refreshHyperLinkEdit.Text = localizer[6917];
			_refreshHyperLinkEdit.MouseClick += _refreshHyperLinkEdit_MouseClick;

			_showAllHyperLinkEdit = new HyperLinkEdit();
			_showAllHyperLinkEdit.Properties.AllowFocused = false;
			_showAllHyperLinkEdit.Properties.Appearance.BackColor = Color.Transparent;
			_showAllHyperLinkEdit.Properties.BorderStyle = BorderStyles.NoBorder;
			_showAllHyperLinkEdit.TabStop = false;
			_showAllHyperLinkEdit.Text = localizer[6347];
			_showAllHyperLinkEdit.MouseClick += _showAllHyperLinkEdit_MouseClick;


			// Each width is the measured text width in the link's own font plus one pixel, and
			// UpdateControlPositions relies on these widths to chain the links side by side.
			using (Graphics graphics = this.CreateGraphics())
			{
				_clearHyperLinkEdit.Width = graphics.MeasureString(_clearHyperLinkEdit.Text, _clearHyperLinkEdit.Properties.Appearance.Font).ToSize().Width + 1;
				_refreshHyperLinkEdit.Width = graphics.MeasureString(_refreshHyperLinkEdit.Text, _refreshHyperLinkEdit.Properties.Appearance.Font).ToSize().Width + 1;
				_showAllHyperLinkEdit.Width = graphics.MeasureString(_showAllHyperLinkEdit.Text, _showAllHyperLinkEdit.Properties.Appearance.Font).ToSize().Width + 1;
			}
			// The show-all link starts hidden; only RefreshView makes it visible, once it finds a
			// filter that can be lifted.
			_showAllHyperLinkEdit.Visible = false;

			this.Controls.Add(_clearHyperLinkEdit);
			this.Controls.Add(_refreshHyperLinkEdit);
			this.Controls.Add(_showAllHyperLinkEdit);
		}

		void _clearHyperLinkEdit_MouseClick(object sender, MouseEventArgs e)
		{
			CloseAndClear();
		}

		void _showAllHyperLinkEdit_MouseClick(object sender, MouseEventArgs e)
		{
			ShowAll();
		}

		void _refreshHyperLinkEdit_MouseClick(object sender, MouseEventArgs e)
		{
			RefreshData();
		}

		/// <summary>
		/// Setting Handled on the recognised keys stops the grid from also acting on them; a plain
		/// A without Control is left unhandled so it reaches the grid as normal input.
		/// </summary>
		void View_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Escape:
					OnCloseButtonClick();
					e.Handled = true;
					break;

				case Keys.F5:
					RefreshData();
					e.Handled = true;
					break;

				case Keys.Delete:
					CloseAndClear();
					e.Handled = true;
					break;

				case Keys.A:
					if (e.Control)
					{
						ShowAll();
						e.Handled = true;
					}
					break;
			}
		}

		/// <summary>
		/// Moving between columns while the auto-filter row is focused stores that column's field
		/// name in the owner's user settings, and RefreshView uses it to focus the same column the
		/// next time the popup opens.
		/// </summary>
		void View_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
		{
			if (OwnerEdit.Properties.View.FocusedRowHandle == DevExpress.XtraGrid.GridControl.AutoFilterRowHandle)
			{
				OwnerEdit.Properties.UserSettings.AutoFilterRowFocusedColumnName = OwnerEdit.Properties.View.FocusedColumn.FieldName;
			}
		}

		/// <summary>
		/// Setting Allow to false suppresses every grid context menu in the popup.
		/// </summary>
		void View_ShowGridMenu(object sender, GridMenuEventArgs e)
		{
			e.Allow = false;
		}

		// Refresh the data source for the lookup edit.
		// Also refresh the grid and reset the filter if necessary.
		void RefreshData()
		{
			using (WaitCursor waitCursor = new WaitCursor())
            {
				// In order to refresh the datasource, we need to first reset the filter of the grid,
				// otherwise we will end up filtering on a filtered datasource, which will not return
				// any new rows.

                if (View.DataController.IsFiltered && string.IsNullOrEmpty(OwnerEdit.AutoSearchText))
				{
					// The filter is only reset when no auto-search text is active; if the user has
					// typed a search, the existing filter is kept.
					UpdateDisplayFilter();
				}

				OwnerEdit.RefreshData();

				RefreshView();

				// Focus goes back to the grid so keyboard navigation and the shortcuts keep
				// working after a link click.
				Grid.Focus();
            }
		}

		// 1) Close the popup edit, 
		// 2) Close the form,
		// 3) Clear the selection
		void CloseAndClear()
		{
			// The popup is closed first and the value is cleared afterwards; Clear on the owner
			// may still leave the value unchanged, depending on its own conditions.
			OnCloseButtonClick();
			OwnerEdit.Clear();
		}

		// Display the complete list of choices without filter.
		void ShowAll()
		{
			// Does nothing unless show-all is allowed and a filter is applied; otherwise it
			// switches to the all-items filter operator and reapplies the filter through
			// SetFilter(true).
			if (this.OwnerEdit.Properties.AllowShowAll && this.OwnerEdit.Properties.IsFilterApplied)
			{
				using (WaitCursor wc = new WaitCursor())
				{
					OwnerEdit.Properties.FilterOperator = OwnerEdit.Properties.AllFilterOperator;
					OwnerEdit.Properties.SetFilter(true);

					if (View.DataController.IsFiltered && string.IsNullOrEmpty(this.OwnerEdit.AutoSearchText))
					{
						UpdateDisplayFilter();
						// Unlike RefreshData, this path reloads the data source directly instead
						// of calling OwnerEdit.RefreshData, and only when the grid was filtered
						// without search text.
						OwnerEdit.Properties.DataSource.Reload();
					}

					RefreshView();
					Grid.Focus();
				}
			}
		}

		// Update the focused row index of the View.
		// If the index is invalid, we need to toggle the immediate update to reset the selection.
		internal void UpdateFocusedRowIndex(int index)
		{
			// A non-negative index is a visible row index and is converted through GetRowHandle; a
			// negative one first focuses row 0 and then the invalid handle, so the focus really
			// changes and ends with no row selected.
			if (index < 0)
			{
				this.View.FocusedRowHandle = 0;
				this.View.FocusedRowHandle = GridControl.InvalidRowHandle;
			}
			else
			{
				this.View.FocusedRowHandle = this.View.GetRowHandle(index);
			}
		}

		private void RefreshView()
		{
			this.View.RefreshData();
			// The popup is never narrower than the edit or than MinimumPopupWidth; for example, an
			// edit 150 wide with a minimum of 200 gives a width of 200.
			this.Width = Math.Max(this.OwnerEdit.Width, OwnerEdit.Properties.MinimumPopupWidth);
			// An empty value focuses row 0; otherwise focus goes to the row index that matches the
			// current key value.
			int focusedRowIndex = OwnerEdit.IsEmpty ? 0 : OwnerEdit.Properties.GetIndexByKeyValue(OwnerEdit.EditValue);
			UpdateFocusedRowIndex(focusedRowIndex);

			// With an auto-filter row and no value, focus moves to that row and its editor opens,
			// so typing filters immediately; the stored column is used, or the first column if the
			// name is empty or no longer exists.
			if (this.View.OptionsView.ShowAutoFilterRow && OwnerEdit.IsEmpty)
			{
				this.View.FocusedRowHandle = GridControl.AutoFilterRowHandle;
				string autoFilterRowFocusedColumnName = OwnerEdit.Properties.UserSettings.AutoFilterRowFocusedColumnName;
				if (string.IsNullOrEmpty(autoFilterRowFocusedColumnName) || this.View.Columns.ColumnByFieldName(autoFilterRowFocusedColumnName) == null)
				{
					this.View.FocusedColumn = this.View.Columns[0];
				}
				else
				{
					this.View.FocusedColumn = this.View.Columns[autoFilterRowFocusedColumnName];
				}
				this.View.ShowEditor();
			}

			_showAllHyperLinkEdit.Visible = this.OwnerEdit.Properties.AllowShowAll && this.OwnerEdit.Properties.IsFilterApplied;			
		}

		/// <summary>
		/// If the size grip is right of the close button, clear, refresh and show-all are chained
		/// rightward from it, 4 pixels apart. Otherwise they are chained leftward in the same
		/// order. For example, a close button at X 10 and 16 wide, with clear 30 wide, puts clear
		/// at 30 and refresh at 64.
		/// </summary>
		protected override void UpdateControlPositions()
		{
			base.UpdateControlPositions();
			Rectangle sizeGripRect = ViewInfo.SizeGripRect;
			if (sizeGripRect.X > this.CloseButton.Location.X)
			{
				this._clearHyperLinkEdit.Location = new Point(this.CloseButton.Location.X + this.CloseButton.Width + 4, this.CloseButton.Location.Y - 1);
				this._refreshHyperLinkEdit.Location = new Point(this._clearHyperLinkEdit.Location.X + this._clearHyperLinkEdit.Width + 4, this.CloseButton.Location.Y - 1);
				this._showAllHyperLinkEdit.Location = new Point(this._refreshHyperLinkEdit.Location.X + this._refreshHyperLinkEdit.Width + 4, this.CloseButton.Location.Y - 1);
			}
			else
			{
				this._clearHyperLinkEdit.Location = new Point(this.CloseButton.Location.X - this._clearHyperLinkEdit.Width - 4, this.CloseButton.Location.Y - 1);
				this._refreshHyperLinkEdit.Location = new Point(this._clearHyperLinkEdit.Location.X - this._refreshHyperLinkEdit.Width - 4, this.CloseButton.Location.Y - 1);
				this._showAllHyperLinkEdit.Location = new Point(this._refreshHyperLinkEdit.Location.X - this._showAllHyperLinkEdit.Width - 4, this.CloseButton.Location.Y - 1);
			}
		}

		/// <summary>
		/// The view handlers are attached in the finally block, so they are added even if showing
		/// the popup throws; DisplayText is copied from Text before the view is refreshed.
		/// </summary>
		public override void ShowPopupForm()
		{
            try
            {
				base.ShowPopupForm();
				OwnerEdit.DisplayText = OwnerEdit.Text;
				RefreshView();
			}
            finally
            {
				this.OwnerEdit.Properties.View.FocusedColumnChanged += View_FocusedColumnChanged;
				this.OwnerEdit.Properties.View.KeyDown += View_KeyDown;
				this.OwnerEdit.Properties.View.ShowGridMenu += View_ShowGridMenu;
            }
		}

		/// <summary>
		/// Hiding the popup empties DisplayText, drops column filters when the auto-filter row is
		/// shown, and resets the auto-search text. The handlers are removed in finally to match
		/// ShowPopupForm, so repeated show and hide cycles do not stack duplicate handlers.
		/// </summary>
		public override void HidePopupForm()
		{
            try
            {
				base.HidePopupForm();
				OwnerEdit.DisplayText = string.Empty;
				if (this.View.OptionsView.ShowAutoFilterRow)
				{
					View.ClearColumnsFilter();
				}

				// Setting the AutoSearchText to empty will remove any filter that we applied on
				// the unbounded definition datasource. This solution will not work for querydefinition
				// where we have access to the QueryDefinition object's local states.
				OwnerEdit.AutoSearchText = string.Empty;
            }
            finally
            {
				this.OwnerEdit.Properties.View.FocusedColumnChanged -= View_FocusedColumnChanged;
				this.OwnerEdit.Properties.View.KeyDown -= View_KeyDown;
				this.OwnerEdit.Properties.View.ShowGridMenu -= View_ShowGridMenu;
            }			
		}
	}
}
