/*
 * Links one command to the controls that show it. On construction it subscribes to the command's
 * StateChanged event, and each event copies the command's Enabled and Visible values to every
 * registered control. Dispose unsubscribes and drops the controls.
 */
using System;
using System.Collections.Generic;

namespace BrariVan.Application.Framework.AOM
{
    /// <summary>
    /// Keeps the controls that stand for one command in step with it: they are enabled and visible as the
    /// command is.
    /// </summary>
    public class CommandObserver : IDisposable
    {
        private ApplicationCommand _command;
        private readonly List<ICommandObserver> _observers = new List<ICommandObserver>();

        public CommandObserver(ApplicationCommand command)
        {
            _command = command;
            _command.StateChanged += OnCommandStateChanged;
        }

        public ApplicationCommand Command
        {
            get { return _command; }
        }

        public void Add(ICommandObserver observer)
        {
            _observers.Add(observer);
            // The current state is pushed at once, so a control added after the last state change
            // does not show stale values.
            Update(observer);
        }

        public void Remove(ICommandObserver observer)
        {
            _observers.Remove(observer);
        }

        public void Dispose()
        {
            if (_command != null)
            {
                _command.StateChanged -= OnCommandStateChanged;
                _command = null;
            }
            _observers.Clear();
        }

        private void OnCommandStateChanged(object sender, EventArgs e)
        {
            foreach (ICommandObserver observer in _observers)
            {
                Update(observer);
            }
        }

        /// <summary>
        /// This needs a live command; after Dispose, _command is null.
        /// </summary>
        private void Update(ICommandObserver observer)
        {
            observer.Enabled = _command.Enabled;
            observer.Visible = _command.Visible;
        }
    }
}
