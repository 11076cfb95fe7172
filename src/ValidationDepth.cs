namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Enumerates the depth of validation to perform on a container control.
    /// </summary>
    public enum ValidationDepth
    {
        /// <summary>
        /// Only the immediate container will be validated.
        /// </summary>
        ContainerOnly,

        /// <summary>
        /// All children (including sub containers) will be validated
        /// </summary>
        All,

        Child
    }

}
