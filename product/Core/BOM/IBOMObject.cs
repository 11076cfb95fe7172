namespace BrariVan.Core.BOM
{
    /// <summary>
    /// An entity of the business object model: stored under an integer key.
    /// </summary>
    public interface IBOMObject
    {
        int Id { get; }
    }
}
