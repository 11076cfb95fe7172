/*
 * Product exceptions that carry an ErrorCode whose message format is filled with the given
 * parameters. Every constructor chains to the one taking a wrapped exception, a code and
 * parameters, which builds the message before the base Exception is created.
 */
using System;
using System.Globalization;

namespace BrariVan.Framework.ErrorHandling
{
    /// <summary>
    /// The base of the product's exceptions: an ErrorCode and the parameters of its message.
    /// </summary>
    [Serializable]
    public class BaseException : Exception
    {
        private readonly ErrorCode _errorCode;

        public BaseException()
            : this(null, ErrorCode.UnknownError)
        {
        }

        public BaseException(ErrorCode code, params object[] parameters)
            : this(null, code, parameters)
        {
        }

        public BaseException(Exception wrappedException)
            : this(wrappedException, ErrorCode.UnknownError)
        {
        }

        public BaseException(Exception wrappedException, ErrorCode code, params object[] parameters)
            : base(FormatMessage(code, parameters), wrappedException)
        {
            _errorCode = code;
        }

        public ErrorCode ErrorCode
        {
            get { return _errorCode; }
        }

        /// <summary>
        /// With no parameters the format is returned as is, so braces stay. When String.Format
        /// fails, for example "{1}" with only one parameter, the unfilled format is kept instead of
        /// throwing.
        /// </summary>
        private static string FormatMessage(ErrorCode code, object[] parameters)
        {
            string format = code.DefaultMessage;
            if (parameters == null || parameters.Length == 0)
            {
                return format;
            }
            try
            {
                return String.Format(CultureInfo.CurrentCulture, format, parameters);
            }
            catch (FormatException)
            {
                return format;
            }
        }
    }
}
