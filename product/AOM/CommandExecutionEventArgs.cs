using System;

namespace BrariVan.Application.Framework.AOM
{
    /// <summary>
    /// How a command is run (its name, or a mode such as "AddOnTheFly"); the command may cancel.
    /// </summary>
    public class CommandExecutionEventArgs : EventArgs
    {
        private readonly string _commandName;
        private bool _cancel;

        public CommandExecutionEventArgs(string commandName)
        {
            _commandName = commandName;
        }

        public string CommandName
        {
            get { return _commandName; }
        }

        public bool Cancel
        {
            get { return _cancel; }
            set { _cancel = value; }
        }
    }
}
