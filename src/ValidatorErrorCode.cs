/*
 * Defines a closed set of validator error codes. Because the constructor is private, the only
 * instances are the static fields, each pairing a code string with the message in its
 * DefaultErrorMessage attribute. They are handed to ValidatorException when a validator is set up
 * wrongly; RangeValidator throws MissingRangeValue, ValueConversionFailed and InvalidRange for
 * blank, unconvertible or reversed bounds.
 */
namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Contains error codes for validator class.
    /// </summary>
    public sealed class ValidatorErrorCode : BrariVan.Framework.ErrorHandling.ErrorCode
    {
        /// <summary>
        /// Private, so new codes can only be added here as further static fields with their own
        /// code string and default message.
        /// </summary>
        private ValidatorErrorCode(string code) : base(code)
        {}

        /// <summary>
        /// Illegal HostingForm change exception.
        /// </summary>
        [BrariVan.Framework.ErrorHandling.DefaultErrorMessage("Can't change HostingForm at runtime.")]
        public static readonly ValidatorErrorCode IllegalHostFormChange = new ValidatorErrorCode("WinForms.Validator.001");

        /// <summary>
        /// ControlToCompare cannot be blank error.
        /// </summary>
        [BrariVan.Framework.ErrorHandling.DefaultErrorMessage("The ControlToCompare property cannot be blank.")]
        public static readonly ValidatorErrorCode MissingCompareControl = new ValidatorErrorCode("WinForms.Validator.002");

        /// <summary>
        /// Value can't be converted to the specified type error.
        /// </summary>
        [BrariVan.Framework.ErrorHandling.DefaultErrorMessage("Value can't be converted to the specified type.")]
        public static readonly ValidatorErrorCode ValueConversionFailed = new ValidatorErrorCode("WinForms.Validator.003");

        /// <summary>
        /// Missing Range Value error.
        /// </summary>
        [BrariVan.Framework.ErrorHandling.DefaultErrorMessage("Range end point must be provided.")]
        public static readonly ValidatorErrorCode MissingRangeValue = new ValidatorErrorCode("WinForms.Validator.004");

        /// <summary>
        /// Invalid Range error.
        /// </summary>
        [BrariVan.Framework.ErrorHandling.DefaultErrorMessage("Minimum value cannot be greater than maximum value.")]
        public static readonly ValidatorErrorCode InvalidRange = new ValidatorErrorCode("WinForms.Validator.005");
    }
}
