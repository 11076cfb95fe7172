using System.Collections.Generic;

namespace BrariVan.Application.Framework.AOM
{
    /// <summary>
    /// The custom buttons of a toolbar, kept as a user setting.
    /// </summary>
    public class CustomToolStripCommandCollection : List<CustomToolStripCommand>
    {
    }
}
