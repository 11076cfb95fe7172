namespace BrariVan.Application.Framework.WinForms
{
    public partial class BrariVanDetailWindow
    {
        /// <summary>
        /// Sets WindowIdentifier: the kind of window and the object it edits (an object's hash
        /// follows its own equality, so two windows on the same entity get the same identifier).
        /// </summary>
        protected virtual void CreateWindowIdentifier()
        {
            WindowIdentifier = EditableObject == null
                ? GetType().FullName
                : string.Format("{0}:{1}", GetType().FullName, EditableObject.GetHashCode());
        }
    }
}
