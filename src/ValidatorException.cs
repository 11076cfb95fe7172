namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Specific exception for validator class.
    /// </summary>
    public class ValidatorException : BrariVan.Framework.ErrorHandling.BaseException
    {
        /// <summary>
        /// Initializes a new instance of the ValidatorException class.
        /// </summary>
        protected ValidatorException()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the ValidatorException class.
        /// </summary>
        /// <param name="code">The error code.</param>
        /// <param name="parameters">List of parameters to display using the String.Format() method.</param>
        public ValidatorException(BrariVan.Framework.ErrorHandling.ErrorCode code, params object[] parameters)
            : base(code, parameters)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ValidatorException class.
        /// </summary>
        /// <param name="wrappedException">Exception to be wrapped which lead to this one.</param>
        /// <param name="code">The error code.</param>
        /// <param name="parameters">List of parameters to display using the String.Format() method.</param>
        public ValidatorException(System.Exception wrappedException, BrariVan.Framework.ErrorHandling.ErrorCode code, params object[] parameters)
            : base(wrappedException, code, parameters)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ValidatorException class.
        /// </summary>
        /// <param name="wrappedException">Exception that lead to this one.</param>
        public ValidatorException(System.Exception wrappedException)
            : base(wrappedException)
        {
        }
    }
}
