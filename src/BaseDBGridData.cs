#region Namespaces

using System;
using System.Collections;
using System.Data;
using System.ComponentModel;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Credential;

#endregion

namespace BrariVan.Application.Framework.WinForms {
    /// <summary>
    /// This class defines the base abstract class for all grid data control classes that
    /// support a BrariVan! database as a data source.
    /// </summary>
    public abstract class BaseDBGridData : BaseGridData {
        /// <summary>
        /// Event that must fire before a grid save operation occurs.
        /// </summary>
        internal event EventHandler<SaveGridDataChangesEventArgs> SaveGridDataChanges;

        #region Protected StringParameters

        // Maximum number of ids queried in a single IN list
        protected const int MaxBatchSize = 1000;

        #endregion

        #region Protected Member Variables

        // Last query
        protected string _lastQuery = "";

        // The records available
        protected int _recordsAvailable = -1;

        #endregion

        #region Private Member Variables

        // Keep track credentials
        private SecurityCredentials _credentials;

        // Number of ticks it took last query to execute
        private int _queryTickCount;

        #endregion

        #region Protected Methods

        /// <summary>
        /// Builds a string with the query that lists all records.
        /// .This function is called each time the grid refreshes its dataset.
        /// This is an abstract method to accommodate queries that wrap the SqL query into a view.
        /// </summary>
        /// <returns>
        /// A string containing the query's SqL and field names and types of the fields selected.
        /// </returns>
        protected abstract string BuildDataQuery();

        /// <summary>
        /// Builds a string with the query that lists all records for the given ids.
        /// </summary>
        /// <param name="primaryKeys">Ids for which to refresh data</param>
        /// <param name="primaryKeyField">Primary key field name</param>
        /// <returns>
        /// A string containing the query's SqL and field names and types of the fields selected.
        /// </returns>
        protected abstract string BuildDataQuery(int[] primaryKeys, string primaryKeyField);

        /// <summary>
        /// Builds a string with a query that counts the number of records that meet the
        /// current filter conditions.
        /// This is an abstract method to accommodate queries that wrap the SqL query into a view.
        /// </summary>
        /// <returns>
        /// A string containing the count query.
        /// </returns>
        protected abstract string BuildRecordCountQuery();

        /// <summary>
        /// Builds the query that retrieves the distinct number of rows for a field
        /// if the view is refreshed.  This function is called when the user clicks
        /// on a popup menu with a column.
        /// This is an abstract method that is overridden with a
        /// query method specific to the grid.
        /// </summary>
        /// <param name="column">
        /// The column containing the field whose count should be retrieved.
        /// </param>
        /// <returns>
        /// A query string to retrieve the distinct count for the given field.
        /// </returns>
        protected abstract string BuildFilterValuesCountQuery(BrariVanGridColumn column);

        /// <summary>
        /// Builds the query to populate the grid's distinct values list.
        /// This function is called when the user clicks on one of the fields
        /// for a column whose data set exceeds the MaxRows value.
        /// This is an abstract method that is overridden with a
        /// query method specific to the grid.
        /// </summary>
        /// <param name="column">
        /// Column whose values to retrieve
        /// </param>
        /// <returns>
        /// A query string
        /// </returns>
        protected abstract string BuildFilterValuesQuery(BrariVanGridColumn column);

        /// <summary>
        /// Builds the query to produce the set of all columns of the given table
        /// </summary>
        /// <returns>
        /// A query string
        /// </returns>
        protected abstract string BuildAllColumnsQuery(string tableName);
        #endregion

        internal string Table {
            get { return Grid.ActiveViewProperties.TableName; }
        }

        /// <summary>
        /// Gets or sets the credentials object for this grid. The grid uses these credentials to
        /// access the database.
        /// </summary>
        /// <remarks>This property is used to maintain security in relation to the current subscriber
        /// and user operating the grid.</remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false)]
        public SecurityCredentials Credentials {
            get { return _credentials; }
            set { _credentials = value; }
        }

        /// <summary>
        /// Gets the total number of records available for the current data specification.
        /// </summary>
        /// <value>The total number of records in the database for the current data specification.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false)]
        public override int RecordsAvailable {
            get {
                if (ShowRecordCount) {
                    // Query if not yet done
                    if (_recordsAvailable == -1) {
                        string lql = BuildRecordCountQuery();
                        DataSet dataSet = null;
                        dataSet = ExecuteQuery(lql);
                        var dropDownListItems = (BrariVanDataRow)dataSet.Tables[0].Rows[0];
                        _recordsAvailable = (int)dropDownListItems[0];
                    }
                    return _recordsAvailable;
                }
                return -1;
            }
        }

        /// <summary>
        /// Gets the number of records currently loaded in the grid.
        /// </summary>
        /// <value>The number of rows in the grid's data source, or -1 if there is none.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false)]
        public override int RecordsReturned {
            get {
                if (Grid != null && Grid.DataSource != null) {
                    return ((DataTable)Grid.DataSource).Rows.Count;
                }
                return -1;
            }
        }

        /// <summary>
        /// Function to refresh the filter value list for a column.
        /// This function builds the query to populate the grid's distinct values
        /// list.  This function is called when the user clicks on one of the
        /// fields for a column whose data set exceeds the MaxRows value. It then uses
        /// the DataSet based  on the generated query to populate the drop-down
        /// list with the distinct field values.  If the column is a date time column
        /// and if the DecorateDates property of the grid is true then each distinct
        /// date is a 24 hours period starting from 00:00:00.  Dates are only shown once
        /// even if the database contains multiple dates.  If the column is asorted by descending 
        /// date time then the latest date is shown first.
        /// </summary>
        /// <param name="column">
        /// the column object to populate the list with
        /// </param>
        public object[] BuildColumnFilterList(BrariVanGridColumn column) {
            DataSet dataSet = ExecuteQuery(BuildFilterValuesQuery(column));
            ArrayList distinctValues;
            object[] filterOptions;

            // Format DateTime fields
            if (column.ColumnType.Equals(typeof (DateTime)) && column.IsRoundDateTimeInternal) {
                distinctValues = new ArrayList();
                for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++) {
                    var dropDownListItem = (BrariVanDataRow)dataSet.Tables[0].Rows[i];
                    string date = ((DateTime)dropDownListItem[0]).ToShortDateString();
                    if (distinctValues.IndexOf(date) == -1) {
                        distinctValues.Add(date);
                    }
                }
                filterOptions = new object[distinctValues.Count];
                distinctValues.CopyTo(filterOptions);
            }
            else {
                filterOptions = new object[dataSet.Tables[0].Rows.Count];
                if (column.SortOrder == DevExpress.Data.ColumnSortOrder.Descending) {
                    int j = 0;
                    for (int i = dataSet.Tables[0].Rows.Count - 1; i > -1; i--) {
                        var dropDownListItem = (BrariVanDataRow)dataSet.Tables[0].Rows[i];
                        filterOptions[j] = dropDownListItem[0].Value;
                        j++;
                    }
                }
                else {
                    for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++) {
                        var dropDownListItem = (BrariVanDataRow)dataSet.Tables[0].Rows[i];
                        filterOptions[i] = dropDownListItem[0].Value;
                    }
                }
            }

            return filterOptions;
        }

        /// <summary>
        /// Updates the specifications for the query based on the current grid state and data access methods.
        /// </summary>
        public override void UpdateDataSpecification() {
            if (Grid == null || Grid.MainView == null || Grid.ActiveViewProperties == null) {
                throw new NullReferenceException("Null grid encountered");
            }

            var startTickCount = Environment.TickCount;

            Grid.BeginDataUpdate();
            try {
                int queryTickCount;

                // Wait cursor for the scope
                using (new WaitCursor()) {
                    // Build query
                    var query = BuildDataQuery();

                    // Keep track of last query to avoid unnecessary execution of the same query twice
                    if (QueryHasChanged(query)) {
                        // Probably queries for all records again
                        _recordsAvailable = -1;

                        // Update data
                        UpdateGridData(query);

                        queryTickCount = Environment.TickCount;
                        var dataQueryTickCount = _queryTickCount;

                        // Raise stat event
                        if (AllowStats) {
                            RaiseGridDataChanged(new GridDataChangedEventArgs(query,
                                                                              RecordsReturned,
                                                                              RecordsAvailable,
                                                                              queryTickCount - startTickCount,
                                                                              dataQueryTickCount));
                        }
                    }

                    if (ShowRecordCount) {
                        ((BrariVanGridView)Grid.MainView).HasAllRecords = RecordsReturned == RecordsAvailable;
                    }
                    else {
                        ((BrariVanGridView)Grid.MainView).HasAllRecords = (Grid.CurrentMaxRows == -1) || RecordsReturned < Grid.CurrentMaxRows;
                    }
                    _lastQuery = query;
                }
            }
            finally {
                Grid.EndDataUpdate();
            }
        }

        /// <summary>
        /// Requeries and updates specifications for the query based on the current grid state and data access methods.
        /// </summary>
        /// <remarks>Uses the Grid's PrimaryKeyField property value as primary key field name.</remarks>
        /// <param name="primaryKeys">Primary keys for which to refresh data</param>
        public override void RequeryData(int[] primaryKeys) {
            RequeryData(primaryKeys, Grid.PrimaryKeyField);
        }

        /// <summary>
        /// Requeries and updates specifications for the query based on the current grid state and data access methods.
        /// </summary>
        /// <param name="primaryKeys">Primary keys for which to refresh data</param>
        /// <param name="primaryKeyField">The primary key field name containing the primary key value</param>
        public override void RequeryData(int[] primaryKeys, string primaryKeyField) {
            if (Grid == null || Grid.MainView == null || Grid.ActiveViewProperties == null) {
                throw new NullReferenceException("Null grid encountered");
            }
            if (primaryKeys == null || primaryKeys.Length == 0 || string.IsNullOrEmpty(primaryKeyField)) {
                return;
            }
            

            var startTickCount = Environment.TickCount;


            Grid.BeginDataUpdate();
            try {
                // Wait cursor for the scope
                using (new WaitCursor()) {
                    // Probably queries for all records again
                    _recordsAvailable = -1;

                    // Clear column filter drop down cache
                    ((BrariVanGridView)Grid.MainView).ClearColumnFilterCache();

                    // Requery
                    string query = BuildDataQuery(primaryKeys, primaryKeyField);
                    DataSet dataSet = ExecuteQuery(query);
                    SetPrimaryKey(dataSet);

                    // Raise event
                    RaiseGridDataChanging(new GridDataChangingEventArgs(dataSet.Tables[0]));

                    // Update datasource
                    if (Grid.DataSource != null) {
                        var newData = dataSet.Tables[0];
                        var currentData = (DataTable)Grid.DataSource;

                        // If the newData has fewer rows than the primaryKeys list we need to remove rows from the currentData
                        if (primaryKeys.Length > newData.Rows.Count) {
                            foreach (int primaryKey in primaryKeys) {
                                if (!newData.Rows.Contains(primaryKey)) {
                                    // Retrieve the row from the current data
                                    var currentRow = (BrariVanDataRow)currentData.Rows.Find(primaryKey);
                                    if (currentRow != null) {
                                        currentData.Rows.Remove(currentRow);
                                    }
                                }
                            }
                        }

                        // Merge new data
                        currentData.Merge(dataSet.Tables[0]);
                        // Refresh the grid's data table
                        Grid.RefreshDataSource();
                    }
                    else {
                        Grid.DataSource = dataSet.Tables[0];
                    }

                    var queryTickCount = Environment.TickCount;
                    var dataQueryTickCount = _queryTickCount;
                    if (AllowStats) {
                        RaiseGridDataChanged(new GridDataChangedEventArgs(query,
                                                                          RecordsReturned,
                                                                          RecordsAvailable,
                                                                          queryTickCount - startTickCount,
                                                                          dataQueryTickCount));
                    }
                }
            }
            finally {
                Grid.EndDataUpdate();
            }
        }

        internal void SaveChanges() {
            var dt = Grid.DataSource as BrariVanDataTable;
            if (dt != null) {
                var dataTable = dt.GetChanges(DataRowState.Modified);
                if (dataTable != null && SaveGridDataChanges != null) {
                    using (var db = DBSession.OpenNew(Credentials).Connect()) {
                        try {
                            db.BeginTransaction();
                            var e = new SaveGridDataChangesEventArgs(db, dataTable);
                            SaveGridDataChanges(this, e);
                            db.CommitTransaction();
                            // Accept the changes done
                            dt.AcceptChanges();
                        }
                        catch (Exception) {
                            if (db.CurrentTransaction != null) {
                                try {
                                    db.RollbackTransaction();
                                }
                                catch (Exception e) {
                                    BrariVan.Utility.Common.Logging.Log.Error(e);
                                }
                            }
                            throw;
                        }
                        finally {
                            db.Close();
                        }
                    }
                }
            }
        }

        protected override void HookGrid(bool connecting) {
            base.HookGrid(connecting);

            if (Grid == null) {
                return;
            }

            if (!IsDesigning) {
                // Hook/unhook column filter data needed
                if (connecting) {
                    Grid.FilterDataNeeded += GridViewFilterDataNeeded;
                }
                else {
                    Grid.FilterDataNeeded -= GridViewFilterDataNeeded;
                }
            }
        }

        protected override void PopulateAllColumnsView(object sender, PopulateAllColumnsEventArgs e) {
            string query = BuildAllColumnsQuery(e.TableName);
            var dataSet = ExecuteQuery(query);
            Grid.PopulateAllColumnsView(dataSet.Tables[0], e.TableName);
        }

        #region Implementation of our State interface.
        internal override void Reset() {
            _lastQuery = "";
        }
        #endregion

        #region Private Methods
        private void GridViewFilterDataNeeded(object sender, FilterValuesNeededEventArgs e) {
            // Check if we're only checking the array count
            if (e.CountOnly) {
                // Return true if the array count is larger than the max rows available for our evaluation
                e.CountGreaterThenMaxRows = GetFilterValueCount(e.Column);
            }
            else {
                // Get column items
                e.Items = BuildColumnFilterList(e.Column);
            }
        }

        protected int GetFilterValueMaxRows() {
            if (Grid.ActiveViewProperties.MaxFilterValues > -1)
                return Grid.ActiveViewProperties.MaxFilterValues;

            return Grid.CurrentMaxRows;
        }

        private bool GetFilterValueCount(BrariVanGridColumn column) {
            var query = BuildFilterValuesCountQuery(column);
            DataSet dataSet = null;
            dataSet = ExecuteQuery(query);
            var dropDownListItem = (BrariVanDataRow)dataSet.Tables[0].Rows[0];
            var count = (int)dropDownListItem[0];
            return count > GetFilterValueMaxRows();
        }

        // Executes the query against the grid's table, splitting a long IN list into batches
        private DataSet ExecuteQuery(string query) {
            var startTickCount = Environment.TickCount;
            DataSet dataSet = null;

            using(var dataAccess = DataAccessFactory.GetInstance()) {
                string queryMod = query.ToUpper();

                // Query the ids of an IN list in batches of at most MaxBatchSize
                int index = queryMod.IndexOf(" IN (");
                if(index > 0) {
                    var start = index + " IN (".Length;
                    var idlist = query.Substring(start, query.IndexOf(")", start) - start);
                    var ids = idlist.Split(',');
                    for(var i = 0; i < ids.Length; i += MaxBatchSize) {
                        var subCount = (ids.Length - i) > MaxBatchSize ? MaxBatchSize : ids.Length - i;
                        var id_List = "";
                        for(var ci = 0; ci < subCount; ci++) {
                            id_List += "," + ids[ci + i];
                        }
                        id_List = id_List.Remove(0, 1);

                        DataSet eachSet = dataAccess.ExecuteSQLQueryAsDataSet(_credentials, query.Replace(idlist, id_List), Table, true);

                        // Copy the data into new
                        if(dataSet == null) {
                            dataSet = eachSet.Clone();
                        }
                        dataSet.Merge(eachSet);
                    }
                } else {
                    dataSet = dataAccess.ExecuteSQLQueryAsDataSet(_credentials, query, Table, true);
                }
            }

            _queryTickCount = Environment.TickCount - startTickCount;
            return dataSet;
        }

        /// <summary>
        /// Utility function to set which fields are keys for the given dataset table
        /// </summary>
        private void SetPrimaryKey(DataSet dataset) {
            // get the data table we need to work with
            DataTable dataTable = dataset.Tables[0];

            var primaryKeys = new ArrayList();
            for (var i = 0; i < Grid.ActiveViewProperties.KeyFields.Count; i++) {
                if (Grid.ActiveViewProperties.KeyFields[i].IsPrimaryKey) {
                    primaryKeys.Add(dataTable.Columns[Grid.ActiveViewProperties.KeyFields[i].FieldName]);
                }
            }

            var primaryKeyFields = new DataColumn[primaryKeys.Count];
            if (primaryKeys.Count > 0) {
                primaryKeys.CopyTo(primaryKeyFields);
            }

            dataTable.PrimaryKey = primaryKeyFields;
        }

        /// <summary>
        /// Determines whether the grid data should be refreshed based on the query
        /// </summary>
        /// <param name="query">Query</param>
        /// <returns>True if the query should trigger a refresh, otherwise false</returns>
        protected virtual bool QueryHasChanged(string query) {
            var hasChanged = !_lastQuery.Equals(query, StringComparison.CurrentCultureIgnoreCase);
            var queryWithoutOrderBy = "";
            var lastQueryWithoutOrderBy = "";

            if (hasChanged && _recordsAvailable != -1 && RecordsReturned != Grid.CurrentMaxRows) {
                // check if the only change was the sort order (in which case we don't need to query for more records if the query is set to retrieve all records)
                var orderIndex = query.IndexOf(" ORDER BY ");
                if (orderIndex != -1) {
                    queryWithoutOrderBy = query.Remove(orderIndex);
                }
                else {
                    queryWithoutOrderBy = query;
                }

                orderIndex = _lastQuery.IndexOf(" ORDER BY ");
                if (orderIndex != -1) {
                    lastQueryWithoutOrderBy = _lastQuery.Remove(orderIndex);
                }
                else {
                    lastQueryWithoutOrderBy = _lastQuery;
                }

                hasChanged = !lastQueryWithoutOrderBy.Equals(queryWithoutOrderBy, StringComparison.CurrentCultureIgnoreCase);
            }

            return hasChanged;
        }

        /// <summary>
        /// Method to update the grid data based on the provided query.
        /// </summary>
        /// <param name="query">Query to execute on the database</param>
        protected virtual void UpdateGridData(string query) {
            Grid.BeginUpdate();
            try {
                DataSet dataSet = ExecuteQuery(query);
                SetPrimaryKey(dataSet);

                // Raise event
                RaiseGridDataChanging(new GridDataChangingEventArgs(dataSet.Tables[0]));

                // Update grid
                Grid.DataSource = dataSet.Tables[0];
            }
            finally {
                Grid.EndUpdate();
            }
        }

        #endregion
    }

    /// <summary>
    /// EventArgs class used by BrariVanGrid possibly sent to an installed delegate before data actually is being loaded within the grid
    /// </summary>
    /// <remarks>This event is raised before data is loaded in the grid</remarks>
    public class BeforeFilterDataNeededEventArgs : EventArgs {
        #region Variable Declarations

        private bool _cancel;
        private DevExpress.XtraEditors.Controls.ComboBoxItemCollection _items;
        private BrariVanGridColumn _column;

        #endregion

        #region Constructors/Destructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public BeforeFilterDataNeededEventArgs(BrariVanGridColumn col, DevExpress.XtraEditors.Controls.ComboBoxItemCollection items, bool cancel) {
            _cancel = cancel;
            _column = col;
            _items = items;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets whether the operation is cancelled
        /// </summary>
        public bool Cancel {
            get { return _cancel; }
            set { _cancel = value; }
        }

        /// <summary>
        /// Gets the column
        /// </summary>
        public BrariVanGridColumn Column {
            get { return _column; }
        }

        /// <summary>
        /// Gets a list of combobox items used to populate the drop down.
        /// </summary>
        public DevExpress.XtraEditors.Controls.ComboBoxItemCollection Items {
            get { return _items; }
        }

        #endregion
    }
}
