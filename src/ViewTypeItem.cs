/*
 * Pairs a view type with its display name for a selection list. Both values are fixed at
 * construction and read-only afterwards. There is no ToString override, so a list control needs a
 * display member such as DisplayName to show the text.
 */
using System;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Defines the type and display name for a view for use with the combobox.
    /// </summary>
    public class ViewTypeItem
    {
        private string _displayName;
        private ViewType _type;

        /// <summary>
        /// Contructs the objectl.
        /// </summary>
        /// <param name="type">The view type</param>
        /// <param name="displayName">The display value(normally localized)</param>
        public ViewTypeItem(ViewType type, string displayName)
        {
            _type = type;
            _displayName = displayName;
        }

        /// <summary>
        /// Returns the view type of this object.
        /// </summary>
        public ViewType Type
        {
            get
            {
                return _type;
            }
        }

        /// <summary>
        /// Returns the display name of the object.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return _displayName;
            }
        }
    }
}
