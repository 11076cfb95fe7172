namespace BrariVan.Application.Framework.AOM
{
    /// <summary>
    /// A window that edits one entity.
    /// </summary>
    public interface IEditor
    {
        void Save();
        void Delete();
        bool Validate();
        ApplicationEntity Entity { get; }
        bool IsDirty { get; }
        bool IsReadOnly { get; }
    }
}
