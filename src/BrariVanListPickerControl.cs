using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.Data;

using BrariVan.Application.Framework.AOM;
using BrariVan.Core.BOM;
using BrariVan.Core.Localization;
using BrariVan.Framework.ErrorHandling;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    ///    BrariVanListPickerControl
    /// </summary>
    /// <Intent_Summary>
    ///    This control is used to allow selection of items from a list and move them to another list.
    /// </Intent_Summary>
    public partial class BrariVanListPickerControl : BrariVanPanel
    {      
        #region fields
        public IList _sourceList;
        public IList _pickedList;
        private string _filterSourceList;
        private List<String> _fieldNamesToHide = new List<String>();
        private List<String> _fieldNamesToAlwaysShow = new List<String>();
        #endregion

        #region constructor
        public BrariVanListPickerControl()
        {
            InitializeComponent();
        }
        #endregion

        #region public events
        public event EventHandler SelectedItemsChanged;
        #endregion

        #region public properties
        public int SourceListTitleMetadataId
        {
            get { return base.GetMetadataId(sourceListLabel); }
            set { base.SetMetadataId(sourceListLabel, value); }
        }

        public int PickedListTitleMetadataId
        {
            get { return base.GetMetadataId(pickedListLabel); }
            set { base.SetMetadataId(pickedListLabel, value); }
        }
        public IList SourceList
        {
            get { return _sourceList; }
            set { _sourceList = value; }
        }

        public IList PickedList
        {
            get { return _pickedList; }
            set { _pickedList = value; }
        }

        public string FilterSourceList
        {
            get { return _filterSourceList; }
            set { _filterSourceList = value; }
        }

        public List<String> FieldNamesToHide
        {
            get { return _fieldNamesToHide; }
            set { _fieldNamesToHide = value; }
        }

        public List<String> FieldNamesToAlwaysShow
        {
            get { return _fieldNamesToAlwaysShow; }
            set { _fieldNamesToAlwaysShow = value; }
        }
        #endregion

        #region public methods
        public void LoadGrids()
        {
            sourceListGrid.AutoLoadViews = false;
            sourceListGrid.FinalizeGrid();
            sourceListGrid.InitializeGrid(TDE.Credentials, _sourceList);
            sourceListGrid.ActiveView.OptionsView.ColumnAutoWidth = true;
            sourceListGrid.ActiveView.OptionsView.ShowColumnHeaders = false;
            SetupHiddenAndVisibleFields(sourceListGrid);

            if (!String.IsNullOrEmpty(this.FilterSourceList))
            {
                sourceListGrid.ActiveViewDefinition.Filter = this.FilterSourceList;
            }

            pickedListGrid.AutoLoadViews = false;
            pickedListGrid.FinalizeGrid();
            pickedListGrid.InitializeGrid(TDE.Credentials, _pickedList);
            pickedListGrid.ActiveView.OptionsView.ColumnAutoWidth = true;
            pickedListGrid.ActiveView.OptionsView.ShowColumnHeaders = false;
            SetupHiddenAndVisibleFields(pickedListGrid);

            EnableSelectionArrows();
            EnableUnselectArrows();
        }
        #endregion

        #region private methods
        private void SetupHiddenAndVisibleFields(BrariVanGrid grid)
        {
            //Add fields for hiding to grid:
            FieldObject hideField;

            foreach (string fieldNameToHide in this.FieldNamesToHide)
            {
                hideField = new FieldObject(fieldNameToHide);
                grid.ViewDefinitions[0].HiddenFields.Add(hideField);
            }
            
            //Add fields for always showing to grid:
            FieldObject alwaysShowField;
           
            foreach (string fieldNameToAlwaysShow in this.FieldNamesToAlwaysShow)
            {
                alwaysShowField = new FieldObject(fieldNameToAlwaysShow);
                grid.ViewDefinitions[0].DefaultFields.Add(alwaysShowField);
            }
        }

        private void OnSourceGridSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            EnableSelectionArrows();
        }

        private void EnableSelectionArrows()
        {
            selectOneButton.Enabled = sourceListGrid.SelectedDataRowCount > 0;
        }

        private void OnPickedListSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            EnableUnselectArrows();
        }

        private void EnableUnselectArrows()
        {
            removeOneButton.Enabled = pickedListGrid.SelectedDataRowCount > 0;
        }

        private void OnSelectItems(object sender, EventArgs e)
        {
            MoveSelectedItems(SourceList, PickedList, sourceListGrid.SelectedRows);
        }

        private void TransferItems(IList sourceList, IList targetList)
        {
            foreach (object node in sourceList)
            {
                targetList.Add(node);
            }
            
            sourceList.Clear();

            EnableSelectionArrows();
            EnableUnselectArrows();
            FireSelectedItemsChangedEvent();
        }

        private void OnUnSelectItems(object sender, EventArgs e)
        {
            MoveSelectedItems(PickedList, SourceList, pickedListGrid.SelectedRows);
        }

        private void MoveSelectedItems(IList sourceList, IList targetList, object[] selectedRows)
        {
            foreach (object obj in selectedRows)
            {
                targetList.Add(obj);
            }

            foreach (object objToRemove in selectedRows)
            {
                sourceList.Remove(objToRemove);
            }

            EnableSelectionArrows();
            EnableUnselectArrows();
            FireSelectedItemsChangedEvent();
        }

        private void FireSelectedItemsChangedEvent()
        {
            if (SelectedItemsChanged != null)
            {
                SelectedItemsChanged(this, new EventArgs());
            }
        }
        #endregion
    }
}
