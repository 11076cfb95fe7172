/*
 * Holds compile-time values for the WinForms layer: designer spacing, a help-context sentinel,
 * designer category names, two message catalogue ids, English texts for errors and designer
 * descriptions, and string keys naming work order properties and detail fields. Every member is a
 * const, so each use is copied into the calling code when it compiles, and an edit reaches callers
 * only when they are rebuilt. The members share no state and need no call order.
 */
using System;

namespace BrariVan.Application.Framework.WinForms
{

    /// <summary>
    /// Static and internal, so it cannot be instantiated and is visible only inside its own
    /// assembly unless that assembly exposes its internals.
    /// </summary>
    internal static class Constants
    {

        #region designer constants ...

        /// <summary>
        ///  Standard spacing between controls in a container control
        /// </summary>
        public const int StandardControlPadding = 10;

        /// <summary>
        /// Standard spacing between the control and the right edge of the container control
        /// </summary>
        public const int StandardRightMargin = 5;

        /// <summary>
        /// UI framework helpcontextid should be -1 when the control has no help context id or when the control does
        /// not want to show up in the context menu of available help.
        /// </summary>
        public const int EmptyHelpContextId = -1;

        #endregion

        #region Designer property categories

        /// <summary>
        /// Behavior
        /// </summary>
        public const string Behavior = "Behavior";

        /// <summary>
        /// Action
        /// </summary>
        public const string Action = "Action";

        /// <summary>
        /// Appearance
        /// </summary>
        public const string Appearance = "Appearance";

        
        #endregion Designer property categories
    

        #region message catalogue fields

        /// <summary>
        /// Numeric ids into a message catalogue rather than display text; the title and message
        /// entries sit at consecutive ids.
        /// </summary>
        internal const int InsufficientRightsToOpenDialogTitle = 4678;
        internal const int InsufficientRightsToOpenDialogMessage = 4679;

        #endregion message catalogue fields

        #region text constants

        /// <summary>
        /// Plain English literals, not catalogue ids, so these texts do not go through the
        /// catalogue lookup the ids above need.
        /// </summary>
        internal const string InvalidPageName = "The page name cannot be null or an empty string";
        internal const string InvalidPage = "The page cannot be null and must be unique";
        /// <summary>
        /// Contains a {0} placeholder, so it has to pass through string.Format with one argument;
        /// printed raw, the braces appear literally.
        /// </summary>
        internal const string PageNameMustBeUnique = "The page name must be unique.  A {0} already exits on this tab control";
        /// <summary>
        /// Names a specific third-party item type in its text, so the message and the accepted type
        /// have to change together.
        /// </summary>
        internal const string InvalidPopUpMenuItemType = "MenuItems must be of type DevExpress.XtraBars.BarCheckItem";

        /// <summary>
        /// Sentences describing tab control properties and events, phrased for a designer's
        /// property grid.
        /// </summary>
        internal const string MinimizeMaximizeVisible = "Defines whether the tab control will have a minimize button";
        internal const string TabControlMinimized = "Occurs when tab control has been minimized";
        internal const string TabControlMaximized = "Occurs when tab control has been maximized";
        internal const string PageDisplayedChanging = "Occurs when a tab page display status is about to change";
        internal const string PageDisplayChanged = "Occurs when a tab page display status just changed";
        /// <summary>
        /// One description covers three cases: a page added, made available or displayed.
        /// </summary>
        internal const string PageAdded = "Occurs under the following conditions: a tab page has been added, made available or displayed.";
        internal const string PageRemoved = "Occurs when a tab page has been removed";
        /// <summary>
        /// Rejection text for an empty tab name in page event arguments.
        /// </summary>
        internal const string PageEventArgsEmptyTabName = "Tab name cannot be empty for PageEventArgs";

        internal const string AvailableTabPages = "TabPages cannot be added via the designer.  Pages may be added programmatically.  For an example, see the BrariVanTabControl test projects.";

        internal const string TabSelectionMenuVisible = "Defines whether a context menu of available tab pages is available.";
        internal const string TabControlBorderStyle = "Gets or sets the tab control's border style.";
        internal const string BorderStylePage = "Gets or sets the border style of all the tab pages.";
        internal const string ExpandCollapseRightPanel = "Occurs when user selects the corresponding item in the menu.";
        internal const string SelectedPageChanged = "Fires after the selected tab page has been changed.";
        internal const string AutoSaveSettings = "Defines whether the tab control saves the layout settings automatically.";
        internal const string UseUserSettings = "Defines whether the tab control's layout settings should be restored.";


        /// <summary>
        /// Names the only two allowed target controls.
        /// </summary>
        public const string InvalidControlToDisplayPageIn = "controlToDisplayPageIn can only be Main or Secondary";

        /// <summary>
        /// The width is a percentage of the leftmost tab control's space, not a pixel count.
        /// </summary>
        public const string MainTabControlWidthDescription = "Gets and sets the main tab control width.  This is a percentage of the total space occupied by the left most tab control";
        /// <summary>
        /// Main and secondary descriptions state the same rule from each side: only the secondary
        /// control can be minimized.
        /// </summary>
        public const string MainTabControlPropertyDescription = "Gets the main tab control.  The main tab control is the tab control that can not be minimized.";
        public const string SecondaryTabControlPropertyDescription = "Gets the secondary tab control.  The secondary tab control is the one that can be minimized.";

        #region workorder_detail_descriptions constants

        /// <summary>
        /// Keys are plain strings, so a spelling mismatch with the names they are matched against
        /// shows up only at run time, not at compile time.
        /// </summary>
        public const string Workorder_Property_Summary = "Summary";
        public const string Workorder_Property_Priority = "Priority";
        public const string Workorder_Property_Status = "Status";
        public const string Workorder_Property_AssignedTo = "AssignedTo";
        public const string Workorder_Property_Description = "Description";
        public const string Workorder_Property_Notes = "Notes";
        public const string Workorder_Property_DueDate = "DueDate";
        public const string Workorder_Property_Location = "Location";
        public const string Workorder_Property_Type = "Type";
        public const string Workorder_Property_Subtype = "Subtype";
        public const string Workorder_Property_CreationDate = "CreationDate";

        /// <summary>
        /// Keys for a detail row's id, a header flag and an empty marker.
        /// </summary>
        public const string Workorder_Detail_WOId = "WOId";
        public const string Workorder_Detail_IsHeader = "IsHeader";
        public const string Workorder_Detail_Empty = "Empty";

        public const string Workorder_Detail_Field1 = "Field1";
        public const string Workorder_Detail_Field2 = "Field2";
        public const string Workorder_Detail_Field3 = "Field3";
        
        /// <summary>
        /// IsHeader and Description repeat the text of Workorder_Detail_IsHeader and
        /// Workorder_Property_Description, so the string alone does not tell which group a key came
        /// from.
        /// </summary>
        public const string Workorder_Desc_IsHeader = "IsHeader";
        public const string Workorder_Desc_Description = "Description";
        public const string Workorder_Desc_Text = "Text";

        #endregion

        #endregion text constants
        
    }

    
}
