/*
 * Defines the error codes for commands; the private constructor limits instances to the static
 * fields declared here.
 */
using BrariVan.Framework.ErrorHandling;

namespace BrariVan.Application.Framework.AOM
{
    public sealed class CommandErrorCode : ErrorCode
    {
        /// <summary>
        /// {0} is filled from the first parameter passed along with the code.
        /// </summary>
        [DefaultErrorMessage("You are not authorized to run the command {0}.")]
        public static readonly CommandErrorCode CommandNotAuthorized = new CommandErrorCode("Command.001");

        private CommandErrorCode(string code)
            : base(code)
        {
        }
    }
}
