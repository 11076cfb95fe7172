/*
 * A lookup-edit popup that adds a "show all" check box when the owning editor's properties carry a
 * filter manager. Filtering is requested each time the popup becomes visible and removed when it
 * hides. The check box mirrors whether a filter is actually applied: checked means the full list
 * is shown. Toggling the box, or pressing Space, switches between the filtered and full lists.
 * Every filter change goes through FilterList, which re-sorts only when the applied state flips
 * and keeps the selected row in view. Header clicks and header painting are adjusted so the sort
 * column cannot be re-sorted and shows no sort arrow.
 */
using System;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.ComponentModel;
using BrariVan.Core.Localization;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Menu;

namespace BrariVan.Application.Framework.WinForms
{
    [DesignerCategory("Code")]
    internal class BrariVanLookUpPopupForm : PopupLookUpEditForm
    {
        #region Constants

        private const bool _showAllDefaultValue = false;

        #endregion

        #region Instance Fields

        /// <summary>
        /// Created only when filtering is enabled at construction. Every path that reaches it is
        /// guarded by IsFilteringEnabled.
        /// </summary>
        private CheckEdit _showAllCheckEdit;

        #endregion

        #region Instance Properties

        private bool IsFilteringEnabled
        {
            get
            {
                return OwnerEdit.Properties.FilterManager != null;
            }
        }

        public BrariVanLookUpEdit OwnerEdit
        {
            get
            {
                return base.OwnerEdit as BrariVanLookUpEdit;
            }
        }

        #endregion

        #region Constructors

        public BrariVanLookUpPopupForm(BrariVanLookUpEdit ownerEdit)
            : base(ownerEdit)
        {
            if (IsFilteringEnabled)
            {
                _showAllCheckEdit = new CheckEdit();
                // The caption comes from the default localizer by numeric key.
                _showAllCheckEdit.Text = Localization.GetDefaultLocalizer()[6347];
                // With AllowFocused off, the check box does not take focus, so keys such as Space
                // keep reaching the popup's own key handling.
                _showAllCheckEdit.Properties.AllowFocused = false;
                _showAllCheckEdit.EditValueChanged += new EventHandler(_showAllCheckEdit_EditValueChanged);
                Controls.Add(_showAllCheckEdit);
                // Applies the filter once at construction with allowEmptyFilteredList false. The
                // check box ends up checked when the manager reports that no filter is applied.
                SetFilterMode(true, false);
            }
        }

        #endregion

        #region Instance Methods

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (IsFilteringEnabled)
            {
                // Showing the popup requests the filter without allowing an empty result. Hiding
                // it removes the filter, so the owner editor holds its full list while the popup
                // is closed.
                if (Visible)
                {
                    SetFilterMode(true, false);
                }
                else
                {
                    SetFilterMode(false, true);
                }
            }
        }

        /// <summary>
        /// Checked is set to the inverse of the resulting FilterApplied. When that changes the
        /// value, EditValueChanged runs FilterList(!Checked, true) once more. For example, if the
        /// filter applied, Checked becomes false and the handler re-applies the filter with
        /// allowEmptyFilteredList true.
        /// </summary>
        private void SetFilterMode(bool filterOn, bool allowEmptyFilteredList)
        {
            _showAllCheckEdit.Checked = !FilterList(filterOn, allowEmptyFilteredList);
        }

        private bool FilterList(bool filterOn, bool allowEmptyFilteredList)
        {
            BrariVanLookUpFilterManager filterManager = OwnerEdit.Properties.FilterManager;
            if (filterManager != null)
            {
                // The old state is recorded so the list is re-sorted only when the filter actually
                // switched on or off.
                bool oldValue = filterManager.FilterApplied;
                // BeginUpdate and EndUpdate batch the filter, sort and scroll into one refresh.
                // The finally block keeps them balanced if the manager throws.
                BeginUpdate();
                try
                {
                    if (filterOn)
                    {
                        filterManager.ApplyFilter(OwnerEdit, allowEmptyFilteredList);
                    }
                    else
                    {
                        filterManager.RemoveFilter(OwnerEdit);
                    }
                    if (filterManager.FilterApplied != oldValue)
                    {
                        // Re-applies the sort column because the set of items changed.
                        OwnerEdit.Properties.Sort(ViewInfo.SortHeaderIndex);
                    }
                    // Keeps the currently selected row scrolled into view in the changed list.
                    MakeItemVisible(SelectedIndex);
                }
                finally
                {
                    EndUpdate();
                }

                // The result is the manager's state after the call, which can differ from
                // filterOn.
                return filterManager.FilterApplied;

            }
            // Without a manager, no filter can be applied.
            return false;
        }

        protected override void UpdateControlPositions()
        {
            base.UpdateControlPositions();
            if (IsFilteringEnabled)
            {
                // The check box sits 5 pixels to the right of the close button when the size grip
                // lies further right. Otherwise it sits 5 pixels to the left of the button. In
                // both cases it is aligned with the button's top.
                Rectangle sizeGripBounds = ViewInfo.SizeGripRect;
                if (sizeGripBounds.X > CloseButton.Location.X)
                {
                    _showAllCheckEdit.Location = new Point(CloseButton.Location.X + CloseButton.Width + 5,
                                                            CloseButton.Location.Y);
                }
                else
                {
                    _showAllCheckEdit.Location = new Point(CloseButton.Location.X - _showAllCheckEdit.Width - 5,
                                                           CloseButton.Location.Y);
                }
            }
        }

        public override void ProcessKeyDown(KeyEventArgs e)
        {
            if (!e.Handled)
            {
                switch (e.KeyCode)
                {
                    case Keys.Space:
                        // Checked means the list is currently unfiltered, so passing it as
                        // filterOn turns the filter on when everything is shown and off when the
                        // list is filtered. Marking the key handled stops the base class from
                        // acting on it.
                        if (IsFilteringEnabled)
                        {
                            SetFilterMode(_showAllCheckEdit.Checked, true);
                            e.Handled = true;
                        }
                        break;
                }
            }
            base.ProcessKeyDown(e);
        }

        private void _showAllCheckEdit_EditValueChanged(object sender, EventArgs e)
        {
            FilterList(!_showAllCheckEdit.Checked, true);
        }

        protected override void OnClickHeader(MouseEventArgs e, int headerIndex)
        {
            // Clicks on the sort column's header are ignored, so its order can't be changed. Any
            // other header becomes the auto-search column before the default handling runs.
            if (headerIndex == ViewInfo.SortHeaderIndex)
            {
                return;
            }

            ViewInfo.AutoSearchHeaderIndex = headerIndex;
            base.OnClickHeader(e, headerIndex);
        }

        protected override void UpdateViewInfo(Graphics g)
        {
            base.UpdateViewInfo(g);
            // A SortHeaderIndex of -1 means there is no sort column, so there is no arrow to
            // remove.
            if (ViewInfo.SortHeaderIndex != -1)
            {
                DrawElementInfoCollection headerDrawElements = ((HeaderObjectInfoArgs)ViewInfo.Headers[ViewInfo.SortHeaderIndex]).InnerElements;
                // Walks the elements from the end and removes only the first sort-arrow element
                // found. This hides the arrow on the sort column's header while keeping its other
                // drawn parts.
                for (int headerDrawElementsIndex = headerDrawElements.Count - 1; headerDrawElementsIndex >= 0; headerDrawElementsIndex--)
                {
                    if (headerDrawElements[headerDrawElementsIndex].ElementPainter is SortedShapeObjectPainter)
                    {
                        headerDrawElements.RemoveAt(headerDrawElementsIndex);
                        break;
                    }
                }
            }
        }

        #endregion
    }
}
