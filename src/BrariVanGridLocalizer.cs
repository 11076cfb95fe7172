using DevExpress.XtraGrid.Localization;
using BrariVan.Core.Localization;


namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// A BrariVan implementation of the GridLocalizer.  This localizer is used when
    /// a GridControl is created and should only contain overrides of strings that are
    /// not supported out of the box by BrariVans Localization class.  For example, since
    /// the default GridLocalizer implementation does not have have strings for "Ascending",
    /// "Descending" and "Ungroup", these strings need overriden and supplided from BrariVans
    /// Resource file.
    /// </summary>
    public class BrariVanGridLocalizer : GridLocalizer
    {
        // Member that stores our localizer, retreives on-demand
        private ILocalizer _localizer;
        internal ILocalizer Localizer
        {
            get
            {
                // If they haven't given us a localizer, use the default localizer.
                if (_localizer == null)
                {
                    _localizer = Localization.GetDefaultLocalizer();
                }
                return _localizer;
            }
        }

        #region Public Helper Functions Specfically for our Calling Classes ****

        /// <summary>
        /// Since the Grid does not have a global localizer (like WinForms has CultureInfo.CurrentCulture),
        /// we create this helper functin to allow us to pass the aliaskey along and get the culture specific string.
        /// </summary>
        /// <param name="aliasKey"></param>
        /// <returns></returns>
        public string GetLocalizedFilterAlias(string aliasKey)
        {
            if (aliasKey == string.Format(AliasedFilter.MonthFilterAlias, 0))
            {
                return GetLocalizedString(GridStringKeys.ThisMonth);
            }
            else if (aliasKey == string.Format(AliasedFilter.MonthFilterAlias, -1))
            {
                return GetLocalizedString(GridStringKeys.LastMonth);
            }
            else if (aliasKey == string.Format(AliasedFilter.MonthFilterAlias, 1))
            {
                return GetLocalizedString(GridStringKeys.NextMonth);
            }
            else if (aliasKey == string.Format(AliasedFilter.WeekFilterAlias, 0))
            {
                return GetLocalizedString(GridStringKeys.ThisWeek);
            }
            else if (aliasKey == string.Format(AliasedFilter.WeekFilterAlias, -1))
            {
                return GetLocalizedString(GridStringKeys.LastWeek);
            }
            else if (aliasKey == string.Format(AliasedFilter.WeekFilterAlias, 1))
            {
                return GetLocalizedString(GridStringKeys.NextWeek);
            }
            else if (aliasKey == AliasedFilter.NowFilterAlias)
            {
                return GetLocalizedString(GridStringKeys.Now);
            }
            else if (aliasKey == string.Format(AliasedFilter.DayFilterAlias, 0))
            {
                return GetLocalizedString(GridStringKeys.Today);
            }
            else if (aliasKey == string.Format(AliasedFilter.DayFilterAlias, 1))
            {
                return GetLocalizedString(GridStringKeys.Tomorrow);
            }
            else if (aliasKey == string.Format(AliasedFilter.DayFilterAlias, -1))
            {
                return GetLocalizedString(GridStringKeys.Yesterday);
            }
            else if (aliasKey == AliasedFilter.CurrentUserFilterAlias)
            {
                return GetLocalizedString(GridStringKeys.CurrentUser);
            }
            return aliasKey;
        }


        /// <summary>
        /// Returns a localized string
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string GetLocalizedString(GridStringKeys key)
        {
            return GetLocalizedString((int)key);
        }

        /// <summary>
        /// Returns a localized string
        /// </summary>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public string GetLocalizedString(GridStringKeys key, string defaultValue)
        {
            return GetLocalizedString((int)key, defaultValue);
        }


        /// <summary>
        /// Returns a localized string
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string GetLocalizedString(int key)
        {
            return Localizer.GetLabelLocalized(key);
        }

        /// <summary>
        /// Returns a localized string
        /// </summary>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public string GetLocalizedString(int key, string defaultValue)
        {
            return Localizer.GetLabelLocalized(key, defaultValue);
        }


        /// <summary>
        /// Returns a localized string
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string GetLocalizedString(string key)
        {
            return Localizer.GetResourceString(key);
        }

        #endregion


        /// <summary>
        /// Override GetLocalizedString to provide strings for some ID's that don't have specific
        /// localizations from our Localization class.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public override string GetLocalizedString(GridStringId id)
        {
            switch (id)
            {
                // these are part of the filter popup
                case GridStringId.PopupFilterAll:
                    return GetLocalizedString(GridStringKeys.All);
                case GridStringId.PopupFilterCustom:
                    return GetLocalizedString(GridStringKeys.Custom);
                case GridStringId.PopupFilterBlanks:
                    return GetLocalizedString(GridStringKeys.Blanks);
                case GridStringId.PopupFilterNonBlanks:
                    return GetLocalizedString(GridStringKeys.NonBlanks);

                // These next ones are various parts of the grid context menus 
                case GridStringId.MenuColumnSortAscending:
                    return GetLocalizedString(GridStringKeys.SortAscending);
                case GridStringId.MenuColumnSortDescending:
                    return GetLocalizedString(GridStringKeys.SortDescending);
                case GridStringId.MenuColumnGroup:
                    return GetLocalizedString(GridStringKeys.Group);
                case GridStringId.MenuColumnColumnCustomization:
                    return GetLocalizedString(GridStringKeys.Customization);
                case GridStringId.MenuColumnBestFit:
                    return GetLocalizedString(GridStringKeys.BestFit);
                case GridStringId.MenuColumnFilterEditor:
                    return GetLocalizedString(GridStringKeys.Filter);
                case GridStringId.MenuColumnGroupBox:
                    return GetLocalizedString(GridStringKeys.GroupBox);
                case GridStringId.MenuColumnClearSorting:
                    return GetLocalizedString(GridStringKeys.ClearSorting);
                case GridStringId.MenuGroupPanelFullExpand:
                    return GetLocalizedString(GridStringKeys.FullExpand);
                case GridStringId.MenuGroupPanelFullCollapse:
                    return GetLocalizedString(GridStringKeys.FullCollapse);
                case GridStringId.MenuGroupPanelClearGrouping:
                    return GetLocalizedString(GridStringKeys.ClearGrouping);

                // These next ones are various parts of the custom filter dialog
                case GridStringId.CustomFilterDialogRadioAnd:
                    return GetLocalizedString(GridStringKeys.FilterAnd);
                case GridStringId.CustomFilterDialogRadioOr:
                    return GetLocalizedString(GridStringKeys.FilterOr);
                case GridStringId.CustomFilterDialogConditionEQU:
                    return GetLocalizedString(GridStringKeys.FilterEQU);
                case GridStringId.CustomFilterDialogConditionNEQ:
                    return GetLocalizedString(GridStringKeys.FilterNEQ);
                case GridStringId.CustomFilterDialogConditionGT:
                    return GetLocalizedString(GridStringKeys.FilterGT);
                case GridStringId.CustomFilterDialogConditionGTE:
                    return GetLocalizedString(GridStringKeys.FilterGTE);
                case GridStringId.CustomFilterDialogConditionLT:
                    return GetLocalizedString(GridStringKeys.FilterLT);
                case GridStringId.CustomFilterDialogConditionLTE:
                    return GetLocalizedString(GridStringKeys.FilterLTE);
                case GridStringId.CustomFilterDialogConditionBlanks:
                    return GetLocalizedString(GridStringKeys.Blanks);
                case GridStringId.CustomFilterDialogConditionNonBlanks:
                    return GetLocalizedString(GridStringKeys.NonBlanks);
                case GridStringId.CustomFilterDialogConditionLike:
                    return GetLocalizedString(GridStringKeys.FilterLike);
                case GridStringId.CustomFilterDialogConditionNotLike:
                    return GetLocalizedString(GridStringKeys.FilterNotLike);

                // These next 3 strings provide text for the group panel, group footer, and footer ALL
                case GridStringId.GridGroupPanelText:
                    return GetLocalizedString(GridStringKeys.GroupPanelText);
                case GridStringId.MenuFooterCountGroupFormat:
                    return GetLocalizedString(GridStringKeys.MenuFooterCount);
                case GridStringId.MenuColumnBestFitAllColumns:
                    return GetLocalizedString(GridStringKeys.MenuColumnBestFitAllColumns);

                // The final string for Ungroup
                case GridStringId.MenuColumnUnGroup:
                    return GetLocalizedString(GridStringKeys.Ungroup);

                default:
                    return base.GetLocalizedString(id);
            }
        }
    }
}
