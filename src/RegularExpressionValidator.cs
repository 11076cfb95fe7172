/*
 * Checks a control's trimmed text against the pattern in ValidationExpression and reports Error
 * when it doesn't match. Empty or all-blank text passes, leaving that case to a required-field
 * check.
 */
namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Validator based on <see cref="BaseValidator"/>.
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(RegularExpressionValidator), "RegularExpressionValidator.ico")]
    public class RegularExpressionValidator : BaseValidator
    {
        /// <summary>
        /// Initializes a new instance of the RegularExpressionValidator class.
        /// </summary>
        /// <param name="parentBrariVanForm">The reference to the BrariVanForm which is the parent of this validator.</param>
        public RegularExpressionValidator(BrariVanForm parentBrariVanForm) : base(parentBrariVanForm)
        {
        }

        /// <summary>
        /// Trimmed before use, so leading or trailing spaces in the pattern are ignored. An empty
        /// pattern matches every input.
        /// </summary>
        private string _validationExpression = "";

        /// <summary>
        /// Gets or sets the regular expression used to validate the value of the associated input control..
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Sets or returns the regular expression that determines the pattern used to validate a field.")]
        public string ValidationExpression
        {
            get
            {
                return _validationExpression;
            }
            set
            {
                _validationExpression = value;
            }
        }

        /// <summary>
        /// Validates the controlToValidate's input according to validator.
        /// </summary>
        /// <returns>A ControlValidationStatus value indicating the validation status of controlToValidate.</returns>
        protected override ControlValidationStatus ValidateCore()
        {
            // Nothing to check if the TextBox is empty, required field validator will be for that
            if (string.IsNullOrEmpty(ControlToValidate.Text.Trim()))
                return ControlValidationStatus.OK;

            string input = ControlToValidate.Text.Trim();

            // IsMatch succeeds when the pattern matches anywhere in the input. For example, the
            // pattern \d+ accepts a1b, while the anchored ^\d+$ requires the whole text to be
            // digits.
            if (System.Text.RegularExpressions.Regex.IsMatch(input, _validationExpression.Trim()))
                return ControlValidationStatus.OK;
            else
                return ControlValidationStatus.Error;
        }
    }
}
