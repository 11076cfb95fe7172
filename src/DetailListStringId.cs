using System;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Defines value that are to be set to the XtraGrid property:
    /// GridView.OptionsDetail.DetailListStringId;
    /// </summary>
    public enum DetailListStringId
    {
        /// <summary>
        /// "Arrange by" The string shown in the field list's footer that allows to select an allocated column for sorting.
        /// </summary>
        ArrangeBy = 1662,
        /// <summary>
        /// "Sort By Date (Newest First)"-The string displayed in the menu for comparing two records by a DateTime value in decreasing order.
        /// </summary>
        SortDateDescending = 1663,
        /// <summary>
        /// "Sort By Date (Oldest First)"-The string displayed in the menu for comparing two records by a DateTime value in increasing order.
        /// </summary>
        SortDateAscending = 1664,
        /// <summary>
        /// "Sort By Text (A To Z)"-The string displayed in the menu for comparing two records by a String value in increasing order.
        /// </summary>
        SortStringAscending = 1665,
        /// <summary>
        /// "Sort By Text (Z To A)"-The string displayed in the menu for comparing two records by a String value in decreasing order.
        /// </summary>
        SortStringDescending = 1666,
        /// <summary>
        /// "Sort By Priority and Status"-The string displayed in the menu for comparing by Priority then by Status
        /// </summary>
        SortMiscAscending = 1667,
        /// <summary>
        /// "Sort By Status and Priority"-The string displayed in the menu for comparing by Status then by Priority
        /// </summary>
        SortMiscDescending = 1668
    }
}
