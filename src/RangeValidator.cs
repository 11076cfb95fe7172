/*
 * Checks that a control's trimmed text, converted with the compare type from BaseCompareValidator,
 * lies inclusively between MinimumValue and MaximumValue. ValidateCore returns OK for a missing
 * control or empty text. It throws a ValidatorException when the bounds are blank, can't be
 * converted or are reversed, and otherwise compares bounds and input with Comparer.Default.
 * Assigning ControlToValidate also hooks the control's Text data binding, so a failed push into
 * the data source leaves the typed text on screen until a later push succeeds.
 */
namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// A validator based on <see cref="BaseCompareValidator"/>.
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(RangeValidator), "RangeValidator.ico")]
    public class RangeValidator : BaseCompareValidator
    {
        /// <summary>
        /// Initializes a new instance of the RangeValidator class.
        /// </summary>
        /// <param name="parentBrariVanForm">The reference to the BrariVanForm which is the parent of this validator.</param>
        public RangeValidator(BrariVanForm parentBrariVanForm) : base(parentBrariVanForm)
        {
        }

        /// <summary>
        /// Kept as raw text and trimmed, formatted and converted on every validation, so a bad
        /// bound only shows up when non-empty input is checked.
        /// </summary>
        private string _minimumValue = "";

        /// <summary>
        /// Gets or sets the lowest value that is valid for the data being validated.
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        [System.ComponentModel.Description("Sets or returns the value of the control that you are validating, which must be greater than or equal to the value of this property. The default value is an empty string (\"\").")]
        [System.ComponentModel.DefaultValue("")]
        public string MinimumValue
        {
            get
            {
                return _minimumValue;
            }
            set
            {
                _minimumValue = value;
            }
        }

        private string _maximumValue = "";

        /// <summary>
        /// Gets or sets the highest value that is valid for the data being validated.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Category("Behavior")]
        [System.ComponentModel.Description("Sets or returns the value of the control that you are validating, which must be less than or equal to the value of this property. The default value is an empty string (\"\").")]
        public string MaximumValue
        {
            get
            {
                return _maximumValue;
            }
            set
            {
                _maximumValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the control to validate.
        /// </summary>
        public override System.Windows.Forms.Control ControlToValidate
        {
            get
            {
                return base.ControlToValidate;
            }

            set
            {
                if (ControlToValidate != null && ControlToValidate.DataBindings["Text"] != null)
                    ControlToValidate.DataBindings["Text"].BindingComplete -= ControlBindingComplete;
                // Basic check to see if we are databound.
                base.ControlToValidate = value;
                System.Windows.Forms.Binding binding = ControlToValidate == null ? null : ControlToValidate.DataBindings["Text"];
                if (binding != null)
                {
                    // Captured when the control is assigned, so ControlBindingComplete can restore
                    // it after a failed update has switched the binding to Never.
                    _originalControlUpdatemode = binding.ControlUpdateMode;
                    binding.BindingComplete += new System.Windows.Forms.BindingCompleteEventHandler(ControlBindingComplete);
                }
            }
        }

        private System.Windows.Forms.ControlUpdateMode _originalControlUpdatemode;

        /// <summary>
        /// When writing the control value to the data source fails, the binding is switched to
        /// ControlUpdateMode.Never. The binding then won't refresh the control from the unchanged
        /// source and replace the invalid text before it is validated. Any other completion,
        /// including a successful update, puts back the captured mode.
        /// </summary>
        void ControlBindingComplete(object sender, System.Windows.Forms.BindingCompleteEventArgs e)
        {
            // This makes sure that if the user enters an invalid value and then clicks save without doing a validating
            // that the error won't be cleared to OK by the binding.
            if ((e.BindingCompleteContext == System.Windows.Forms.BindingCompleteContext.DataSourceUpdate) && (e.BindingCompleteState != System.Windows.Forms.BindingCompleteState.Success))
            {
                if (e.Binding.ControlUpdateMode != System.Windows.Forms.ControlUpdateMode.Never)
                {
                    e.Binding.ControlUpdateMode = System.Windows.Forms.ControlUpdateMode.Never;
                }
            }
            else if (e.Binding.ControlUpdateMode != _originalControlUpdatemode)
            {
                // Set the binding back to its original value.
                e.Binding.ControlUpdateMode = _originalControlUpdatemode;
            }
        }

        /// <summary>
        /// Validates the controlToValidate's input according to validator.
        /// </summary>
        /// <returns>A ControlValidationStatus value indicating the validation status of controlToValidate.</returns>
        protected override ControlValidationStatus ValidateCore()
        {
            // No control means nothing to check, so the result is OK rather than an exception.
            if (ControlToValidate == null)
                return ControlValidationStatus.OK;

            // Nothing to check if the textbox is empty
            if (string.IsNullOrEmpty(ControlToValidate.Text.Trim()))
                return ControlValidationStatus.OK;

            // The first round of checks are for making sure that is one of the type we know
            // how to convert to and that it has a value.
            if (string.IsNullOrEmpty(_minimumValue.Trim()))
                throw new ValidatorException(ValidatorErrorCode.MissingRangeValue);

            string minimumString = Format(_minimumValue.Trim());
            if (!CanConvert(minimumString))
                throw new ValidatorException(ValidatorErrorCode.ValueConversionFailed);

            object objectValue = TypeConverter.ConvertFrom(minimumString);

            if (string.IsNullOrEmpty(_maximumValue.Trim()))
                throw new ValidatorException(ValidatorErrorCode.MissingRangeValue);

            string maximumString = Format(_maximumValue.Trim());
            if (!CanConvert(maximumString))
                throw new ValidatorException(ValidatorErrorCode.ValueConversionFailed);

            object objectValueMax = TypeConverter.ConvertFrom(maximumString);

            // Comparer.Default compares the converted objects through IComparable. Equal bounds
            // are allowed, so a minimum and maximum of 5 accept only a value equal to 5.
            if (System.Collections.Comparer.Default.Compare(objectValue, objectValueMax) > 0)
                throw new ValidatorException(ValidatorErrorCode.InvalidRange);

            // ok, they have a value validate the control

            string controlString = Format(ControlToValidate.Text.Trim());
            // Text that can't be converted is an input error, not an exception. With a numeric
            // compare type, for example, the text abc yields Error.
            bool convertible = CanConvert(controlString);
            if (!convertible)
                return ControlValidationStatus.Error;

            // When both formatted bounds are the string 0, any convertible input is OK and no
            // comparison is made.
            if ((minimumString == "0") && (maximumString == "0"))
            {
                return ControlValidationStatus.OK;
            }

            object controlInput = TypeConverter.ConvertFrom(controlString);

            // Both ends are inclusive. With an integer compare type and bounds 1 and 10, the input
            // 1 or 10 returns OK, while 0 or 11 falls through to Error.
            if ((System.Collections.Comparer.Default.Compare(objectValue, controlInput) <= 0) && (System.Collections.Comparer.Default.Compare(controlInput, objectValueMax) <= 0))
            {
                return ControlValidationStatus.OK;
            }

            return ControlValidationStatus.Error;
        }
    }
}
