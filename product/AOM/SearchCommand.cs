using System.Collections.Generic;

namespace BrariVan.Application.Framework.AOM
{
    /// <summary>
    /// A module's search: it finds the entities matching SearchString (and SearchAttributes) and leaves
    /// them in Result, a DataSet whose first table holds the rows.
    /// </summary>
    public abstract class SearchCommand : ApplicationCommand
    {
        private string _searchString;
        private Dictionary<string, object> _searchAttributes;

        protected SearchCommand(ApplicationModule module)
            : base(module)
        {
        }

        public string SearchString
        {
            get { return _searchString; }
            set { _searchString = value; }
        }

        public Dictionary<string, object> SearchAttributes
        {
            get { return _searchAttributes; }
            set { _searchAttributes = value; }
        }
    }
}
