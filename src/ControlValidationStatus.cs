namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Indicates the validation status of the associated control.<br />
    /// This value is set to bind to the <see cref="BrariVan.Framework.ErrorHandling.IBrariVanExceptionWithImageSeverity.LevelOfSeverity"/> property but the two are not the same.
    /// For example the <see cref="OK"/> represents an unranked level which is the default behavior of a standard .NET control embedded in an ErrorProvider control.
    /// </summary>
    public enum ControlValidationStatus
    {
        /// <summary>
        /// No error
        /// </summary>
        OK,

        /// <summary>
        /// Information
        /// </summary>
        Info,

        /// <summary>
        /// Warning
        /// </summary>
        Warning,

        /// <summary>
        /// Error
        /// </summary>
        Error,

        Valid = OK
    }


}
