using System;
using System.Collections.Generic;

namespace BrariVan.Application.Framework.AOM
{
    /// <summary>
    /// Commands by name. A name with no command gives null.
    /// </summary>
    public class CommandInstanceCollection : IDisposable
    {
        private readonly Dictionary<string, ApplicationCommand> _commands = new Dictionary<string, ApplicationCommand>();

        public ApplicationCommand this[string commandName]
        {
            get
            {
                ApplicationCommand command;
                _commands.TryGetValue(commandName, out command);
                return command;
            }
        }

        /// <summary>Adds the command under its name.</summary>
        public void Add(ApplicationCommand command)
        {
            _commands.Add(command.Name, command);
        }

        /// <summary>Adds the command under another key (e.g. a menu command key).</summary>
        public void Add(string key, ApplicationCommand command)
        {
            _commands.Add(key, command);
        }

        /// <summary>Brings each command's enabled and visible state up to date.</summary>
        public void ValidateCommandsState()
        {
            foreach (ApplicationCommand command in _commands.Values)
            {
                command.ValidateState();
            }
        }

        public void Dispose()
        {
            _commands.Clear();
        }
    }
}
