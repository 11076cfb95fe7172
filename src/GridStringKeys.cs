namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// An enumeration of GridStringId key values available to be passed to GridStyle objects
    /// </summary>
    public enum GridStringKeys
    {
        /// <summary>
        /// Full expand
        /// </summary>
        FullExpand = 385,
        /// <summary>
        /// Full colapse
        /// </summary>
        FullCollapse = 386,
        /// <summary>
        /// Clear grouping
        /// </summary>
        ClearGrouping = 387,
        /// <summary>
        /// Sort ascending
        /// </summary>
        SortAscending = 388,
        /// <summary>
        /// Sort descending
        /// </summary>
        SortDescending = 389,
        /// <summary>
        /// Clear sorting
        /// </summary>
        ClearSorting = 390,
        /// <summary>
        /// Group box
        /// </summary>
        GroupBox = 391,
        /// <summary>
        /// Group
        /// </summary>
        Group = 392,
        /// <summary>
        /// Customization
        /// </summary>
        Customization = 393,
        /// <summary>
        /// Best fit
        /// </summary>
        BestFit = 394,
        /// <summary>
        /// Filter
        /// </summary>
        Filter = 395,
        /// <summary>
        /// All
        /// </summary>
        All = 403,
        /// <summary>
        /// Custom
        /// </summary>
        Custom = 404,
        /// <summary>
        /// Blanks
        /// </summary>
        Blanks = 405,
        /// <summary>
        /// Non-blanks
        /// </summary>
        NonBlanks = 406,
        /// <summary>
        /// Group panel text
        /// </summary>
        GroupPanelText = 407,
        /// <summary>
        /// Filter: ==
        /// </summary>
        FilterEQU = 408,
        /// <summary>
        /// Filter: !=
        /// </summary>
        FilterNEQ = 409,
        /// <summary>
        /// Filter >
        /// </summary>
        FilterGT = 410,
        /// <summary>
        /// Filter: >=
        /// </summary>
        FilterGTE = 411,
        /// <summary>
        /// Filter: &lt;
        /// </summary>
        FilterLT = 412,
        /// <summary>
        /// Filter: &lt;=
        /// </summary>
        FilterLTE = 413,
        /// <summary>
        /// Filter: Like
        /// </summary>
        FilterLike = 414,
        /// <summary>
        /// Filter: Not like
        /// </summary>
        FilterNotLike = 415,
        /// <summary>
        /// Filter: And
        /// </summary>
        FilterAnd = 416,
        /// <summary>
        /// Filter: Or
        /// </summary>
        FilterOr = 417,
        /// <summary>
        /// Ungroup
        /// </summary>
        Ungroup = 444,
        /// <summary>
        /// X of Y records
        /// </summary>
        XofYRecords = 445,

        /// <summary>
        /// Strings that are used on the Manage Views dialog.
        /// </summary>
        SystemView = 653,
        /// <summary>
        /// User Defined View
        /// </summary>
        UserDefinedView = 6924,
        /// <summary>
        /// Published View
        /// </summary>
        PublishedView = 655,
        /// <summary>
        /// IsNull
        /// </summary>
        IsNull = 656,
        /// <summary>
        /// IsNotNull
        /// </summary>
        IsNotNull = 657,

        /// <summary>
        /// Strings that are used in the filter drop-down on dates, i.e. ==today.
        /// </summary>
        ThisMonth = 658,
        /// <summary>
        /// LastMonth
        /// </summary>
        LastMonth = 659,
        /// <summary>
        /// NextMonth
        /// </summary>
        NextMonth = 660,
        /// <summary>
        /// ThisWeek
        /// </summary>
        ThisWeek = 661,
        /// <summary>
        /// LastWeek
        /// </summary>
        LastWeek = 662,
        /// <summary>
        /// NextWeek
        /// </summary>
        NextWeek = 663,
        /// <summary>
        /// Now
        /// </summary>
        Now = 664,
        /// <summary>
        /// Today
        /// </summary>
        Today = 665,
        /// <summary>
        /// Tomorrow
        /// </summary>
        Tomorrow = 666,
        /// <summary>
        /// Yesterday
        /// </summary>
        Yesterday = 667,

        /// <summary>
        /// Strings used only in exports. Not used anywhere else.
        /// </summary>
        CurrentUser = 668,
        /// <summary>
        /// TextDocuments
        /// </summary>
        TextDocuments = 669,
        /// <summary>
        /// Excel 9 workbooks
        /// </summary>
        ExcelWorkBooks = 670,
        /// <summary>
        /// HTML documents
        /// </summary>
        HtmlDocuments = 671,
        /// <summary>
        /// Export grid contents
        /// </summary>
        ExportGridContents = 672,

        /// <summary>
        /// Used to describe a view in column chooser, for example: &lt;Current View&gt;.
        /// </summary>
        CurrentView = 673,
        /// <summary>
        /// Used for Grid System named objects, for example: &lt;Default&gt;.
        /// </summary>
        Default = 674,

        /// <summary>
        /// Auto-filter row
        /// </summary>
        AutoFilterRow = 675,

        /// <summary>
        /// Corrupted
        /// </summary>
        Corrupted = 676,

        /// <summary>
        /// DeleteViewDialogTitle
        /// </summary>
        DeleteViewDialogTitle = 639,
        /// <summary>
        /// DeleteViewDialogPrompt
        /// </summary>
        DeleteViewDialogPrompt = 640,
        /// <summary>
        /// DuplicateViewDialogTitle
        /// </summary>
        DuplicateViewDialogTitle = 641,
        /// <summary>
        /// DuplicateViewDialogPrompt
        /// </summary>
        DuplicateViewDialogPrompt = 642,
        /// <summary>
        /// ViewMismatchDialogTitle
        /// </summary>
        ViewMismatchDialogTitle = 643,
        /// <summary>
        /// ViewMismatchDialogPrompt
        /// </summary>
        ViewMismatchDialogPrompt = 644,

        /// <summary>
        /// RetrieveAllRecords
        /// </summary>
        RetrieveAllRecords = 691,
        /// <summary>
        /// LoadingData
        /// </summary>
        LoadingData = 692,
        /// <summary>
        /// OverwriteViewDialogTitle
        /// </summary>
        OverwriteViewDialogTitle = 693,
        /// <summary>
        /// OverwriteViewDialogPrompt
        /// </summary>
        OverwriteViewDialogPrompt = 694,
        ViewFailureCaption = 695,
        StaleDataOnActiveView = 696,
        RevertToPreviousView = 697,

        /// <summary>
        /// MenuPrint
        /// </summary>
        PrintGridContents = 2297,
        /// <summary>
        /// MenuFooterCount
        /// </summary>
        MenuFooterCount = 5022,
        /// <summary>
        /// MenuColumnBestFitAllColumns
        /// </summary>
        MenuColumnBestFitAllColumns = 6101,
        /// <summary>
        /// ExecutionTimeStatus
        /// </summary>
        ExecutionTimeStatus = 6435,
        /// <summary>
        /// RecordsX
        /// </summary>
        RecordsX = 6473,
        /// <summary>
        /// MoreRecordsLink
        /// </summary>
        MoreRecordsLink = 6889
    }
}
