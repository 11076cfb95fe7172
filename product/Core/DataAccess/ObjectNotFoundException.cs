/*
 * Signals a lookup by key that found nothing and carries its own error code. The type's simple
 * name and the key go to the base after the code, in the order of {0} and {1} in the default
 * message.
 */
using System;
using BrariVan.Framework.ErrorHandling;

namespace BrariVan.Core.DataAccess
{
    /// <summary>Thrown when an object asked for by its key is not in the database.</summary>
    [Serializable]
    public class ObjectNotFoundException : BaseException
    {
        public ObjectNotFoundException(Type objectType, object key)
            : base(DataAccessErrorCode.ObjectNotFound, objectType.Name, key)
        {
        }
    }

    public sealed class DataAccessErrorCode : ErrorCode
    {
        [DefaultErrorMessage("No {0} with the key {1} is in the database.")]
        public static readonly DataAccessErrorCode ObjectNotFound = new DataAccessErrorCode("DataAccess.001");

        private DataAccessErrorCode(string code)
            : base(code)
        {
        }
    }
}
