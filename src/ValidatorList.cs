namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// List of <see cref="BaseValidator"/>.
    /// </summary>
    public class ValidatorList : System.Collections.Generic.List<BaseValidator>
    {
        /// <summary>
        /// Initializes a new instance of the ValidatorList class.
        /// </summary>
        public ValidatorList()
        {
        }
    }
}
