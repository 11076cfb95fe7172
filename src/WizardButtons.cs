using System;

namespace BrariVan.Application.Framework.WinForms
{

    /// <summary>
    /// Enumeration of buttons that are hosted on a wizard.
    /// </summary>
    [FlagsAttribute]
    public enum WizardButtons
    {
        /// <summary>
        /// Represents the cancel button.
        /// </summary>
        NoButton = 1,
        /// <summary>
        /// Represents the back button.
        /// </summary>
        Back = 2,
        /// <summary>
        /// Represents the Skip button.
        /// </summary>
        Skip = 8,
        /// <summary>
        /// Represents the next button.
        /// </summary>
        Next = 16,
        /// <summary>
        /// Represents the Start button.
        /// </summary>
        Start = 32,
        /// <summary>
        /// Represents the Stop button.
        /// </summary>
        Stop = 128,
        /// <summary>
        /// Represents the finish button.
        /// </summary>
        Finish = 256,
        /// <summary>
        /// Represents the help button.
        /// </summary>
        Help = 512
    }

}
