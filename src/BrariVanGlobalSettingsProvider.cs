/*
 * Supplies the application-wide settings store. Every instance shares one static preferences
 * section under the client id "Global". The section is loaded lazily from the configuration store
 * and kept in memory until reset. Reads and writes from the SettingsProvider pipeline go through
 * the base class against CurrentPreferences, and PersistSettings writes the shared section back
 * using a fresh instance's locator.
 */
using System.Configuration;
using System.Collections.Specialized;
using BrariVan.Utility.Common.Logging;
using BrariVan.Core.Configuration;
using ConfigurationSection = BrariVan.Core.Configuration.ConfigurationSection;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Class to provide storage for user settings.
    /// </summary>
    public class BrariVanGlobalSettingsProvider : BrariVanSettingsProviderBase
    {
        #region Public Properties

        /// <summary>
        /// Instance route to the same static section as CurrentGlobalPreferences. It loads without
        /// locking, and if GetRootSection returns null the load is tried again on the next access.
        /// </summary>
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

        public static ConfigurationSection CurrentGlobalPreferences
        {
            get
            {
                if (_currentPreferences == null)
                {
                    // Double-checked load that locks on the constant string GlobalClientId, so
                    // concurrent first callers build the section only once.
                    lock (GlobalClientId)
                    {
                        if (_currentPreferences == null)
                        {
                            BrariVanGlobalSettingsProvider provider = new BrariVanGlobalSettingsProvider();
                            _currentPreferences = provider.GetRootSection();
                        }
                    }
                }

                return _currentPreferences;
            }
        }

        protected override string ClientId
        {
            get { return GlobalClientId; }
        }
        #endregion

        #region SettingsProvider Methods

        protected override void DoReset()
        {
            // Clearing the shared static field makes the next read of either property reload from
            // the store, for every instance.
            _currentPreferences = null;
        }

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
                name = "BrariVanGlobalSettingsProvider";
            }

            // Call the base class's Initialize method
            base.Initialize(name, config);
        }

        #endregion

        #region Public Static Methods

        /// <summary>
        /// A throwaway instance is created only to obtain a locator for the "Global" client.
        /// DoPersistSettings writes nothing unless BrariVanSettingsProvider.ClientIdentifier is
        /// set.
        /// </summary>
        public static void PersistSettings()
        {
            BrariVanGlobalSettingsProvider provider = new BrariVanGlobalSettingsProvider();
            DoPersistSettings(provider.ConfigurationLocator, CurrentGlobalPreferences);
        }

        #endregion

        #region Private Fields

        private static ConfigurationSection _currentPreferences;
        private const string GlobalClientId = "Global";

        #endregion
    }
}
