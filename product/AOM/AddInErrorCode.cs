/*
 * Error codes for add-in failures; with a private constructor, UnexpectedErrorSavingForm
 * ("AddIn.001") is the only instance.
 */
using BrariVan.Framework.ErrorHandling;

namespace BrariVan.Application.Framework.AOM
{
    public sealed class AddInErrorCode : ErrorCode
    {
        [DefaultErrorMessage("An unexpected error occurred while saving the form.")]
        public static readonly AddInErrorCode UnexpectedErrorSavingForm = new AddInErrorCode("AddIn.001");

        private AddInErrorCode(string code)
            : base(code)
        {
        }
    }
}
