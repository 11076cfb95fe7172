// The metadata classes are named in designer code under three namespaces. They are one set:
// the classes below are the same metadata (derived, no members of their own), so a panel's
// metadata is what the form and the metadata editor enumerate, whatever name the designer used.
namespace BrariVan.Core.Localization
{
    /// <summary>Base of every metadata leaf and container (the metadata editor enumerates them as this).</summary>
    public class Metadata : BrariVan.Application.Framework.WinForms.Metadata
    {
    }

    public class MetadataLeaf : BrariVan.Application.Framework.WinForms.MetadataLeaf
    {
    }

    public class MetadataContainer : BrariVan.Application.Framework.WinForms.MetadataContainer
    {
    }
}

namespace BrariVan.Framework.ErrorHandling
{
    public class MetadataLeaf : BrariVan.Application.Framework.WinForms.MetadataLeaf
    {
    }

    public class MetadataContainer : BrariVan.Application.Framework.WinForms.MetadataContainer
    {
    }

    public class MetadataLinkableContainer : BrariVan.Application.Framework.WinForms.MetadataLinkableContainer
    {
    }
}
