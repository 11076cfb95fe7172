/*
 * Contract for a wizard panel: a name, a decision string, a wizard-mode switch, handlers for the
 * navigation and process buttons, and events about the process.
 */
using System;

namespace BrariVan.Application.Framework.WinForms
{
    public interface IWizardPanel
    {
        string Decision { get; }

        string Name { get; }

        bool WizardMode { get; set; }

        /// <summary>
        /// The handler signatures match CancelEventHandler, so each can be wired to such an event
        /// and can set e.Cancel.
        /// </summary>
        void NextPage(object sender, System.ComponentModel.CancelEventArgs e);

        void PreviousPage(object sender, System.ComponentModel.CancelEventArgs e);

        void StartProcess(object sender, System.ComponentModel.CancelEventArgs e);

        void StopProcess(object sender, System.ComponentModel.CancelEventArgs e);

        void FinishWizard(object sender, System.ComponentModel.CancelEventArgs e);

        void Help(object sender, System.ComponentModel.CancelEventArgs e);

        event EventHandler<ProcessStopEventArgs> ProcessStopped;

        event EventHandler ProcessCanStart;

        event EventHandler ProcessCanNotStart;
    }
}
