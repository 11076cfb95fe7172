/*
 * Limits which components a designer property using this converter offers as a validation target.
 * ReferenceConverter collects the candidate references, and IsValueAllowed keeps only text boxes,
 * list boxes, combo boxes and user controls.
 */
namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Converter that specifies which controls can be validated.
    /// </summary>
    public class ValidatableControlConverter : System.ComponentModel.ReferenceConverter
    {
        /// <summary>
        /// Initializes a new instance of the ValidatableControlConverter class.
        /// </summary>
        /// <param name="type">The object type to be converted.</param>
        public ValidatableControlConverter(System.Type type) : base(type)
        {
        }

        /// <summary>
        /// This method overrides IsValueAllowed in ReferenceConverter and returns true only if the value is a TextBox, ListBox, ComboBox or UserControl.
        /// </summary>
        /// <param name="context">A context object. This object can be used to get more information about the environment this converter is being called from. This may be a null reference (or Nothing Visual Basic), so you should always check. Also, properties on the context object may also return null.</param>
        /// <param name="value">A value returned by the ValidatableControlConverter to test. This value can be a null reference (or Nothing Visual Basic) to specify a null reference, so you must check for this.</param>
        /// <returns>If value is a TextBox, ListBox, ComboBox or UserControl then true, otherwise false.</returns>
        protected override bool IsValueAllowed(System.ComponentModel.ITypeDescriptorContext context, object value)
        {
            // The is tests also accept subclasses of these four types, and a null value fails
            // every test, so null is never allowed.
            return value is System.Windows.Forms.TextBox || value is System.Windows.Forms.ListBox || value is System.Windows.Forms.ComboBox || value is System.Windows.Forms.UserControl;
        }
    }
}
