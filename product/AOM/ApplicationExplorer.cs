/*
 * Provides the base for a module's view in the console window. It holds the module, the window's
 * command bars and two collections: the registered commands, and the observers that tie them to
 * controls. It implements IWindow by forwarding each call to the Form that CommandBars reports as
 * ParentForm. The window name starts as the module's name. Dispose runs once and lets the derived
 * class run DisposeCore before the observers, and then the commands, are released.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrariVan.Application.Framework.AOM
{
    /// <summary>
    /// What a module shows in the console window: it registers the module's commands (ExplorerCommands) and
    /// ties them to the window's menu items and toolbar buttons (ExplorerCommandObservers). As an IWindow it
    /// stands for the console window (CommandBars.ParentForm). Make it TDE.ActiveExplorer to show it.
    /// </summary>
    public abstract class ApplicationExplorer : IWindow, IDisposable
    {
        private readonly ApplicationModule _module;
        private readonly CommandBarCollection _commandBars;
        private readonly CommandInstanceCollection _explorerCommands = new CommandInstanceCollection();
        private readonly CommandObserverCollection _explorerCommandObservers = new CommandObserverCollection();
        private int _helpContextId;
        private string _windowName;
        /// <summary>
        /// This is set before cleanup starts, so a second Dispose call does nothing, even one
        /// reached from inside DisposeCore.
        /// </summary>
        private bool _disposed;

        protected ApplicationExplorer(ApplicationModule module, CommandBarCollection commandBars)
        {
            _module = module;
            _commandBars = commandBars;
            _windowName = module.Name;
        }

        public ApplicationModule Module
        {
            get { return _module; }
        }

        public CommandBarCollection CommandBars
        {
            get { return _commandBars; }
        }

        public CommandInstanceCollection ExplorerCommands
        {
            get { return _explorerCommands; }
        }

        public CommandObserverCollection ExplorerCommandObservers
        {
            get { return _explorerCommandObservers; }
        }

        public int HelpContextId
        {
            get { return _helpContextId; }
            set { _helpContextId = value; }
        }

        /// <summary>The explorer's name; by default its module's.</summary>
        public string WindowName
        {
            get { return _windowName; }
            set { _windowName = value; }
        }

        public void Dispose()
        {
            if (!_disposed)
            {
                _disposed = true;
                // DisposeCore runs first, while the observers and commands are still registered,
                // so a derived explorer can still reach them.
                DisposeCore();
                // Observers are released before commands because disposing an observer unhooks it
                // from its command's StateChanged event, while disposing the command collection
                // only empties it.
                _explorerCommandObservers.Dispose();
                _explorerCommands.Dispose();
            }
        }

        /// <summary>Releases what the derived explorer holds.</summary>
        protected virtual void DisposeCore()
        {
        }

        #region IWindow: the console window

        event EventHandler IWindow.Activated
        {
            // Handlers are attached to the form itself and nothing is kept here, so removing one
            // goes through the form in the same way.
            add { ParentForm.Activated += value; }
            remove { ParentForm.Activated -= value; }
        }

        event EventHandler IWindow.Deactivated
        {
            add { ParentForm.Deactivate += value; }
            remove { ParentForm.Deactivate -= value; }
        }

        event EventHandler IWindow.Closed
        {
            add { ParentForm.Closed += value; }
            remove { ParentForm.Closed -= value; }
        }

        void IWindow.Activate()
        {
            ParentForm.Activate();
        }

        /// <summary>
        /// The flag is ignored: the form is activated, and its own Activated event fires either
        /// way.
        /// </summary>
        void IWindow.Activate(bool raiseEvent)
        {
            ParentForm.Activate();
        }

        /// <summary>
        /// Deactivation does nothing for the console window.
        /// </summary>
        void IWindow.Deactivate()
        {
        }

        void IWindow.Deactivate(bool raiseEvent)
        {
        }

        void IWindow.Close()
        {
            ParentForm.Close();
        }

        Point IWindow.WindowLocation
        {
            get { return ParentForm.Location; }
            set { ParentForm.Location = value; }
        }

        FormWindowState IWindow.WindowState
        {
            get { return ParentForm.WindowState; }
            set { ParentForm.WindowState = value; }
        }

        /// <summary>
        /// Every IWindow member above reads this property, so they all act on the Form held by the
        /// command bars passed to the constructor.
        /// </summary>
        public Form ParentForm
        {
            get { return _commandBars.ParentForm; }
        }

        #endregion
    }
}
