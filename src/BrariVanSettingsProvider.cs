using System.Configuration;
using System.Collections.Specialized;
using BrariVan.Utility.Common.Logging;
using BrariVan.Core.Configuration;
using BrariVan.Utility.Common;
using ConfigurationSection = BrariVan.Core.Configuration.ConfigurationSection;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Class to provide storage for user settings.
    /// </summary>
    public class BrariVanSettingsProvider : BrariVanSettingsProviderBase
    {
        #region Public Properties

        public static ConfigurationSection CurrentUserPreferences
        {
            get
            {
                if (_currentPreferences == null)
                {
                    lock (_settingsLock)
                    {
                        if (_currentPreferences == null)
                        {
                            BrariVanSettingsProvider provider = new BrariVanSettingsProvider();
                            _currentPreferences = provider.GetRootSection();
                        }
                    }
                }

                return _currentPreferences;
            }
        }

        public override ConfigurationSection CurrentPreferences
        {
            get
            {
                if (_currentPreferences == null)
                {
                    _currentPreferences = GetRootSection();
                }

                return _currentPreferences;
            }
        }

        /// <summary>
        /// Stores the settings for the given client.
        /// This value must be set early on in the application's lifecycle.
        /// </summary>
        public static string ClientIdentifier
        {
            get { return _clientIdentifier; }
            set { _clientIdentifier = value; }
        }

        protected override string ClientId
        {
            get { return _clientIdentifier; }
        }

        #endregion

        #region SettingsProvider Methods

        /// <summary>
        /// Initialize the Provider with a name to be shown in GUIs.
        /// Usually used for administration purposes.
        /// </summary>
        /// <param name="name">Name to be shown.</param>
        /// <param name="config">Config settings.</param>
        public override void Initialize(string name, NameValueCollection config)
        {
            if (string.IsNullOrEmpty(name))
            {
                name = "BrariVanSettingsProvider";
            }

            // Call the base class's Initialize method
            base.Initialize(name, config);
        }
        #endregion

        protected override void DoReset()
        {
            _currentPreferences = null;
        }

        #region Public Static Methods

        public static void PersistSettings()
        {
            BrariVanSettingsProvider provider = new BrariVanSettingsProvider();
            DoPersistSettings(provider.ConfigurationLocator, CurrentUserPreferences);
        }

        #endregion

        #region Private Fields

        protected static object _settingsLock = new object();
        protected static string _clientIdentifier = string.Empty;
        private static ConfigurationSection _currentPreferences;

        #endregion
    }
}
