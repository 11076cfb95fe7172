// Stand-in for DevExpress (XtraGrid.Localization): the grid's strings, handed out by the active localizer.
using System;
using System.Collections.Generic;

namespace DevExpress.XtraGrid.Localization
{
    public enum GridStringId
    {
        PopupFilterAll,
        PopupFilterCustom,
        PopupFilterBlanks,
        PopupFilterNonBlanks,
        FilterCustomDialog,
        CustomFilterDialogRadioAnd,
        CustomFilterDialogRadioOr,
        CustomFilterDialogConditionEQU,
        CustomFilterDialogConditionNEQ,
        CustomFilterDialogConditionGT,
        CustomFilterDialogConditionGTE,
        CustomFilterDialogConditionLT,
        CustomFilterDialogConditionLTE,
        CustomFilterDialogConditionBlanks,
        CustomFilterDialogConditionNonBlanks,
        CustomFilterDialogConditionLike,
        CustomFilterDialogConditionNotLike,
        GridGroupPanelText,
        MenuColumnSortAscending,
        MenuColumnSortDescending,
        MenuColumnClearSorting,
        MenuColumnGroup,
        MenuColumnUnGroup,
        MenuColumnColumnCustomization,
        MenuColumnBestFit,
        MenuColumnBestFitAllColumns,
        MenuColumnFilterEditor,
        MenuColumnClearFilter,
        MenuColumnGroupBox,
        MenuGroupPanelFullExpand,
        MenuGroupPanelFullCollapse,
        MenuGroupPanelClearGrouping,
        MenuFooterCountGroupFormat
    }

    /// <summary>Hands out the grid's strings; set <see cref="Active"/> to a derived localizer to change them.</summary>
    public class GridLocalizer
    {
        private static GridLocalizer _active;

        /// <summary>
        /// The text here is fixed English whatever the UI culture, unlike DevExpress, whose default
        /// localizer reads these strings from resources and so shows the ones a satellite assembly
        /// translates for the current UI culture.
        /// </summary>
        private static readonly Dictionary<GridStringId, string> Defaults = new Dictionary<GridStringId, string>
        {
            { GridStringId.PopupFilterAll, "(All)" },
            { GridStringId.PopupFilterCustom, "(Custom)" },
            { GridStringId.PopupFilterBlanks, "(Blanks)" },
            { GridStringId.PopupFilterNonBlanks, "(Non blanks)" },
            { GridStringId.FilterCustomDialog, "Custom AutoFilter" },
            { GridStringId.CustomFilterDialogRadioAnd, "And" },
            { GridStringId.CustomFilterDialogRadioOr, "Or" },
            { GridStringId.CustomFilterDialogConditionEQU, "equals" },
            { GridStringId.CustomFilterDialogConditionNEQ, "does not equal" },
            { GridStringId.CustomFilterDialogConditionGT, "is greater than" },
            { GridStringId.CustomFilterDialogConditionGTE, "is greater than or equal to" },
            { GridStringId.CustomFilterDialogConditionLT, "is less than" },
            { GridStringId.CustomFilterDialogConditionLTE, "is less than or equal to" },
            { GridStringId.CustomFilterDialogConditionBlanks, "blanks" },
            { GridStringId.CustomFilterDialogConditionNonBlanks, "non blanks" },
            { GridStringId.CustomFilterDialogConditionLike, "like" },
            { GridStringId.CustomFilterDialogConditionNotLike, "not like" },
            { GridStringId.GridGroupPanelText, "Drag a column header here to group by that column" },
            { GridStringId.MenuColumnSortAscending, "Sort Ascending" },
            { GridStringId.MenuColumnSortDescending, "Sort Descending" },
            { GridStringId.MenuColumnClearSorting, "Clear Sorting" },
            { GridStringId.MenuColumnGroup, "Group By This Column" },
            { GridStringId.MenuColumnUnGroup, "UnGroup" },
            { GridStringId.MenuColumnColumnCustomization, "Column Chooser" },
            { GridStringId.MenuColumnBestFit, "Best Fit" },
            { GridStringId.MenuColumnBestFitAllColumns, "Best Fit (all columns)" },
            { GridStringId.MenuColumnFilterEditor, "Filter Editor..." },
            { GridStringId.MenuColumnClearFilter, "Clear Filter" },
            { GridStringId.MenuColumnGroupBox, "Group By Box" },
            { GridStringId.MenuGroupPanelFullExpand, "Full Expand" },
            { GridStringId.MenuGroupPanelFullCollapse, "Full Collapse" },
            { GridStringId.MenuGroupPanelClearGrouping, "Clear Grouping" },
            { GridStringId.MenuFooterCountGroupFormat, "Count={0}" }
        };

        public static GridLocalizer Active
        {
            get { return _active ?? (_active = new GridLocalizer()); }
            set { _active = value; }
        }

        public virtual string GetLocalizedString(GridStringId id)
        {
            string text;
            return Defaults.TryGetValue(id, out text) ? text : id.ToString();
        }
    }
}
