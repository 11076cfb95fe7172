namespace BrariVan.Application.Framework.WinForms
{

    /// <summary>
    /// Implements the read only capability on child controls.
    /// </summary>
    public interface IReadOnlyCapable
    {
        /// <summary>
        /// Indicates whether readonly is inherited.
        /// </summary>
        bool InheritReadOnly
        {
            get;
            set;
        }

        /// <summary>
        /// Indicates whether the control is read only.
        /// </summary>
        bool ReadOnly
        {
            get;
            set;
        }
    }
}
