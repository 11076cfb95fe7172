using System;
using System.Reflection;

namespace BrariVan.Framework.ErrorHandling
{
    /// <summary>
    /// A kind of error, told by its code. Each kind is a static readonly field of a class derived from
    /// ErrorCode, and the field's DefaultErrorMessage attribute gives its message (a format for the
    /// exception's parameters). Kinds are compared by reference.
    /// </summary>
    [Serializable]
    public class ErrorCode
    {
        [DefaultErrorMessage("An unknown error occurred.")]
        public static readonly ErrorCode UnknownError = new ErrorCode("Error.000");

        private readonly string _code;
        [NonSerialized]
        private string _defaultMessage;

        protected ErrorCode(string code)
        {
            _code = code;
        }

        /// <summary>The message format of the field that holds this code, or the code itself.</summary>
        internal string DefaultMessage
        {
            get
            {
                if (_defaultMessage == null)
                {
                    _defaultMessage = _code;
                    foreach (FieldInfo holder in GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
                    {
                        if (ReferenceEquals(holder.GetValue(null), this))
                        {
                            var attribute = (DefaultErrorMessageAttribute)Attribute.GetCustomAttribute(holder, typeof(DefaultErrorMessageAttribute));
                            if (attribute != null)
                            {
                                _defaultMessage = attribute.Message;
                            }
                            break;
                        }
                    }
                }
                return _defaultMessage;
            }
        }

        public override string ToString()
        {
            return _code;
        }
    }

    /// <summary>The message of the error code held by the field.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class DefaultErrorMessageAttribute : Attribute
    {
        private readonly string _message;

        public DefaultErrorMessageAttribute(string message)
        {
            _message = message;
        }

        public string Message
        {
            get { return _message; }
        }
    }
}
