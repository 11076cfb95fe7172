/*
 * Repository settings for a server-mode grid lookup editor whose rows come from a BrariVan server
 * collection source. The constructor fixes the popup grid's look and behaviour and hooks its
 * in-place editor events so typing in the filter row is buffered. The static constructor registers
 * the editor with DevExpress. The collection source is handed to the base only lazily, by
 * CheckDataSource, which runs before the popup opens, before a non-null value is set and before
 * display text is requested through GetDisplayTextByRowIndex. Each popup opening then runs
 * SetFilter, which narrows the source with FilterOperator and can widen it to AllFilterOperator
 * when the narrowed list is empty. Assign copies the settings between items, and Dispose saves any
 * user settings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Controls;
using BrariVan.Core.BOM;
using BrariVan.Core.Localization;
using DevExpress.XtraEditors;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using BrariVan.Application.Framework.WinForms.XPO;
using BrariVan.Application.Framework.AOM;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System.Security;
using BrariVan.Core.Security;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Inherits from a standard Repository Item control.  Its corresponding edit control is BrariVanGridLookUpEdit.
    /// </summary>
    [UserRepositoryItem("Register"), DesignerCategory("Code")]
    public class RepositoryItemBrariVanGridLookUpEdit : RepositoryItemGridLookUpEdit
    {
        #region Instance Fields

        /// <summary>
        /// The collection source exposed through the DataSource property. It shadows the base
        /// DataSource, which stays null until CheckDataSource copies this value into it.
        /// </summary>
        private BrariVanXPServerCollectionSourceBase _serverCollectionSource;
        /// <summary>
        /// The criteria set as the source's FixedFilterCriteria while filtering is on. SetFilter
        /// may replace it with AllFilterOperator.
        /// </summary>
        private CriteriaOperator _filterOperator;
        private bool _allowEmptyResultSet;

        /// <summary>
        /// Created lazily by UserSettings and saved during Dispose.
        /// </summary>
        private BrariVanGridLookUpEditSettings _userSettings;

        /// <summary>
        /// Holds EditValueChangedFiringDelay as it was when a filter-row editor was shown, for
        /// OnHiddenEditor to write back.
        /// </summary>
        private int _globalEditValueChangedFiringDelay;

        #endregion

        #region Constructors

        static RepositoryItemBrariVanGridLookUpEdit()
        {
            // The static constructor runs before the type is first used, so the editor is in the
            // DevExpress registry before any instance exists.
            Register();
        }

        public RepositoryItemBrariVanGridLookUpEdit()
        {
            InitializeComponent();

            AllowNullInput = DefaultBoolean.True;
            this.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Underline);
            ImmediatePopup = true;
            NullText = "";
            ShowDropDown = ShowDropDown.Never;
            ServerMode = true;
            // Columns are not generated from the source, so the caller must add them.
            // CheckDataSource assumes at least one column exists when it sorts View.Columns[0].
            View.OptionsBehavior.AutoPopulateColumns = false;
            View.OptionsCustomization.AllowFilter = false;
            View.OptionsView.ShowIndicator = false;
            View.OptionsCustomization.AllowColumnMoving = false;
            View.OptionsCustomization.AllowGroup = false;
            View.OptionsMenu.EnableGroupPanelMenu = false;
            // Both handlers are detached again in Dispose.
            View.ShownEditor += new EventHandler(OnShownEditor);
            View.HiddenEditor += new EventHandler(OnHiddenEditor);
        }

        private void OnShownEditor(object sender, EventArgs e)
        {
            GridView view = (GridView)sender;
            // Only the auto-filter row's editor is changed. It switches to buffered firing, so
            // EditValueChanged is raised 500 ms after typing pauses rather than on each key. The
            // item's own delay is saved first.
            if (view.IsFilterRow(view.FocusedRowHandle))
            {
                view.ActiveEditor.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
                _globalEditValueChangedFiringDelay = EditValueChangedFiringDelay;
                view.ActiveEditor.Properties.EditValueChangedFiringDelay = 500;
            }
        }

        private void OnHiddenEditor(object sender, EventArgs e)
        {
            GridView view = (GridView)sender;
            // When the filter-row editor closes, the item's EditValueChangedFiringDelay is set to
            // the value saved in OnShownEditor.
            if (view.IsFilterRow(view.FocusedRowHandle))
            {
                EditValueChangedFiringDelay = _globalEditValueChangedFiringDelay;
            }
        }

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion

        #region Instance Methods

        public static void Register()
        {
            // Registers under EditorName, pairing BrariVanGridLookUpEdit with this repository
            // item, the stock grid lookup view info, a button-edit painter and the lookup editor
            // image.
            EditorRegistrationInfo.Default.Editors.Add(
                new EditorClassInfo(
                    EditorName,
                    typeof(BrariVanGridLookUpEdit),
                    typeof(RepositoryItemBrariVanGridLookUpEdit),
                    typeof(DevExpress.XtraEditors.ViewInfo.GridLookUpEditBaseViewInfo),
                    new DevExpress.XtraEditors.Drawing.ButtonEditPainter(),
                    true,
                    EditImageIndexes.LookUpEditor));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // User settings are saved only while TDE.IsRunning is true. The reference is then
                // dropped, so a second Dispose does not save again.
                if (TDE.IsRunning && _userSettings != null)
                {
                    _userSettings.Save();
                    _userSettings = null;
                }

                // Removing a newly created delegate works because delegates compare equal by
                // target and method, so these lines undo the constructor's subscriptions.
                View.ShownEditor -= new EventHandler(OnShownEditor);
                View.HiddenEditor -= new EventHandler(OnHiddenEditor);
            }
            base.Dispose(disposing);
        }

        public override void Assign(RepositoryItem item)
        {
            // BeginUpdate and EndUpdate group the copied settings into one change notification.
            // The finally block ends the update even if base.Assign throws.
            BeginUpdate();
            try
            {
                base.Assign(item);
                RepositoryItemBrariVanGridLookUpEdit source = item as RepositoryItemBrariVanGridLookUpEdit;
                // Only a source of the same type supplies the extra fields. The collection source
                // and the settings object are shared with the source item, not recreated.
                if (source != null)
                {
                    _allowShowAll = source._allowShowAll;
                    _filterOperator = source._filterOperator;
                    _minimumPopupWidth = source._minimumPopupWidth;
                    _serverCollectionSource = source._serverCollectionSource;
                    _userSettings = source._userSettings;
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        protected override void RaiseCustomDisplayText(CustomDisplayTextEventArgs e)
        {
            // A derived event-args object carries the value and text to handlers. If a handler
            // marks it Handled, its DisplayText is used as is. Otherwise the base text stands,
            // except for a non-null value that has no row in the lookup. In that case the editor's
            // current non-empty text is kept while the popup is open, and the value's ToString is
            // shown otherwise. For example, value 42 with no matching row and the popup closed
            // displays "42".
            BrariVanGridLookUpEditCustomDisplayTextEventArgs e2 = new BrariVanGridLookUpEditCustomDisplayTextEventArgs(e.Value, e.DisplayText);
            base.RaiseCustomDisplayText(e2);
            if (!e2.Handled)
            {
                if ((e.Value != null) && (GetIndexByKeyValue(e.Value) == -1))
                {
                    BrariVanGridLookUpEdit edit = OwnerEdit;
                    if ((edit != null) && edit.IsPopupOpen)
                    {
                        if (!string.IsNullOrEmpty(edit.DisplayText))
                        {
                            e.DisplayText = edit.DisplayText;
                        }
                        else
                        {
                            e.DisplayText = e.Value.ToString();
                        }
                    }
                    else
                    {
                        e.DisplayText = e.Value.ToString();
                    }
                }
            }
            else
            {
                e.DisplayText = e2.DisplayText;
            }
        }

        protected override void RaiseQueryPopUp(CancelEventArgs e)
        {
            // The base needs its DataSource before the popup can list rows. The filter is then set
            // again on every opening.
            CheckDataSource();
            SetFilter(true);
            base.RaiseQueryPopUp(e);
        }

        protected override void RaiseEditValueChanging(ChangingEventArgs e)
        {
            // Null and DBNull clear the editor, so only a real value triggers binding the data
            // source before the change is processed.
            if ((e.NewValue != null) && (e.NewValue != DBNull.Value))
            {
                CheckDataSource();
            }
            base.RaiseEditValueChanging(e);
        }

        public void AddDefaultButton()
        {
            // Replaces every existing button with a single combo button marked as the default.
            Buttons.Clear();
            EditorButton button = new EditorButton(ButtonPredefines.Combo);
            button.IsDefaultButton = true;
            Buttons.Add(button);
        }

        public string GetDisplayTextByRowIndex(int rowIndex)
        {
            // Ensures the base source is bound before GetDisplayText is asked for the text.
            CheckDataSource();
            return GetDisplayText(rowIndex);
        }

        internal void CheckDataSource()
        {
            // Binds only once. After the first copy, base.DataSource is non-null and later calls
            // do nothing, and while this.DataSource is null nothing is bound. On binding, the grid
            // sorts ascending by its first column and fits the column widths to their content.
            if (base.DataSource == null && this.DataSource != null)
            {
                base.DataSource = this.DataSource;
                View.Columns[0].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                View.BestFitColumns();
            }
        }

        private void ApplyFilter(bool filterOn)
        {
            // Filtering works through the source's FixedFilterCriteria: on sets it to
            // FilterOperator, and off clears it to null. DataSource must be non-null here.
            DataSource.FixedFilterCriteria = filterOn ? FilterOperator : null;
        }

        internal void SetFilter(bool filterOn)
        {
            // The criteria change only when the editor is empty or its int value passes
            // FilterOperator, so a current value outside the filter stays listed. A non-int value
            // leaves the criteria as they were.
            if (OwnerEdit.IsEmpty || ((OwnerEdit.EditValue is int) && DataSource.Evaluate((int)OwnerEdit.EditValue, FilterOperator)))
            {
                ApplyFilter(filterOn);
            }
            // Fallback: all four conditions must hold. Showing all must be allowed, a filter other
            // than AllFilterOperator must be active, the list must have come back empty, and empty
            // results must not be allowed. FilterOperator is then replaced by AllFilterOperator
            // and applied, and the replacement stays in place for later openings.
            if (AllowShowAll && IsFilterApplied && ItemCount == 0 && !AllowEmptyResultSet)
            {
                FilterOperator = AllFilterOperator;
                ApplyFilter(true);
            }
        }

        #endregion

        #region Instance Properties

        /// <summary>
        /// IsFilterApplied compares against this value by reference, so only the same instance
        /// counts as showing all.
        /// </summary>
        [Browsable(false)]
        public CriteriaOperator AllFilterOperator { get; set; }

        [Browsable(false)]
        public CriteriaOperator FilterOperator
        {
            get
            {
                return _filterOperator;
            }
            set
            {
                _filterOperator = value;
            }
        }

        [Browsable(false)]
        public bool IsFilterApplied
        {
            get
            {
                // This is a reference comparison. An equal but distinct criteria object counts as
                // filtered. After ApplyFilter(false) the criteria are null, so the result is true
                // unless AllFilterOperator is also null.
                return !object.ReferenceEquals(DataSource.FixedFilterCriteria, AllFilterOperator);
            }
        }

        private int _minimumPopupWidth = 100;
        [DefaultValue(100)]
        public int MinimumPopupWidth
        {
            get
            {
                return _minimumPopupWidth;
            }
            set
            {
                _minimumPopupWidth = value;
            }
        }

        [Browsable(false)]
        public int ItemCount
        {
            get
            {
                // Returns 0 instead of failing when no source is assigned.
                if (DataSource != null)
                {
                    return this.DataSource.ItemCount;
                }

                return 0;
            }
        }

        private bool _allowShowAll = true;
        [DefaultValue(true)]
        public bool AllowShowAll
        {
            get
            {
                return _allowShowAll;
            }
            set
            {
                _allowShowAll = value;
            }
        }

        [DefaultValue(false)]
        public bool AllowEmptyResultSet
        {
            get
            {
                return _allowEmptyResultSet;
            }
            set
            {
                _allowEmptyResultSet = value;
            }
        }

        /// <summary>
        /// Returns reference BrariVanGridLookUpEdit.
        /// </summary>
        public BrariVanGridLookUpEdit OwnerEdit
        {
            get
            {
                return base.OwnerEdit as BrariVanGridLookUpEdit;
            }
        }

        internal BrariVanGridLookUpEditSettings UserSettings
        {
            get
            {
                // The key is computed from OwnerEdit on first access. Later reads reuse that
                // instance even if the owner changes.
                if (_userSettings == null)
                {
                    _userSettings = new BrariVanGridLookUpEditSettings(this, UiUtils.CalculateControlKey(OwnerEdit));
                }
                return _userSettings;
            }
        }

        internal const string EditorName = "BrariVanGridLookUpEdit";

        /// <summary>
        /// These redeclared properties only forward to the base. They carry DefaultValue attributes
        /// equal to the values the constructor sets, so the designer does not serialize unchanged
        /// values.
        /// </summary>
        [DefaultValue(true)]
        public bool ImmediatePopup
        {
            get
            {
                return base.ImmediatePopup;
            }
            set
            {
                base.ImmediatePopup = value;
            }
        }

        [DefaultValue(ShowDropDown.Never)]
        public ShowDropDown ShowDropDown
        {
            get
            {
                return base.ShowDropDown;
            }
            set
            {
                base.ShowDropDown = value;
            }
        }

        [DefaultValue("")]
        public string NullText
        {
            get
            {
                return base.NullText;
            }
            set
            {
                base.NullText = value;
            }
        }

        [DefaultValue(DefaultBoolean.True)]
        public DefaultBoolean AllowNullInput
        {
            get
            {
                return base.AllowNullInput;
            }
            set
            {
                base.AllowNullInput = value;
            }
        }

        [DefaultValue(true)]
        public bool ServerMode
        {
            get
            {
                return base.ServerMode;
            }
            set
            {
                base.ServerMode = value;
            }
        }

        /// <summary>
        /// Hides the base DataSource with a collection-source type. Assigning here does not bind
        /// the grid until CheckDataSource runs.
        /// </summary>
        public BrariVanXPServerCollectionSourceBase DataSource
        {
            get
            {
                return _serverCollectionSource;
            }
            set
            {
                _serverCollectionSource = value;
            }
        }

        #endregion
    }
}
