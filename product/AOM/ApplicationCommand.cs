using System;
using System.Collections.Generic;
using BrariVan.Core.Security;

namespace BrariVan.Application.Framework.AOM
{
    /// <summary>
    /// Something a module lets the user do. Callers hand it Data (and ArgumentList), run Execute and read
    /// Result. Its Enabled and Visible state flows to its CommandObservers.
    /// </summary>
    public abstract class ApplicationCommand
    {
        protected object _data;
        protected object _result;
        private readonly ApplicationModule _module;
        private List<object> _argumentList;
        private SecurableOperation _securableOperation;
        private IWindow _applicationWindow;
        private bool _enabled = true;
        private bool _visible = true;

        protected ApplicationCommand(ApplicationModule module)
        {
            _module = module;
        }

        /// <summary>Raised when Enabled or Visible changes.</summary>
        public event EventHandler StateChanged;

        public ApplicationModule Module
        {
            get { return _module; }
        }

        /// <summary>The name the module knows the command by; by default the name of its class.</summary>
        public virtual string Name
        {
            get { return GetType().Name; }
        }

        public object Data
        {
            get { return _data; }
            set { _data = value; }
        }

        public object Result
        {
            get { return _result; }
            set { _result = value; }
        }

        public List<object> ArgumentList
        {
            get { return _argumentList; }
            set { _argumentList = value; }
        }

        /// <summary>The window the command works for.</summary>
        public IWindow ApplicationWindow
        {
            get { return _applicationWindow; }
            set { _applicationWindow = value; }
        }

        /// <summary>The operation the user needs the Execute right on to run the command (null: anyone may).</summary>
        public SecurableOperation SecurableOperation
        {
            get { return _securableOperation; }
            protected set { _securableOperation = value; }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled != value)
                {
                    _enabled = value;
                    OnStateChanged();
                }
            }
        }

        public bool Visible
        {
            get { return _visible; }
            set
            {
                if (_visible != value)
                {
                    _visible = value;
                    OnStateChanged();
                }
            }
        }

        public void Execute(object source)
        {
            Execute(source, new CommandExecutionEventArgs(Name));
        }

        /// <summary>
        /// Runs the command. Throws ApplicationErrorException (CommandErrorCode.CommandNotAuthorized) when the
        /// signed-in user lacks the right to.
        /// </summary>
        public void Execute(object source, CommandExecutionEventArgs args)
        {
            if (!IsAuthorized())
            {
                throw new ApplicationErrorException(CommandErrorCode.CommandNotAuthorized, Name);
            }
            InitiateExecuteCore(source, args);
        }

        /// <summary>
        /// Brings Enabled and Visible up to date; by default the command shows only to users allowed to run it.
        /// </summary>
        public virtual void ValidateState()
        {
            Visible = IsAuthorized();
        }

        protected virtual void InitiateExecuteCore(object source, CommandExecutionEventArgs args)
        {
            ExecuteCore(source, args);
        }

        protected abstract void ExecuteCore(object source, CommandExecutionEventArgs args);

        private bool IsAuthorized()
        {
            return _securableOperation == null || TDE.Security.IsAuthorizedForExecution(_securableOperation);
        }

        private void OnStateChanged()
        {
            if (StateChanged != null)
            {
                StateChanged(this, EventArgs.Empty);
            }
        }
    }
}
