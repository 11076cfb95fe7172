using System;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// The HelpRequested event args for BrariVan applications.
    /// </summary>
    public class ApplicationHelpRequestedEventArgs : EventArgs
    {
        public readonly int ContextSensitiveHelpMapId;

        public ApplicationHelpRequestedEventArgs(int contextSensitiveHelpMapId)
        {
            ContextSensitiveHelpMapId = contextSensitiveHelpMapId;
        }
    }
}
