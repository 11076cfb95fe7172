using System;

namespace BrariVan.Utility.Common
{
    /// <summary>Something that carries a version, compared to find newer items.</summary>
    public interface IVersionable
    {
        IComparable Version { get; }
    }
}
