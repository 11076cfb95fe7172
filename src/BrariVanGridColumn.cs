/*
 * Extends the DevExpress grid column so that filters can use aliased values, such as relative
 * dates and the current user. It rewrites the column's filter text according to two flags:
 * isDisplay for text shown to the user, and isFilterExpression for expression output; the
 * remaining case produces SQL-style literals through DatabaseDialectHelper. FormatAliasedFilter
 * walks the column's filter criteria, adjusts typed values and not-equal operators, and then
 * passes the text to DoFormatAliasedFilter, which applies per-type rewrites for date, string and
 * boolean columns. The FilterValues getter builds the dropdown values from the editor, the column
 * type or an event on the owning BrariVanGridView, and rebuilds them whenever the cache, the sort
 * order or the surrounding filter has gone stale. The column also derives a metadata id, resolves
 * its data type before the view's columns exist, and reads nested property paths for unbound
 * display.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Globalization;
using BrariVan.Core.Security;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Data.Helpers;
using DevExpress.Utils;
using DevExpress.Utils.Serializing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using BrariVan.Core.DataAccess;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.BOM;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Custom grid column that supports Aliased Filtering
    /// </summary>
    public class BrariVanGridColumn : DevExpress.XtraGrid.Columns.GridColumn, IMetadataLinkable
    {

        #region Instance fields

        /// <summary>
        /// Used to double apostrophes in the current user's name and to build the '' empty string
        /// literal; FormatDateAliasedFilter declares locals of the same name that hide it.
        /// </summary>
        private const string singleQuote = "'";

        /// <summary>
        /// Set only by the FilterValues getter, when caching is allowed and a non-empty list was
        /// loaded; ClearFilterCache resets it, which forces the next read to reload.
        /// </summary>
        private bool _filterValuesCached;
        /// <summary>
        /// Last loaded dropdown values; the getter resets this to an empty array before each
        /// reload, so a reload that produces nothing leaves an empty list rather than the previous
        /// one.
        /// </summary>
        private object[] _filterValues;
        private bool _isDesigning;
        private bool _isRoundDateTime;
        /// <summary>
        /// Aliased filters for the EqualTo operator, built on the first AvailableAliasFilters()
        /// call and reused after that; nothing in this class resets it.
        /// </summary>
        private object[] _availableAliasedFilters;
        /// <summary>
        /// Sort order at the time of the last load, compared in NeedToRefreshFilterList so that a
        /// change of sort triggers a reload.
        /// </summary>
        private ColumnSortOrder _lastSortOrder;
        private bool _largeDistinctValueList;

        #endregion
        #region Instance properties
        #region Extended properties

        public BrariVanGridColumn()
        {
            ApplyDefaults();
            // The field is assigned after ApplyDefaults runs, so an override of ApplyDefaults
            // still sees _isDesigning as false.
            _isDesigning = LicenseManager.UsageMode == LicenseUsageMode.Designtime;
        }

        /// <summary>
        /// True for a non-Boolean column edited with a check box. FilterValues and
        /// DoFormatAliasedFilter then use the editor's ValueChecked and ValueUnchecked in place of
        /// true and false.
        /// </summary>
        public bool BehavesAsBoolean
        {
            get
            {
                return !ColumnType.Equals(typeof(Boolean)) && ColumnEdit is RepositoryItemCheckEdit;
            }
        }

        /// <summary>
        /// Apply defaults to columns created programmatically (they will already have defaults if added via designer)
        /// </summary>
        protected virtual void ApplyDefaults()
        {
            // Columns start read-only; AssignColumn copies AllowEdit from another column, and
            // callers can enable editing.
            OptionsColumn.AllowEdit = false;
            OptionsFilter.ImmediateUpdateAutoFilter = false; //Grid will wait until the dropdown closes and focus shifts
            // Seeds the sort-order snapshot so that NeedToRefreshFilterList has a value to compare
            // against before the first load.
            _lastSortOrder = base.SortOrder;
        }

        /// <summary>
        /// Returns the index of the value in the AvailableAliasedFilters array.
        /// </summary>
        /// <param name="value">The string representation of the value</param>
        /// <returns>The index of the value in the array, or -1 if not found</returns>
        public int AliasedValueIndex(object value)
        {
            // A null value never matches. Otherwise the value's string form is compared with both
            // the Display and the Value of each entry, so either the caption shown in the dropdown
            // or the underlying alias token finds the entry; the first match wins, and its
            // position in AvailableAliasFilters() is returned.
            if (value != null)
            {
                object[] aliasedFilters = AvailableAliasFilters();

                for (int i = 0; i < aliasedFilters.Length; i++)
                {
                    AliasedFilter af = aliasedFilters[i] as AliasedFilter;

                    if (value.ToString().Equals(af.Display) || value.ToString().Equals(af.Value))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns true if the passed value is a member of the AvailableAliasedFiltes array
        /// </summary>
        /// <param name="value">The value to check</param>
        /// <returns>True if it is an aliased filter value, false otherwise</returns>
        public bool IsAliasedValue(object value)
        {
            return AliasedValueIndex(value) != -1;
        }

        /// <summary>
        /// -1 means no explicit id is set; GetMetaDataId then derives one from the table and field
        /// names.
        /// </summary>
        private int _metaDataID = -1;
        [Category("Data"), Description("Gets or Sets the MetaDataId"), XtraSerializableProperty, DefaultValue(-1)]
        public int MetaDataId
        {
            get
            {
                return _metaDataID;
            }
            set
            {
                _metaDataID = value;
            }
        }

        /// <summary>
        /// Returns the explicit MetaDataId when one is set. Otherwise it hashes the upper-cased key
        /// table.field, or the field name alone when no table is given, and makes the result
        /// non-positive. For example, table Orders and field Total give the key ORDERS.TOTAL; a
        /// positive hash such as 52 becomes -52, a negative hash is kept as it is, and a hash of
        /// zero returns 0.
        /// </summary>
        public int GetMetaDataId(string tablename)
        {
            if (_metaDataID != -1)
            {
                return _metaDataID;
            }

            string lookupKey;
            if (!string.IsNullOrEmpty(tablename))
            {
                lookupKey = tablename + "." + FieldName;
            }
            else
            {
                lookupKey = FieldName;
            }

            // This is false only when both the table name and FieldName are null or empty, and
            // then -1 is returned.
            if (!string.IsNullOrEmpty(lookupKey))
            {
                // ToUpper makes the key case-insensitive, so orders.total and ORDERS.TOTAL map to
                // the same id.
                int hashIdentifier = lookupKey.ToUpper().GetHashCode();

                // check for an integer underflow condition.
                // the MetaDataID should always be negative.
                if (hashIdentifier > 0)
                {
                    hashIdentifier = -hashIdentifier;
                }
                return hashIdentifier;
            }
            return -1;
        }
        #endregion

        #region Current user Aliased Filter support

        private bool _allowCurrentUserFilter = false; // Indicates if the column supports the CurrentUser aliased filter
        /// <summary>
        /// When set on a column that is not a date column, AvailableAliasFilters returns the
        /// current-user aliases. The name substitution itself happens in FormatStringAliasedFilter
        /// for every string column.
        /// </summary>
        [Category("Options"), Description("Gets or Sets if the CurrentUser aliased filter is available for the column"), DefaultValue(false)]
        public bool AllowCurrentUserFilter
        {
            get
            {
                return _allowCurrentUserFilter;
            }
            set
            {
                _allowCurrentUserFilter = value;
            }
        }

        #endregion

        #region Value mode
        /// <summary>
        /// Only FilterValueMode.All makes the FilterValues getter load values. In any other mode
        /// the getter leaves an empty list and never records a snapshot, so every read counts as
        /// stale.
        /// </summary>
        private FilterValueMode _filterValueMode = FilterValueMode.All;
        /// <summary>
        /// Gets/Sets the mode to use when retrieving filter value list. All values will be loaded from the database, or 
        /// only the visible dataset will be used. 
        /// </summary>
        [Category("Data"), Description("Gets or Sets how to to retrieve data value for filtering"), DefaultValue(FilterValueMode.All)]
        public FilterValueMode FilterValueMode
        {
            get
            {
                return _filterValueMode;
            }
            set
            {
                _filterValueMode = value;
            }
        }
        #endregion

        #region Filter Value Caching
        /// <summary>
        /// When false, loaded values are never marked cached, so each FilterValues read reloads,
        /// and the getter hands out its internal array instead of a copy.
        /// </summary>
        private bool _allowFilterValueCaching = true;

        /// <summary>
        /// Indicates whether filter values loaded from sql will be cached, or always retrieved when requested.
        /// </summary>
        [Category("Data"), Description("Gets or Sets if filter values are loaded every time or cached after first load"), DefaultValue(true)]
        public bool AllowFilterValueCaching
        {
            get { return _allowFilterValueCaching; }
            set { _allowFilterValueCaching = value; }
        }
        #endregion

        #region Property access

        private string _displayMember = "";
        /// <summary>
        /// Gets/Sets a dot notation accessor string used to access a desired property (eg Document.DocumentNumber)
        /// </summary>
        [Category("Data"), Description("Gets or Sets dot notation property to use for data"), XtraSerializableProperty, DefaultValue("")]
        public string DisplayMember
        {
            get
            {
                return _displayMember;
            }
            set
            {
                // Null and unchanged values are ignored. Any other value, the empty string
                // included, is split on dots into the path that UnboundValue walks; for example,
                // A.B.C gives three segments.
                if (value != _displayMember && value != null)
                {
                    _displayMember = value;
                    _propertyNames = _displayMember.Split(new[] { "." }, StringSplitOptions.None);
                }
            }
        }

        /// <summary>
        /// Empty until DisplayMember is set, so UnboundValue returns null for a column without a
        /// display path.
        /// </summary>
        private string[] _propertyNames = new string[] { };

        /// <summary>
        /// Read by DoFormatAliasedFilter when it rewrites literal date values in a non-display
        /// filter.
        /// </summary>
        private bool _utcEnabled = true;
        /// <summary>
        /// Gets or sets whether or not the column supports UTC times.
        /// </summary>
        /// <remarks>
        /// This property will only work on columns that are DateTime output columns.  If this property is set to true 
        /// for a DateTime column, the expression parser will automatically convert the local time on the client machine 
        /// into UTC time when filtering.
        /// </remarks>
        [Category("Data"), Description("Gets or Sets whether the fields supports Utc times or not. Only applies to datetime fields"), DefaultValue(true)]
        public bool UtcEnabled
        {
            get
            {
                return _utcEnabled;
            }
            set
            {
                _utcEnabled = value;
            }
        }

        /// <summary>
        /// Gets the unbound value of the column for a specific row
        /// </summary>
        /// <param name="rowHandle">Handle of the row</param>
        public object UnboundValue(int rowHandle)
        {
            // The first segment is read as a cell of the row through the view. Each later segment
            // is looked up by name among the properties of the previous object, ignoring case. A
            // property that is missing, or one whose value is null, ends the walk with null. A
            // single-segment path returns the cell value as it is.
            if (_propertyNames.Length > 0)
            {
                //We know at least one property name exists
                object currentObject = View.GetRowCellValue(rowHandle, _propertyNames[0]);

                //If we have more attempt the withdraw them
                for (int i = 1; i < _propertyNames.Length; i++)
                {
                    string propertyName = _propertyNames[i];
                    PropertyDescriptorCollection ci = TypeDescriptor.GetProperties(currentObject); 
                    PropertyDescriptor cix = ci.Find(propertyName, true);
                    if (cix == null)
                    {
                        return null;
                    }

                    currentObject = cix.GetValue(currentObject);
                    if (currentObject == null)
                    {
                        return null;
                    }
                }
                return currentObject;
            }
            return null;
        }

        #endregion

        #region Implementing data properties

        #region Filter Values

        /// <summary>
        /// Returns whether the filter values have been pulled from the database and cached
        /// </summary>
        [Category("Data"), Description("Gets or Sets whether the filter values have been loaded and cached"), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal bool FilterValuesCached
        {
            get
            {
                return _filterValuesCached;
            }
        }

        /// <summary>
        /// Returns a boolean indicating if the filter info is stale
        /// </summary>
        public bool NeedToRefreshFilterList
        {
            get
            {
                // Reports stale when no list is cached, when the column's sort order differs from
                // the one recorded at the last load, or when the view's
                // FormattedFilterExcludingColumn text for this column differs from the recorded
                // text. The cast requires the owning view to be a BrariVanGridView.
                BrariVanGridView view = (BrariVanGridView)View;
                string updatedFilter = view.FormattedFilterExcludingColumn(this);
                return (!_filterValuesCached || _lastSortOrder != base.SortOrder || updatedFilter != _lastFilterQuery);
            }
        }

        /// <summary>
        /// Gets/Sets a boolean indicating if the distinct values loaded by the grid have a large resultset
        /// </summary>
        /// <remarks>
        /// This indicates that the distinct query can take longer to load, and will display a wait screen during the operation.
        /// </remarks>
        public bool HasLargeDistinctValueList
        {
            get { return _largeDistinctValueList; }
            set { _largeDistinctValueList = value; }
        }

        /// <summary>
        /// Indicates if the grid requires it's values filled from a RepositoryItemImageComboBox.  This is only offered as a 
        /// short circuit to prevent the System.Globalization Security demand, since Dictionary has a security demand.
        /// </summary>
        public bool HasImageEditor
        {
            // Checks only for the image combo box editor type; other combo boxes return false.
            get { return ColumnEdit is RepositoryItemImageComboBox; }
        }

        /// <summary>
        /// Indicates whether the filter values need to be reloaded, always getting the filter values when updated
        /// […]
        /// </summary>
        /// <remarks>
        /// This should really exist in the grid view, but instead exists here to decrease the number of required database connections.
        /// […]
        /// Caching a single value when the available values are (which are not user driven) is using more database connections than is
        /// needed, reducing the options avalialbe to other filter values that are needed.
        /// </remarks>
        public bool AlwaysGetFilterValues
        {
            get
            {
                // True for image combo editors, DateTime and nullable DateTime columns, Boolean
                // columns, and check-box columns of other types.
                return HasImageEditor || IsDateTimeColumn || ColumnType.Equals(typeof(Boolean)) || BehavesAsBoolean; 
            }
        }

        /// <summary>
        /// Filter text from the view, recorded at the last load and compared in
        /// NeedToRefreshFilterList.
        /// </summary>
        private string _lastFilterQuery = "";
        /// <summary>
        /// Gets or Sets the value list to use when filtering
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object[] FilterValues
        {
            get
            {
                BrariVanGridView view = (BrariVanGridView)View;
                if (NeedToRefreshFilterList)
                {
                    // Reset first, so that any branch that supplies nothing leaves an empty list.
                    _filterValues = new object[] { };
                    if (_filterValueMode == FilterValueMode.All)
                    {
                        // Image combo boxes derive from RepositoryItemComboBox and also land here.
                        // Their items are unwrapped to the item's Value, while plain combo items
                        // are used as they are.
                        if (ColumnEdit is RepositoryItemComboBox)
                        {
                            RepositoryItemComboBox ici = (RepositoryItemComboBox)ColumnEdit;
                            _filterValues = new object[ici.Items.Count];
                            for (int i = 0; i < ici.Items.Count; i++)
                            {
                                _filterValues[i] = ici.Items[i] is ImageComboBoxItem ? ((ImageComboBoxItem)ici.Items[i]).Value : ici.Items[i];
                            }
                        }
                        else if (ColumnType.Equals(typeof(Boolean)))
                        {
                            _filterValues = new object[] { true, false };
                        }
                        else if (BehavesAsBoolean)
                        {
                            // A check-box column of another type offers exactly two values, the
                            // editor's checked value and its unchecked value, in that order.
                            RepositoryItemCheckEdit ice = (RepositoryItemCheckEdit)ColumnEdit;
                            _filterValues = new object[]{ice.ValueChecked, ice.ValueUnchecked};
                        }
                        else
                        {
                            // Every other column asks the view to supply values. This getter then
                            // uses whatever _filterValues holds after the call, and outside code
                            // can change that only through the FilterValues setter.
                            view.RaiseFilterValuesNeeded(this);
                        }

                        // An empty result is never marked cached, so such a column reloads on the
                        // next read, even though the sort and filter snapshots below are updated
                        // on every load in All mode.
                        if (_allowFilterValueCaching && _filterValues.Length > 0)
                        {
                            _filterValuesCached = true;
                        }
                        _lastSortOrder = base.SortOrder;
                        _lastFilterQuery = view.FormattedFilterExcludingColumn(this);
                    }
                }
                // With caching on, callers get a copy so they cannot alter the cached array. With
                // caching off, the internal array is returned directly, because it is rebuilt on
                // every read anyway.
                if (_allowFilterValueCaching)
                {
                    object[] tempFilterValues = new object[_filterValues.Length];
                    _filterValues.CopyTo(tempFilterValues, 0);
                    return tempFilterValues;
                }
                else
                {
                    return _filterValues;
                }
            }
            set
            {
                // Assigning does not mark the list cached; the next getter call still uses
                // NeedToRefreshFilterList to decide whether to reload.
                _filterValues = value;
            }
        }

        #endregion

        #endregion

        #endregion

        #region Methods



        /// <summary>
        /// Gets the available aliased filters for the column
        /// </summary>
        public object[] AvailableAliasFilters()
        {
            // Built once for the EqualTo operator and kept; the overload below computes a new list
            // on every call.
            if (_availableAliasedFilters == null)
            {
                _availableAliasedFilters = AvailableAliasFilters(ExpressionHelper.EqualTo);
            }
            return _availableAliasedFilters;
        }

        /// <summary>
        /// Gets the available aliased filters for the specified filter operator
        /// </summary>
        /// <param name="expressionOperator">BinaryOperator of expression to get list of aliased filters for.</param>
        public object[] AvailableAliasFilters(ExpressionOperator expressionOperator)
        {
            // Date columns take precedence, so a DateTime column with AllowCurrentUserFilter set
            // still gets only the date aliases. Any other column gets an empty list, so
            // IsAliasedValue is false for all of its values.
            if (IsDateTimeColumn)
            {
                return AliasedFilter.DateAliasFilters(this, expressionOperator);
            }
            else if (AllowCurrentUserFilter)
            {
                return AliasedFilter.UserAliasFilters(this, expressionOperator);
            }
            else
            {
                return new object[] { };
            }
        }

        public override Type ColumnType
        {
            get
            {
                //If the columns have not been populated yet, the datatype will be object.  
                //In this case, lookup the correct datatype and return that.
                if (View != null && View.DataController.Columns.Count == 0 || ColumnHandle < 0)
                {
                    // Entered when the view has no data columns yet or this column has no handle.
                    // The condition groups as (View set and no data columns) or (negative handle).
                    // The type is then looked up by FieldName in the control's all-columns view
                    // for the table. Design mode, an owner that is not a BrariVanGridView, a
                    // missing control or an unknown field all fall through to the base type.
                    BrariVanGridView view = View as BrariVanGridView;
                    if (!DesignMode && view != null && view.BrariVanGridControl != null)
                    {
                        // The view's own TableName wins; an empty one falls back to the table name
                        // in the control's active view properties.
                        string tableName = String.IsNullOrEmpty(view.TableName) ? view.BrariVanGridControl.ActiveViewProperties.TableName : view.TableName;
                        BrariVanGridView allColumnsView = view.BrariVanGridControl.AllColumnsView(tableName);
                        if (allColumnsView != null)
                        {
                            DataColumnInfo colInfo = allColumnsView.DataController.Columns[FieldName];
                            if (colInfo != null)
                            {
                                return colInfo.Type;
                            }
                        }
                    }
                }
                return base.ColumnType;
            }
        }

        /// <summary>
        /// Formats Aliased filters (if they exist) to their full string representation
        /// This handles cases where users select aliased dates, users, etc.
        /// </summary>
        /// <param name="isFilterExpression">Bool indicating if the format is against the filter expression (for server side sql) or to the actual value.</param>
        /// <param name="isDisplay">Bool indicating if the filter is being used to regenerate the value to search on, or for display purposes only.</param>
        /// <returns>String representation of filter info</returns>
        public string FormatAliasedFilter(bool isFilterExpression, bool isDisplay)
        {
            //Creating this local variable here is for code readability
            ColumnFilterInfo fi = this.FilterInfo;
            // For a display request on a value-type filter with a value, the raw value text is the
            // starting point; otherwise the full filter string is. Group operators are walked
            // recursively, and each binary operator adjusts this same text through
            // CheckCriteriaValue and then CheckNotEqualOperator.
            CriteriaOperator cp = fi.FilterCriteria;
            string ret = (fi.Type == ColumnFilterType.Value && fi.Value != null && isDisplay != false ? fi.Value.ToString() : fi.FilterString);

            if (cp is GroupOperator)
            {
                GroupOperator gp = cp as GroupOperator;
                ret = CheckGroupOperator(isFilterExpression, isDisplay, ret, gp);
            }
            else if (cp is BinaryOperator)
            {
                BinaryOperator bo = cp as BinaryOperator;
                ret = CheckCriteriaValue(bo, ret, isDisplay);
                ret = CheckNotEqualOperator(bo, ret, isFilterExpression, isDisplay);
            }


            // Display text shows the caption in place of the bracketed field name and spells out
            // the like operator in place of the tilde; for example, [OrderDate] becomes [Order
            // Date] when the caption is Order Date.
            if (isDisplay)
            {
                ret = ret.Replace("[" + FieldName + "]", "[" + Caption + "]");
                ret = ret.Replace("~", ExpressionHelper.Like.Value);
            }

            return DoFormatAliasedFilter(ret, isFilterExpression, isDisplay);
        }

        /// <summary>
        /// Walks all operands of the group depth-first, nested groups included, and passes the same
        /// filter text through the checks for each binary operator. Operands that are neither
        /// groups nor binary operators are left untouched.
        /// </summary>
        private string CheckGroupOperator(bool isFilterExpression, bool isDisplay, string filter, GroupOperator groupOperator)
        {
            foreach (CriteriaOperator op in groupOperator.Operands)
            {
                if (op is GroupOperator)
                {
                    filter = CheckGroupOperator(isFilterExpression, isDisplay, filter, (GroupOperator)op);
                }
                else if(op is BinaryOperator)
                {
                    BinaryOperator bo = (BinaryOperator)op;
                    filter = CheckCriteriaValue(bo, filter, isDisplay);
                    filter = CheckNotEqualOperator(bo, filter, isFilterExpression, isDisplay);
                }
            }
            return filter;
        }

        private string CheckNotEqualOperator(BinaryOperator bo, string filter, bool isFilterExpression, bool isDisplay)
        {
            //Opeartors become ugly since != NULL translates literally, which is NOT what we want
            //Fix the result to be in the form of (?Field]= Value or [Field] IS NULL)
            if (bo.OperatorType == BinaryOperatorType.NotEqual)
            {
                // Only the SQL-style target (neither a filter expression nor display) widens the
                // condition. The whole current filter text becomes ({filter} {Or} {left operand}
                // {Blanks}), using the Or and Blanks tokens from ExpressionHelper, so rows with
                // empty values also match a not-equal filter.
                if (!isFilterExpression && !isDisplay)
                {
                    filter = String.Format("({0} {1} {2} {3})", filter, ExpressionHelper.Or.Value, bo.LeftOperand, ExpressionHelper.Blanks.Value);
                }
            }
            return filter;
        }

        private string CheckCriteriaValue(BinaryOperator binaryOperator, string filter, bool isDisplay)
        {
            // Text columns, string values, aliased values and enum values are left as written.
            // Other non-empty values are re-rendered: for display, in the current culture; for
            // other targets (date values excepted), converted from the current culture to the
            // invariant culture. For example, under a culture with a decimal comma, 1234,5 becomes
            // 1234.5. The replacement targets the right operand's criteria text wherever it occurs
            // in the filter.
            object value = ((OperandValue)binaryOperator.RightOperand).Value;
            if (ColumnType.Equals(typeof(string)) || value.GetType().Equals(typeof(string)) || IsAliasedValue(value) || value.GetType().IsEnum)
            {
                //Is a text column, don't do anything
            }
            else
            {
                if (!String.IsNullOrEmpty(value.ToString()))
                {
                    if (isDisplay)
                    {
                        return filter.Replace(binaryOperator.RightOperand.ToString(), GetTypedValueString(value.ToString(), ColumnType, CultureInfo.CurrentCulture, CultureInfo.CurrentCulture));
                    }
                    else
                    {
                        if (!IsDateTimeColumn && !value.GetType().Equals(typeof(DateTime)))
                        {
                            return filter.Replace(binaryOperator.RightOperand.ToString(), GetTypedValueString(value.ToString(), ColumnType, CultureInfo.CurrentCulture, CultureInfo.InvariantCulture));
                        }
                    }
                }
            }
            return filter;
        }

        internal string EmptyStringValue
        {
            // Two single quotes: the empty string literal used by the blank and non-blank
            // rewrites.
            get { return String.Format(@"{0}{0}", singleQuote); }
        }

        /// <summary>
        /// Handles aliased filter reformating.  The server side expression requires a strict format, while the display can be translated 
        /// as needed.
        /// </summary>
        internal string DoFormatAliasedFilter(string filter, bool isFilterExpression, bool isDisplay)
        {
            // Defaults isFormatRule to false, so date aliases in filter expressions also pass
            // through FilterHelper.ConvertDateToString.
            return DoFormatAliasedFilter(filter, isFilterExpression, isDisplay, false);
        }

        /// <summary>
        /// Handles aliased filter reformating.  The server side expression requires a strict format, while the display can be translated 
        /// as needed.
        /// </summary>
        internal string DoFormatAliasedFilter(string filter, bool isFilterExpression, bool isDisplay, bool isFormatRule)
        {
            string ret = filter;

            if (IsDateTimeColumn) // DateTime column
            {
                // IsRoundDateTimeInternal returns true, so this block runs for every non-display
                // request on a date column.
                if (IsRoundDateTimeInternal && !isDisplay)
                {
                    //Correct expression to reflect rounding date time if needed
                    if (FilterInfo.Type == ColumnFilterType.AutoFilter)
                    {
                        // For an auto filter, FilterHelper.CalcColumnFilterCriteriaByValue
                        // rebuilds a DateTime criterion from FilterInfo.Value, and its text
                        // replaces the column's filter string within ret, so the UTC pass below
                        // sees the rebuilt criterion.
                        string fieldName = FieldName;

                        CriteriaOperator op = FilterHelper.CalcColumnFilterCriteriaByValue(fieldName, typeof(DateTime), FilterInfo.Value, true, null);
                        string newFilter = op.ToString();
                        ret = ret.Replace(FilterInfo.FilterString, newFilter);
                    }

                    if (UtcEnabled)
                    {
                        // Each distinct value parsed from the filter that reads as a date is
                        // treated as local time and rewritten through GetDateString. For the
                        // SQL-style target it is converted to UTC first; filter expressions keep
                        // local time. The checked list, seeded with the empty string, skips blank
                        // values and values already handled, since Replace has already changed
                        // every occurrence.
                        Expression[] origItems = ExpressionHelper.ParseColumnFilter(this, false, ret);
                        List<string> checkedExpressions = new List<string>() { string.Empty };
                        foreach (Expression oi in origItems)
                        {
                            if (!checkedExpressions.Contains(oi.Value))
                            {
                                DateTime criteriaValue;
                                // TryParse with a null provider uses the current culture; values
                                // that do not parse as dates are left unchanged.
                                if (DateTime.TryParse(oi.Value, null, DateTimeStyles.AssumeLocal, out criteriaValue))
                                {
                                    criteriaValue = isFilterExpression ? criteriaValue : criteriaValue.ToUniversalTime();
                                    ret = ret.Replace(oi.Value, GetDateString(criteriaValue, isFilterExpression));
                                }
                                checkedExpressions.Add(oi.Value);
                            }
                        }
                    }
                }

                // Relative date aliases are resolved after the literal dates, for every target
                // including display.
                ret = FormatDateAliasedFilter(ret, isFilterExpression, isDisplay, isFormatRule);
            }
            else if (ColumnType.Equals(typeof(string)))
            {
                // Blank and non-blank tokens are widened only for non-display targets, so that
                // empty strings count as blank too. For example, with field Name, [Name] {Blanks}
                // becomes ([Name] {Blanks}{Or}[Name] {EqualTo}''), and the non-blank form gains
                // {And}[Name] {NotEqualTo}'' in the same way.
                if (!isDisplay)
                {
                    //Fix issue with ##ALIASFILTERS##blank flags...
                    if (ret.Contains(ExpressionHelper.Blanks.Value))
                    {
                        string oldItem = String.Format("[{0}] {1}", FieldName, ExpressionHelper.Blanks.Value);
                        string newItem = String.Format("{0}[{1}] {2}{3}", ExpressionHelper.Or.Value, FieldName, ExpressionHelper.EqualTo.Value, EmptyStringValue);

                        string fix = String.Format("({0}{1})", oldItem, newItem);
                        ret = ret.Replace(oldItem, fix);
                    }
                    //Fix issue with ##ALIASFILTERS##non blanks flags...
                    if (ret.Contains(ExpressionHelper.NonBlanks.Value))
                    {
                        string oldItem = String.Format("[{0}] {1}", FieldName, ExpressionHelper.NonBlanks.Value);
                        string newItem = String.Format("{0}[{1}] {2}{3}", ExpressionHelper.And.Value, FieldName, ExpressionHelper.NotEqualTo.Value, EmptyStringValue);

                        string fix = String.Format("({0}{1})", oldItem, newItem);
                        ret = ret.Replace(oldItem, fix);
                    }
                }

                // Runs for display and non-display alike: the current-user alias is either
                // localized or replaced with the user's name.
                ret = FormatStringAliasedFilter(ret, isDisplay);
            }
            else if (ColumnType.Equals(typeof(bool)))
            {
                if (!isDisplay) //For data filtering, they must be ints
                {
                    // Replaces every occurrence of the Boolean text forms True and False anywhere
                    // in the string, turning True into 1 and False into 0.
                    ret = ret.Replace(true.ToString(), "1");
                    ret = ret.Replace(false.ToString(), "0");
                }
            }
            else if (BehavesAsBoolean) // Masquarading as boolean...
            {
                // Unlike the Boolean branch above, this also runs for display, swapping True and
                // False for the editor's checked and unchecked values.
                ret = ret.Replace(true.ToString(), ((RepositoryItemCheckEdit)ColumnEdit).ValueChecked.ToString());
                ret = ret.Replace(false.ToString(), ((RepositoryItemCheckEdit)ColumnEdit).ValueUnchecked.ToString());
            }

            return ret;
        }

        /// <summary>
        /// Parses the text as columnType with originalProvider and formats the result with
        /// newProvider. Nullable DateTime, int, double, decimal and bool are parsed explicitly
        /// because Convert.ChangeType does not convert to Nullable types; other generic types stay
        /// as text. Empty input and any parse failure return the input unchanged. Because
        /// IsRoundDateTimeInternal returns true, DateTime results use the short date pattern, which
        /// drops the time.
        /// </summary>
        public string GetTypedValueString(string value, Type columnType, IFormatProvider originalProvider, IFormatProvider newProvider)
        {
            if (columnType.Equals(typeof(string)))
            {
                return value;
            }
            object convertedValue = String.IsNullOrEmpty(value) ? null : (object)value;
            if (convertedValue != null)
            {
                try
                {
                    if (columnType.IsGenericType)
                    {
                        if (columnType.Equals(typeof(Nullable<DateTime>)))
                        {
                            convertedValue = DateTime.Parse(value, originalProvider);
                        }
                        else if (columnType.Equals(typeof(Nullable<int>)))
                        {
                            convertedValue = Int32.Parse(value, originalProvider);
                        }
                        else if (columnType.Equals(typeof(Nullable<Double>)))
                        {
                            convertedValue = Double.Parse(value, originalProvider);
                        }
                        else if (columnType.Equals(typeof(Nullable<Decimal>)))
                        {
                            convertedValue = Decimal.Parse(value, originalProvider);
                        }
                        else if (columnType.Equals(typeof(Nullable<bool>)))
                        {
                            // Boolean.Parse takes no provider; it accepts only true or false text,
                            // in any case.
                            convertedValue = Boolean.Parse(value);
                        }
                    }
                    else
                    {
                        convertedValue = Convert.ChangeType(convertedValue, columnType, originalProvider);
                    }
                    if ((columnType.Equals(typeof(DateTime)) || columnType.Equals(typeof(Nullable<DateTime>))) && IsRoundDateTimeInternal)
                    {
                        return ((DateTime)convertedValue).ToString("d", newProvider);
                    }
                    else
                    {
                        return Convert.ToString(convertedValue, newProvider);
                    }
                }
                catch
                {

                }
            }
            return value;
        }

        /// <summary>
        /// Follows the same parsing rules as GetTypedValueString but returns the typed object.
        /// Empty input or a failed parse returns the original string, so a caller can receive a
        /// string for a non-string column type; null input returns null.
        /// </summary>
        public object GetTypedValue(string value, Type columnType, IFormatProvider originalProvider)
        {
            if (columnType.Equals(typeof(string)))
            {
                return value;
            }
            object convertedValue = String.IsNullOrEmpty(value) ? null : (object)value;
            if (convertedValue != null)
            {
                try
                {
                    if (columnType.IsGenericType)
                    {
                        if (columnType.Equals(typeof(Nullable<DateTime>)))
                        {
                            convertedValue = DateTime.Parse(value, originalProvider);
                        }
                        else if (columnType.Equals(typeof(Nullable<int>)))
                        {
                            convertedValue = Int32.Parse(value, originalProvider);
                        }
                        else if (columnType.Equals(typeof(Nullable<Double>)))
                        {
                            convertedValue = Double.Parse(value, originalProvider);
                        }
                        else if (columnType.Equals(typeof(Nullable<Decimal>)))
                        {
                            convertedValue = Decimal.Parse(value, originalProvider);
                        }
                        else if (columnType.Equals(typeof(Nullable<bool>)))
                        {
                            convertedValue = Boolean.Parse(value);
                        }
                    }
                    else
                    {
                        convertedValue = Convert.ChangeType(convertedValue, columnType, originalProvider);
                    }
                    return convertedValue;
                }
                catch
                {

                }
            }
            return value;
        }

        private string FormatStringAliasedFilter(string filter, bool isDisplay)
        {
            try
            {
                // The cast requires the active grid localizer to be a BrariVanGridLocalizer. An
                // exception here, or from the session lookup, is swallowed by the catch below, and
                // the filter is returned as it was.
                BrariVanGridLocalizer localizer = (BrariVanGridLocalizer)GridLocalizer.Active;

                string currentUser = TDE.Session.ClientFullName;

                if (!string.IsNullOrEmpty(currentUser))
                {
                    // Apostrophes in the user's name are doubled so that the name stays inside a
                    // single-quoted literal; a name with one apostrophe ends up with two adjacent
                    // ones.
                    currentUser = currentUser.Replace(singleQuote, singleQuote + singleQuote);
                }

                filter = isDisplay ? filter.Replace(AliasedFilter.CurrentUserFilterAlias, localizer.GetLocalizedFilterAlias(AliasedFilter.CurrentUserFilterAlias)) :
                    filter.Replace(AliasedFilter.CurrentUserFilterAlias, currentUser);
            }
            //Will occur when client is not setup... this is only required so that we can have the filter dropdown on instances where the client is not set up, like the filterdefinition
            catch
            {

            }

            return filter;
        }

        private static string FormatDateAliasedFilter(string filter, bool isFilterExpression, bool isDisplay, bool isFormatRule)
        {
            // Only non-expression targets strip the # date delimiters, and the .00000# fraction
            // suffix is removed before any lone # so that the fraction digits go with it.
            if (!isFilterExpression)
            {
                //Remove .#####################
                filter = filter.Replace(".00000#", String.Empty);
                //Remove trailing .#
                filter = filter.Replace("#", String.Empty);
            }

            BrariVanGridLocalizer localizer = (BrariVanGridLocalizer)GridLocalizer.Active;

            //Now
            if (isDisplay)
            {
                filter = filter.Replace(AliasedFilter.NowFilterAlias, localizer.GetLocalizedFilterAlias(AliasedFilter.NowFilterAlias));
            }
            else
            {
                // Filter expressions use local time wrapped in #, and unless this is a format rule
                // the value passes through FilterHelper.ConvertDateToString. SQL-style output uses
                // UTC with no added delimiter. The local singleQuote hides the class constant and
                // holds that delimiter. The alias is matched only in its single-quoted form.
                string now = GetDateString(isFilterExpression ? DateTime.Now : DateTime.UtcNow, isFilterExpression);
                string singleQuote = String.Empty;
                if (isFilterExpression)
                {
                    singleQuote = "#";
                    if (!isFormatRule)
                    {
                        now = FilterHelper.ConvertDateToString(now, null);
                    }
                }
                filter = filter.Replace(ExpressionHelper.QuotedString(AliasedFilter.NowFilterAlias, "\'"), ExpressionHelper.QuotedString(now, singleQuote));
            }

            //Daily
            for (int i = -2; i < 3; i++)
            {
                // Offsets -2 to 2 cover five day aliases. Day i is midnight today plus i days; for
                // example, i = -1 is yesterday at 00:00.
                if (isDisplay)
                {
                    string dayAlias = String.Format(AliasedFilter.DayFilterAlias, i);
                    filter = filter.Replace(dayAlias, localizer.GetLocalizedFilterAlias(dayAlias));
                }
                else
                {
                    DateTime dt = DateTime.Today.AddDays(i);
                    // The UTC conversion is applied to local midnight, so SQL-style output carries
                    // the start of the local day expressed in UTC.
                    dt = isFilterExpression ? dt : dt.ToUniversalTime();
                    string dayVal = GetDateString(dt, isFilterExpression);
                    string singleQuote = String.Empty;
                    if (isFilterExpression)
                    {
                        singleQuote = "#";
                        if (!isFormatRule)
                        {
                            dayVal = FilterHelper.ConvertDateToString(dayVal, null);
                        }
                    }
                    filter = filter.Replace(ExpressionHelper.QuotedString(String.Format(AliasedFilter.DayFilterAlias, i), "\'"), ExpressionHelper.QuotedString(dayVal, singleQuote));
                }
            }
            //Weekly
            for (int i = -2; i < 3; i++)
            {
                if (isDisplay)
                {
                    string weekAlias = String.Format(AliasedFilter.WeekFilterAlias, i);
                    filter = filter.Replace(weekAlias, localizer.GetLocalizedFilterAlias(weekAlias));
                }
                else
                {
                    // DayOfWeek numbers Sunday as 0, so weeks start on Sunday. On a Wednesday (3)
                    // the base is the Sunday three days back, and i = 1 gives the Sunday after
                    // that.
                    int dayOfWeek = (int)DateTime.Today.DayOfWeek;
                    DateTime dt = DateTime.Today.AddDays(-dayOfWeek + (i * 7));
                    dt = isFilterExpression ? dt : dt.ToUniversalTime();
                    string weekVal = GetDateString(dt, isFilterExpression);
                    string singleQuote = String.Empty;
                    if (isFilterExpression)
                    {
                        singleQuote = "#";
                        if (!isFormatRule)
                        {
                            weekVal = FilterHelper.ConvertDateToString(weekVal, null);
                        }
                    }
                    //Weekalias                    
                    filter = filter.Replace(ExpressionHelper.QuotedString(String.Format(AliasedFilter.WeekFilterAlias, i), "\'"), ExpressionHelper.QuotedString(weekVal, singleQuote));
                }
            }
            //Monthly
            for (int i = -2; i < 3; i++)
            {
                if (isDisplay)
                {
                    string monthAlias = String.Format(AliasedFilter.MonthFilterAlias, i);
                    filter = filter.Replace(monthAlias, localizer.GetLocalizedFilterAlias(monthAlias));
                }
                else
                {
                    // Subtracting Day - 1 lands on the first of the month, and then i months are
                    // added; on the 15th with i = -2, the result is the first day of the month two
                    // months back.
                    int day = DateTime.Today.Day - 1;
                    DateTime dt = DateTime.Today.AddDays(-day).AddMonths(i);
                    dt = isFilterExpression ? dt : dt.ToUniversalTime();
                    string val = GetDateString(dt, isFilterExpression);
                    string singleQuote = String.Empty;
                    if (isFilterExpression)
                    {
                        singleQuote = "#";
                        if (!isFormatRule)
                        {
                            val = FilterHelper.ConvertDateToString(val, null);
                        }
                    }
                    filter = filter.Replace(ExpressionHelper.QuotedString(String.Format(AliasedFilter.MonthFilterAlias, i), "\'"), ExpressionHelper.QuotedString(val, singleQuote));
                }
            }

            return filter;
        }

        private static string GetDateString(DateTime dt, bool isFilterExpression)
        {
            // Passes isDisplay as false, so callers of this overload always get expression or
            // SQL-style text.
            return GetDateString(dt, isFilterExpression, false);
        }
        /// <summary>
        /// Display text drops the time when it is midnight. Filter expressions use invariant
        /// patterns with the fewest parts that keep the value: midnight gives only yyyy-MM-dd,
        /// 14:30:00.000 gives yyyy-MM-dd HH:mm:ss, and a nonzero millisecond keeps five fraction
        /// digits. Other targets use the SQL date string from DatabaseDialectHelper.
        /// </summary>
        private static string GetDateString(DateTime dt, bool isFilterExpression, bool isDisplay)
        {
            if (isDisplay)
            {
                if (dt.TimeOfDay == TimeSpan.Zero)
                {
                    return dt.ToShortDateString();
                }
                else
                {
                    return dt.ToString();
                }
            }
            if (isFilterExpression)
            {
                string format;
                //date only
                if (dt.TimeOfDay == TimeSpan.Zero)
                {
                    format = "yyyy-MM-dd";
                }
                //seconds only
                else if (dt.Millisecond == 0)
                {
                    format = "yyyy-MM-dd HH:mm:ss";
                }
                //default, all of the above...
                else
                {
                    format = "yyyy-MM-dd HH:mm:ss.fffff";
                }
                return dt.ToString(format, CultureInfo.InvariantCulture);
            }
            else
            {
                //sql dates contained within single quotes and delimited with "-"s 
                return DatabaseDialectHelper.GetSqlDateString(dt);
            }            
        }

        /// <summary>
        /// Copies the settings that define behaviour from another column, including editor,
        /// formats, filter options and field binding. It then sets the auto filter condition to
        /// Equals for rounded date columns and for int, double, single, decimal and Boolean
        /// columns. Because IsRoundDateTimeInternal returns true, every DateTime source qualifies.
        /// The test reads the source column's type, which may come from the all-columns lookup in
        /// ColumnType.
        /// </summary>
        protected internal void AssignColumn(BrariVanGridColumn column)
        {
            Caption = column.Caption;
            ToolTip = column.ToolTip;
            FilterValueMode = column.FilterValueMode;
            AllowFilterValueCaching = column.AllowFilterValueCaching;
            DisplayFormat.FormatType = column.DisplayFormat.FormatType;
            DisplayFormat.Format = column.DisplayFormat.Format;
            DisplayFormat.FormatString = column.DisplayFormat.FormatString;
            AllowCurrentUserFilter = column.AllowCurrentUserFilter;
            IsRoundDateTime = column.IsRoundDateTime;
            OptionsFilter.AllowFilter = column.OptionsFilter.AllowFilter;
            OptionsColumn.AllowEdit = column.OptionsColumn.AllowEdit;
            UtcEnabled = column.UtcEnabled;
            ColumnEdit = column.ColumnEdit;
            ShowButtonMode = column.ShowButtonMode;

            DisplayMember = column.DisplayMember;
            UnboundType = column.UnboundType;
            FieldName = column.FieldName;
            SortMode = column.SortMode;
            if (((column.IsRoundDateTimeInternal && column.IsDateTimeColumn)
                || (column.ColumnType.Equals(typeof(Int32)) || column.ColumnType.Equals(typeof(Double)) || column.ColumnType.Equals(typeof(Single)) || column.ColumnType.Equals(typeof(decimal)) || column.ColumnType.Equals(typeof(Boolean)))))
            {
                OptionsFilter.AutoFilterCondition = AutoFilterCondition.Equals;
            }
        }

        #endregion

        public override string ToString()
        {
            // The column appears by its caption wherever it is shown through ToString.
            return Caption;
        }

        /// <summary>
        /// Clears the filter value cache
        /// </summary>
        protected internal virtual void ClearFilterCache()
        {
            // Only the flag is cleared. The stored values stay until the next FilterValues read,
            // which rebuilds them because NeedToRefreshFilterList now returns true.
            _filterValuesCached = false;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool IsDateTimeColumn
        {
            get
            {
                // Nullable DateTime counts too, so both the date alias lists and the date
                // formatting branches apply to it.
                return ColumnType.Equals(typeof(DateTime)) || ColumnType.Equals(typeof(Nullable<DateTime>));
            }
        }

        internal void AddDefaultFormatters()
        {
            if (IsDateTimeColumn)
            {
                DisplayFormat.FormatType = FormatType.DateTime;
                // Uses the short date pattern when rounding is on and the long date pattern
                // otherwise; non-date columns keep their current format.
                DisplayFormat.FormatString = IsRoundDateTime ? "d" : "D";
            }
        }

        #region Round date time

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsRoundDateTimeInternal
        {
            get
            {
                // Constant true, independent of IsRoundDateTime. The filter and value formatting
                // code tests this property, while AddDefaultFormatters and AssignColumn's copy use
                // IsRoundDateTime.
                return true;
            }
        }

        /// <summary>
        /// Gets or Sets whether or not the date time filtering should be rounded to the date only (strips the time from the filter).  
        /// </summary>
        [XtraSerializableProperty, DefaultValue(false), Category("Data"), Description("Gets or Sets whether time is truncated when filtering on the column if it is a DateTime column")]
        public bool IsRoundDateTime
        {
            get
            {
                return _isRoundDateTime;
            }
            set
            {
                _isRoundDateTime = value;
            }
        }

        #endregion


        #region Unused Interface Requirements

        #region IMetaDataLookup.MetaDataUISpecifier Members

        /// <summary>
        /// Accessibility, mask, type and default members keep no storage: getters return null or 0,
        /// and setters discard the value.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string AccessibleDefaultActionDescription
        {
            get
            {
                return null;
            }
            set
            {

            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public string AccessibleDescription
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public string AccessibleName
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// Label reads and writes Caption.
        /// </summary>
        public string Label
        {
            get
            {
                return Caption;
            }
            set
            {
                Caption = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public string Mask
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public string DataType
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public string DefaultValue
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public int MaxFieldLength
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        /// <summary>
        /// Sets the column tooltip; SetHelp below accepts text and does nothing with it.
        /// </summary>
        public void SetToolTip(string toolTipText)
        {
            ToolTip = toolTipText;
        }

        public void SetHelp(string helpText)
        {
        }

        #endregion
        #endregion


    }
}
