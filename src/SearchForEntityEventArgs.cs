/*
 * Carries a search string to event handlers and carries back the result list they assign. The
 * string is fixed by the constructor, and the parameterless constructor leaves it null.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using BrariVan.Core.BOM;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Localization;

namespace BrariVan.Application.Framework.WinForms
{
    public class SearchForEntityEventArgs : EventArgs
    {
        private string _searchString;
        private IList _entitySearchResults;

        public string SearchString
        {
            get { return _searchString; }
        }

        /// <summary>
        /// This stays null until a handler assigns a list.
        /// </summary>
        public IList EntitySearchResults
        {
            get { return _entitySearchResults; }
            set { _entitySearchResults = value; }
        }

        public SearchForEntityEventArgs(string searchString)
        {
            _searchString = searchString;
        }

        public SearchForEntityEventArgs()
        {
        }
    }
}
