/*
 * Shows a data source supplied by the caller instead of loading data itself. The DataSource setter
 * only stores the object. UpdateDataSpecification later hands it to the grid, raising the changing
 * event first, and then reports counts when statistics are allowed. Both counts read the main
 * view's data row count.
 */
namespace BrariVan.Application.Framework.WinForms
{
    using System.ComponentModel;

    public class ExternalGridData : BaseGridData
    {
        private object _dataSource;

        /// <summary>
        /// Builds the column list from the stored source and sets each column to take its filter
        /// values from the grid.
        /// </summary>
        protected override void PopulateAllColumnsView(object sender, PopulateAllColumnsEventArgs e)
        {
            base.Grid.PopulateAllColumnsView(this._dataSource, e.TableName);
            foreach (BrariVanGridColumn column in base.Grid.AllColumnsView(e.TableName).Columns)
            {
                column.FilterValueMode = FilterValueMode.Grid;
            }
        }

        public override void UpdateDataSpecification()
        {
            // Reassigns only when the reference differs, so a repeated call raises no changing
            // event. The try/finally guarantees EndUpdate matches BeginUpdate even if a handler
            // throws.
            if (base.Grid.DataSource != this._dataSource)
            {
                base.Grid.BeginUpdate();
                try
                {
                    base.RaiseGridDataChanging(new GridDataChangingEventArgs(this._dataSource));
                    base.Grid.DataSource = this._dataSource;
                }
                finally
                {
                    base.Grid.EndUpdate();
                }
            }
            if (base.AllowStats)
            {
                base.RaiseGridDataChanged(new GridDataChangedEventArgs("", this.RecordsReturned, this.RecordsAvailable, 0, 0));
            }
        }

        [Category("Data"), DefaultValue(""), AttributeProvider(typeof(IListSource)), Description("Gets or sets the grid control's data source.")]
        public new object DataSource
        {
            get
            {
                return this._dataSource;
            }
            set
            {
                this._dataSource = value;
            }
        }

        public override int RecordsAvailable
        {
            get
            {
                return base.Grid.MainView.DataRowCount;
            }
        }

        public override int RecordsReturned
        {
            get
            {
                return base.Grid.MainView.DataRowCount;
            }
        }
    }
}
