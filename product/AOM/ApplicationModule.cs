namespace BrariVan.Application.Framework.AOM
{
    /// <summary>
    /// A part of the application: its commands, the commands of its menu items, the entities it lets the user
    /// search for and the entity values custom toolbar commands may use. Load it with TDE.LoadModule.
    /// </summary>
    public class ApplicationModule
    {
        private readonly string _name;
        private readonly CommandInstanceCollection _commands = new CommandInstanceCollection();
        private readonly CommandInstanceCollection _menuItemsCommands = new CommandInstanceCollection();
        private readonly EntitySearchItemCollection _entitySearchItems = new EntitySearchItemCollection();
        private CustomCommandArgumentBinding[] _entityArgumentBindings = new CustomCommandArgumentBinding[0];

        public ApplicationModule(string name)
        {
            _name = name;
        }

        public string Name
        {
            get { return _name; }
        }

        /// <summary>The module's commands by name.</summary>
        public CommandInstanceCollection Commands
        {
            get { return _commands; }
        }

        /// <summary>The commands of menu items, by FormatMenuCommandKey(console, command name).</summary>
        public CommandInstanceCollection MenuItemsCommands
        {
            get { return _menuItemsCommands; }
        }

        public EntitySearchItemCollection EntitySearchItems
        {
            get { return _entitySearchItems; }
        }

        public CustomCommandArgumentBinding[] EntityArgumentBindings
        {
            get { return _entityArgumentBindings; }
            set { _entityArgumentBindings = value; }
        }

        public string FormatMenuCommandKey(string consoleIdentifier, string commandName)
        {
            return consoleIdentifier + "." + commandName;
        }
    }
}
