/*
 * Defines the fixed set of WinForms error codes used with the BrariVan error-handling framework.
 * Each code is a static instance that pairs a "WinForms.NNN" code string with a default message
 * template supplied through the DefaultErrorMessage attribute. The codes cover closing search
 * dialogs, missing module commands, attachment operations, wizard step logic and controls without
 * metadata ids.
 */
using System;

using BrariVan.Framework.ErrorHandling;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Sealed with a private constructor, so the static fields below are the only instances; adding
    /// a code means adding another field here with its own attribute and code string.
    /// </summary>
    public sealed class WinFormErrorCode : ErrorCode
    {
        [DefaultErrorMessage("An unexpected error occured while closing the Module Search Dialog.")]
        public static readonly WinFormErrorCode ModuleSearchDialogCloseError = new WinFormErrorCode("WinForms.001");

        [DefaultErrorMessage("An unexpected error occured while closing the Entity Search Dialog.")]
        public static readonly WinFormErrorCode EntitySearchDialogCloseError = new WinFormErrorCode("WinForms.002");

        /// <summary>
        /// Placeholders such as {0} are positional format arguments, here the module, supplied when
        /// the error is raised.
        /// </summary>
        [DefaultErrorMessage("The entity for Module {0} does not have a valid search command.")]
        public static readonly WinFormErrorCode NoSearchCommandForModule = new WinFormErrorCode("WinForms.003");

        [DefaultErrorMessage("The entity for Module {0} does not have a valid edit command.")]
        public static readonly WinFormErrorCode NoEditCommandForModule = new WinFormErrorCode("WinForms.004");

        [DefaultErrorMessage("An error occurred while getting content of attachment: {0}.")]
        public static readonly WinFormErrorCode GetAttachmentContent = new WinFormErrorCode("WinForms.005");

        [DefaultErrorMessage("An error occurred while deleting attachment: {0}.")]
        public static readonly WinFormErrorCode DeleteAttachment = new WinFormErrorCode("WinForms.006");

        [DefaultErrorMessage("An error occurred while creating attachment: {0}.")]
        public static readonly WinFormErrorCode CreateAttachment = new WinFormErrorCode("WinForms.007");

        /// <summary>
        /// Takes two arguments: the original name as {0} and the new name as {1}.
        /// </summary>
        [DefaultErrorMessage("An error occurred while persisting an attachment with original name {0}, to new name: {1}.")]
        public static readonly WinFormErrorCode PersistAttachment = new WinFormErrorCode("WinForms.008");

        [DefaultErrorMessage("An error occurred while renaming an attachment from {0}, to {1}.")]
        public static readonly WinFormErrorCode RenameAttachment = new WinFormErrorCode("WinForms.009");

        [DefaultErrorMessage("The StepLogicXml file must be set in order for the Wizard to run.")]
        public static readonly WinFormErrorCode StepsLogicXmlNotSetError = new WinFormErrorCode("WinForms.010");

        [DefaultErrorMessage("The wizard could find a correct next step defined after page {0}.")]
        public static readonly WinFormErrorCode NextStepError = new WinFormErrorCode("WinForms.011");

        [DefaultErrorMessage("An unexpected error ocurred while applying the StepLogicXmlSting: {0} to the Wizard. Double check the StepLogicXml string.")]
        public static readonly WinFormErrorCode StepLogicError = new WinFormErrorCode("WinForms.012");

        [DefaultErrorMessage("Control has no associated Metadata Id.  Control Name: {0}, Parent Container: {1}")]
        public static readonly WinFormErrorCode NoMetadataIdDefined = new WinFormErrorCode("WinForms.013");

        /// <summary>
        /// The code string is passed to ErrorCode unchanged; each field uses a distinct one,
        /// numbered 001 to 013.
        /// </summary>
        private WinFormErrorCode(string code)
            : base(code)
        {
        }
    }
}
