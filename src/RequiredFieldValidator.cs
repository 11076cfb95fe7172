/*
 * Reports Error when a control's trimmed text is empty or equals the trimmed InitialValue, which
 * treats that baseline as not filled in; any other text is OK.
 */
namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Validator based on <see cref="BaseValidator"/>.
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(RequiredFieldValidator), "RequiredFieldValidator.ico")]
    public class RequiredFieldValidator : BaseValidator
    {
        /// <summary>
        /// Baseline text that counts as empty; null behaves like an empty string.
        /// </summary>
        private string _initialValue;

        /// <summary>
        /// Initializes a new instance of the RequiredFieldValidator class.
        /// </summary>
        /// <param name="parentBrariVanForm">The reference to the BrariVanForm which is the parent of this validator.</param>
        public RequiredFieldValidator(BrariVanForm parentBrariVanForm) : base(parentBrariVanForm)
        {            
        }

        /// <summary>
        /// Gets or sets the base value for this validator.
        /// </summary>
        [System.ComponentModel.DefaultValue(null)]
        [System.ComponentModel.Description("Sets or returns the base value for the validator. The default value is null.")]
        [System.ComponentModel.Category("Behavior")]
        public string InitialValue
        {
            get
            {
                return _initialValue;
            }

            set
            {
                _initialValue = value;
            }
        }

        /// <summary>
        /// Validates the controlToValidate's input according to validator.
        /// </summary>
        /// <returns>A ControlValidationStatus value indicating the validation status of controlToValidate.</returns>
        protected override ControlValidationStatus ValidateCore()
        {
            // the control to validate isn't supposed to be the same as a baseline value.
            string val = ControlToValidate.Text.Trim();
            string initialValue = _initialValue == null ? "" : _initialValue.Trim();
            // Both sides are trimmed and then compared ordinally and case-sensitively. With
            // InitialValue (none), the text " (none) " is Error while (None) is OK; with a null
            // InitialValue, only blank text fails.
            if (val != initialValue && val.Length > 0)
            {
                return ControlValidationStatus.OK;
            }
            else
            {
                return ControlValidationStatus.Error;
            }
        }
    }
}
