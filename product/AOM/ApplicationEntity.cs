namespace BrariVan.Application.Framework.AOM
{
    /// <summary>
    /// Base of the entities an editor works on.
    /// </summary>
    public abstract class ApplicationEntity
    {
    }
}
