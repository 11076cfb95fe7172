/*
 * Exception for metadata that does not match the components it describes, with the error codes of
 * its three cases, each carrying a default message with numbered placeholders. Every public
 * constructor passes the code, the message parameters and any wrapped exception straight to
 * BaseException.
 */
using BrariVan.Framework.ErrorHandling;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Raised when a form's metadata is inconsistent with its components.
    /// </summary>
    public class MetadataException : BaseException
    {
        protected MetadataException()
            : base()
        {
        }

        public MetadataException(ErrorCode code, params object[] parameters)
            : base(code, parameters)
        {
        }

        public MetadataException(System.Exception wrappedException, ErrorCode code, params object[] parameters)
            : base(wrappedException, code, parameters)
        {
        }
    }

    /// <summary>
    /// Defines a framework metadata error code.
    /// </summary>
    public sealed class MetadataErrorCode : ErrorCode
    {
        /// <summary>
        /// The constructor is private, so the three static fields below are the only instances of
        /// this code type.
        /// </summary>
        private MetadataErrorCode(string code)
            : base(code)
        {
        }

        [DefaultErrorMessage("No component was found for the metadata of \"{0}\".")]
        public static readonly MetadataErrorCode NoComponentFound = new MetadataErrorCode("WinForms.Metadata.001");

        [DefaultErrorMessage("The metadata of \"{0}\" refers to its component inconsistently: both entries must implement {1}.")]
        public static readonly MetadataErrorCode InconsistentControlReference = new MetadataErrorCode("WinForms.Metadata.002");

        [DefaultErrorMessage("The validation type {0} is not supported.")]
        public static readonly MetadataErrorCode InvalidValidationType = new MetadataErrorCode("WinForms.Metadata.003");
    }
}
