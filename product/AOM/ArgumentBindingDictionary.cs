using System.Collections.Generic;

namespace BrariVan.Application.Framework.AOM
{
    /// <summary>
    /// Argument bindings by display name.
    /// </summary>
    public class ArgumentBindingDictionary : Dictionary<string, CustomCommandArgumentBinding>
    {
    }
}
