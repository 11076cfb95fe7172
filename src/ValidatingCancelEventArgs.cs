/*
 * Carries a control and a status between CustomValidator and its Validating handlers. A handler
 * reads ControlToValidate and writes ValidationStatus, which CustomValidator returns once the
 * event has run. Unlike most event data, it does not derive from EventArgs.
 */
namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Provides data for the <see cref="CustomValidator.Validating"/> events.
    /// </summary>
    public class ValidatingCancelEventArgs
    {
        /// <summary>
        /// Starts at the enum's default (zero) value, which becomes the result whenever no handler
        /// assigns a status.
        /// </summary>
        private ControlValidationStatus _validationStatus;
        private System.Windows.Forms.Control _controlToValidate;

        /// <summary>
        /// Initializes a new instance of the ValidatingCancelEventArgs class.
        /// </summary>
        /// <param name="controlToValidate">The control to be validated.</param>
        public ValidatingCancelEventArgs(System.Windows.Forms.Control controlToValidate)
        {
            _controlToValidate = controlToValidate;
        }

        /// <summary>
        /// Gets or sets the Validation status.
        /// </summary>
        public ControlValidationStatus ValidationStatus
        {
            get
            {
                return _validationStatus;
            }
            set
            {
                _validationStatus = value;
            }
        }

        /// <summary>
        /// Gets or sets the control to validate.
        /// </summary>
        public System.Windows.Forms.Control ControlToValidate
        {
            get
            {
                return _controlToValidate;
            }
            set
            {
                _controlToValidate = value;
            }
        }
    }
}
