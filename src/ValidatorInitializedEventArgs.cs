/*
 * Wraps one BaseValidator as event data; the constructor assigns it through a private setter, so
 * handlers can read the validator but cannot replace it.
 */
using System;
namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// EventArgs that include a object of type BaseValidator
    /// </summary>
    public class ValidatorInitializedEventArgs : EventArgs
    {
        #region Fields
        private BaseValidator _validator;
        #endregion

        #region Constructors
        public ValidatorInitializedEventArgs(BaseValidator validator)
        {
            this.Validator = validator;
        }
        #endregion

        #region Properties
        public BaseValidator Validator
        {
            get
            {
                return _validator;
            }
            private set
            {
                _validator = value;
            }
        }
        #endregion
    }

}
