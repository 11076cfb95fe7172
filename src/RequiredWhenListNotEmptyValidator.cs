/*
 * Applies the required-field rule only when a list control holds more than one item. A list with
 * zero or one item always passes, and a control that isn't an IListControl is checked as a plain
 * required field.
 */
namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Validator based on <see cref="RequiredFieldValidator"/>.
    /// </summary>
    public class RequiredWhenListNotEmptyValidator : RequiredFieldValidator
    {
        /// <summary>
        /// Initializes a new instance of the RequiredWhenListNotEmptyValidator class.
        /// </summary>
        /// <param name="parentBrariVanForm">The reference to the BrariVanForm which is the parent of this validator.</param>
        public RequiredWhenListNotEmptyValidator(BrariVanForm parentBrariVanForm) : base(parentBrariVanForm)
        {            
        }

        /// <summary>
        /// Validates the controlToValidate's input according to validator.
        /// </summary>
        /// <returns>A ControlValidationStatus value indicating the validation status of controlToValidate.</returns>
        protected override ControlValidationStatus ValidateCore()
        {
            IListControl list = ControlToValidate as IListControl;
            // With ItemCount 1 the result is OK even if nothing was entered, while with 2 it
            // follows RequiredFieldValidator.
            if (list == null || list.ItemCount > 1)
            {
                return base.ValidateCore();
            }            
            return ControlValidationStatus.OK;
        }
    }
}
