namespace BrariVan.Core.Configuration
{
    /// <summary>
    /// Names one configuration document kept in the database: a kind and a name within the kind.
    /// </summary>
    public sealed class ConfigurationLocator
    {
        private readonly string _kind;
        private readonly string _name;

        public ConfigurationLocator(string kind, string name)
        {
            _kind = kind;
            _name = name ?? "";
        }

        public string Kind
        {
            get { return _kind; }
        }

        public string Name
        {
            get { return _name; }
        }

        public override string ToString()
        {
            return _kind + ":" + _name;
        }
    }

    public static class ConfigurationLocatorFactory
    {
        /// <summary>The preferences of one client (user and machine).</summary>
        public static ConfigurationLocator GetUserPreferencesConfigurationLocator(string clientId)
        {
            return new ConfigurationLocator("UserPreferences", clientId);
        }

        /// <summary>A template of the preview pane.</summary>
        public static ConfigurationLocator GetPreviewPaneConfigurationLocator(string configurationName, string templateName)
        {
            return new ConfigurationLocator("PreviewPane", configurationName + "/" + templateName);
        }

        /// <summary>The spelling dictionary of a culture.</summary>
        public static ConfigurationLocator GetDictionaryConfigurationLocator(string cultureName)
        {
            return new ConfigurationLocator("Dictionary", cultureName);
        }

        /// <summary>A user's own spelling dictionary.</summary>
        public static ConfigurationLocator GetUserDictionaryConfigurationLocator(string name)
        {
            return new ConfigurationLocator("UserDictionary", name);
        }

        /// <summary>The configuration of an add-in.</summary>
        public static ConfigurationLocator GetAddInConfigurationLocator(string addInNamespace)
        {
            return new ConfigurationLocator("AddIn", addInNamespace);
        }
    }

    /// <summary>Which content to read with a root section.</summary>
    public enum ConfigurationContentType
    {
        /// <summary>Content that is text (e.g. a word list).</summary>
        String,
        /// <summary>The content chosen for the locator (e.g. a template).</summary>
        Selected
    }
}
