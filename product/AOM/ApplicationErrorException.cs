/*
 * Defines the exception for application errors, which carries an ErrorCode and its message
 * parameters. Each constructor only forwards its arguments to the matching BaseException
 * constructor, optionally with an exception it wraps.
 */
using System;
using BrariVan.Framework.ErrorHandling;

namespace BrariVan.Application.Framework.AOM
{
    /// <summary>
    /// An error of the running application, told by its ErrorCode.
    /// </summary>
    [Serializable]
    public class ApplicationErrorException : BaseException
    {
        public ApplicationErrorException()
        {
        }

        /// <summary>
        /// The parameters go with the code, for placeholders such as {0} in its default message.
        /// </summary>
        public ApplicationErrorException(ErrorCode code, params object[] parameters)
            : base(code, parameters)
        {
        }

        public ApplicationErrorException(Exception wrappedException, ErrorCode code, params object[] parameters)
            : base(wrappedException, code, parameters)
        {
        }

        public ApplicationErrorException(Exception wrappedException)
            : base(wrappedException)
        {
        }
    }
}
