/*
 * Turns a name and an action into a module command: Name returns the given name and running the
 * command calls the action.
 */
using System;
using BrariVan.Application.Framework.AOM;

namespace BrariVan.Example
{
    /// <summary>
    /// A command of the example module that opens one job's screen.
    /// </summary>
    public class ExampleCommand : ApplicationCommand
    {
        private readonly string _name;
        private readonly Action _open;

        public ExampleCommand(ApplicationModule module, string name, Action open)
            : base(module)
        {
            _name = name;
            _open = open;
        }

        public override string Name
        {
            get { return _name; }
        }

        protected override void ExecuteCore(object source, CommandExecutionEventArgs args)
        {
            // The source and event args are ignored; every run calls the same action.
            _open();
        }
    }
}
