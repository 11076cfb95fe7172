/*
 * Lets form code supply its own check for one control through an event instead of a fixed rule.
 * When the validator runs, ValidateCore wraps ControlToValidate in a ValidatingCancelEventArgs and
 * raises Validating. The subscribed handler inspects the control and sets ValidationStatus, and
 * ValidateCore returns whatever status the handler left. Instances are built by
 * ValidatorManager.RegisterCustomValidator, which unwraps labeled controls, attaches the handler
 * and registers the validator with its form.
 */
namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Base class for all WinForms validation controls.
    /// </summary>
    [System.ComponentModel.DefaultEvent("Validating")]
    [System.Drawing.ToolboxBitmap(typeof(CustomValidator), "CustomValidator.ico")]
    public class CustomValidator : BaseValidator
    {        
        /// <summary>
        /// Initializes a new instance of the CustomValidator class.
        /// </summary>
        /// <param name="parentBrariVanFormm">The reference to the BrariVanForm which is the parent of this validator.</param>
        /// <param name="controlToValidate">The control that will be validated.</param>
        internal CustomValidator(BrariVanForm parentBrariVanFormm, System.Windows.Forms.Control controlToValidate) : base(parentBrariVanFormm)
        {
            // Assigned through the overridable property rather than a field, so the property's
            // setter runs for this validator as it does for the others.
            ControlToValidate = controlToValidate;
        }

        /// <summary>
        /// Represents the method that will handle the <see cref="Validating"/> event.
        /// </summary>
        /// <param name="sender">Specifies the source of the event.</param>
        /// <param name="e">A <see cref="ValidatingCancelEventArgs"/> that specifies the event data.</param>
        public delegate void ValidatingEventHandler(object sender, ValidatingCancelEventArgs e);

        /// <summary>
        /// Occurs when the CustomValidator validates the value of the ControlToValidate property.
        /// </summary>
        [System.ComponentModel.Description("Occurs when the CustomValidator validates the value of the ControlToValidate property.")]
        [System.ComponentModel.Category("Action")]
        internal event ValidatingEventHandler Validating;

        /// <summary>
        /// Raises the Validating event.
        /// </summary>
        /// <param name="e">A <see cref="ValidatingCancelEventArgs"/> that specifies the event data.</param>
        private void OnValidating(ValidatingCancelEventArgs e)
        {
            // With no subscriber nothing is raised, and the status returned by ValidateCore stays
            // at the enum's default (zero) value.
            if (Validating != null)
            {
                Validating(this, e);
            }
        }

        /// <summary>
        /// Validates the controlToValidate's input according to validator.
        /// </summary>
        /// <returns>A ControlValidationStatus value indicating the validation status of controlToValidate.</returns>
        protected override ControlValidationStatus ValidateCore()
        {
            ValidatingCancelEventArgs e = new ValidatingCancelEventArgs(ControlToValidate);
            // Every handler gets the same args object, so when several handlers are attached, the
            // last one to assign ValidationStatus decides the result.
            OnValidating(e);
            return e.ValidationStatus;
        }
    }
}
