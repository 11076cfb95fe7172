namespace BrariVan.Application.Framework.AOM
{
    /// <summary>
    /// What is done to an editable object. Created and Updated are the same values as Create and Update
    /// (callers use both spellings); Editing is an object open for editing.
    /// </summary>
    public enum EditableObjectChangeType
    {
        Create,
        Update,
        Delete,
        Editing,
        Created = Create,
        Updated = Update
    }
}
