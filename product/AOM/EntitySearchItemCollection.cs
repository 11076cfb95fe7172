using System.Collections.Generic;

namespace BrariVan.Application.Framework.AOM
{
    public class EntitySearchItemCollection : List<EntitySearchItem>
    {
        /// <summary>The first item shown under the name, or null.</summary>
        public EntitySearchItem GetSearchItemByDisplayName(string displayName)
        {
            return Find(item => item.DisplayName == displayName);
        }
    }
}
