/*
 * Holds a window's command observers by command name and owns them: Dispose disposes each one,
 * which unhooks it from its command, before emptying the dictionary.
 */
using System;
using System.Collections.Generic;

namespace BrariVan.Application.Framework.AOM
{
    /// <summary>
    /// The command observers of a window, by command name.
    /// </summary>
    public class CommandObserverCollection : IDisposable
    {
        private readonly Dictionary<string, CommandObserver> _observers = new Dictionary<string, CommandObserver>();

        public CommandObserver this[string commandName]
        {
            // Unlike CommandInstanceCollection, an unknown name throws KeyNotFoundException
            // instead of giving null.
            get { return _observers[commandName]; }
        }

        public void Add(string commandName, CommandObserver observer)
        {
            _observers.Add(commandName, observer);
        }

        public void Dispose()
        {
            foreach (CommandObserver observer in _observers.Values)
            {
                observer.Dispose();
            }
            _observers.Clear();
        }
    }
}
