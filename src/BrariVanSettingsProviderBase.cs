/*
 * Implements the SettingsProvider and IApplicationSettingsProvider contract over the BrariVan
 * configuration store, leaving each subclass to supply the client id and own the cached root
 * section. Each settings class and key pair maps to a subsection of the root section under
 * PreferencesPath, with one string parameter per property. GetPropertyValues and SetPropertyValues
 * work only on that in-memory section, and DoPersistSettings writes it back. Failures in loading,
 * reading, writing and persisting are logged as warnings rather than thrown, so callers get
 * default values or changes that are silently not saved.
 */
using System;
using System.Configuration;
using BrariVan.Utility.Common.Logging;
using BrariVan.Core.Configuration;
using BrariVan.Utility.Common;
using Configuration = BrariVan.Core.Configuration.Configuration;
using ConfigurationSection = BrariVan.Core.Configuration.ConfigurationSection;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Class to provide storage for user settings.
    /// </summary>
    public abstract class BrariVanSettingsProviderBase : SettingsProvider, IApplicationSettingsProvider
    {
        #region Public Properties

        public abstract ConfigurationSection CurrentPreferences { get; }

        /// <summary>
        /// Stores the settings for the given application.
        /// This value must be set early on in the application's lifecycle.
        /// </summary>
        public static string ApplicationIdentifier
        {
            get { return _applicationIdentifier; }
            set { _applicationIdentifier = value; }
        }

        /// <summary>
        /// Get/Set the name of the application using this settings.
        /// </summary>
        public override string ApplicationName
        {
            // Shares the static field with ApplicationIdentifier, so setting either one changes
            // the value for every provider instance.
            get { return _applicationIdentifier; }
            set { _applicationIdentifier = value; }
        }

        #endregion

        #region Protected Properties

        protected abstract string ClientId { get; }

        protected string PreferencesPath
        {
            get
            {
                if (_preferencesPath == null)
                {
                    // Computed once per instance; with ClientId "Global" the path is
                    // "/UserPreferences.Global". If ClientId is empty at first access, the result
                    // is "/UserPreferences." and that value stays cached.
                    _preferencesPath = "/UserPreferences" + "." + this.ClientId;
                }

                return _preferencesPath;
            }
        }

        protected ConfigurationLocator ConfigurationLocator
        {
            get
            {
                // The locator is rebuilt on every access while ClientId is non-empty. The cached
                // locator is reused only when ClientId is empty, and in that case it was created
                // for an empty id.
                if (_configurationLocator == null || ValueUtility.IsNotEmptyOrNullString(this.ClientId))
                {
                    _configurationLocator = ConfigurationLocatorFactory.GetUserPreferencesConfigurationLocator(this.ClientId);
                }

                return _configurationLocator;
            }
        }

        #endregion

        #region Public Methods

        public void Reset(SettingsContext settingsContext)
        {
            try
            {
                // The check and the locator use BrariVanSettingsProvider.ClientIdentifier rather
                // than this instance's ClientId, while PreferencesPath still comes from this
                // instance. When that identifier is empty, no stored section is deleted, but
                // DoReset still clears the cache.
                if (ValueUtility.IsNotEmptyOrNullString(BrariVanSettingsProvider.ClientIdentifier))
                {
                    using (Configuration config = ConfigurationFactory.GetInstance())
                    {
                        ConfigurationLocator configurationLocator = ConfigurationLocatorFactory.GetUserPreferencesConfigurationLocator(BrariVanSettingsProvider.ClientIdentifier);
                        config.DeleteSection(configurationLocator, PreferencesPath);
                    }
                }

                DoReset();
            }
            catch (Exception ex)
            {
                Log.Warn(ex, "Problem resetting user preferences");
            }
        }

        /// <summary>
        /// Returns whatever the store currently holds for the property by reusing GetPropertyValues
        /// with a one-item collection. If that throws, an empty value for the property is returned
        /// instead.
        /// </summary>
        public SettingsPropertyValue GetPreviousVersion(SettingsContext context, SettingsProperty property)
        {
            SettingsPropertyValue _returnValue = new SettingsPropertyValue(property);

            try
            {
                SettingsPropertyCollection _properties = new SettingsPropertyCollection();
                _properties.Add(property);
                SettingsPropertyValueCollection _propertyValues = GetPropertyValues(context, _properties);
                return _propertyValues[property.Name];
            }
            catch (Exception ex)
            {
                Log.Warn(ex, "Error getting previous version value for property {0}", property.Name);
            }

            return _returnValue;
        }

        public void Upgrade(SettingsContext context, SettingsPropertyCollection properties)
        {
        }

        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection values)
        {
            string keyName = String.Empty;

            try
            {
                // The subsection name is the class type and key from the context joined by a dot,
                // e.g. "MainForm" and "Layout" give "MainForm.Layout"; a missing context entry
                // contributes an empty string.
                keyName = context[SettingsClassType] + "." + context[SettingsKey];

                ConfigurationSection settingsSection = null;

                try
                {
                    // A lookup failure is treated the same as an absent subsection, so a new one
                    // is created below.
                    settingsSection = CurrentPreferences.GetSubsection(keyName);
                }
                catch { }

                if (settingsSection == null)
                {
                    // The new subsection is attached to the root so that it is included when the
                    // root is persisted.
                    settingsSection = new ConfigurationSection(keyName, PreferencesPath, CurrentPreferences);
                    CurrentPreferences.SetSubsection(settingsSection);
                }

                StringConfigurationParameter parameterToSet;
                foreach (SettingsPropertyValue value in values)
                {
                    // Each value is stored as a string parameter named after the property, and
                    // only the in-memory section changes. A SerializedValue that is not a string
                    // throws here, and the remaining values are skipped.
                    parameterToSet = new StringConfigurationParameter(value.Name, (string)value.SerializedValue, settingsSection);
                    settingsSection.SetParameter(parameterToSet);
                }
            }
            catch (Exception ex)
            {
                Log.Warn(ex, "Error setting the following user preferece {0}", keyName);
            }
        }

        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection properties)
        {
            SettingsPropertyValueCollection valueCollection = new SettingsPropertyValueCollection();
            string keyName = String.Empty;

            try
            {
                // Built the same way as in SetPropertyValues, so values written there are found
                // here.
                keyName = context[SettingsClassType] + "." + context[SettingsKey];

                ConfigurationSection settingsSection = CurrentPreferences.GetSubsection(keyName);

                StringConfigurationParameter parameter;
                SettingsPropertyValue value;
                foreach (SettingsProperty setting in properties)
                {
                    // Properties with a stored parameter get its string as SerializedValue, and
                    // all others get an entry with nothing serialized. A stored parameter that is
                    // not a StringConfigurationParameter also yields an entry without a value.
                    if (settingsSection != null && settingsSection.GetParameters()[setting.Name] != null)
                    {
                        parameter = settingsSection.GetParameters()[setting.Name] as StringConfigurationParameter;
                        value = new SettingsPropertyValue(setting);
                        if (parameter != null)
                        {
                            value.SerializedValue = parameter.Value;
                        }
                        valueCollection.Add(value);
                    }
                    else
                    {
                        value = new SettingsPropertyValue(setting);
                        valueCollection.Add(value);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Warn(ex, "Error getting the following user setting: {0}", keyName);

                // After an error, properties handled before the failure keep their entries and the
                // rest get empty values, so the caller still receives one entry per requested
                // property.
                foreach (SettingsProperty setting in properties)
                {
                    if (valueCollection[setting.Name] == null)
                    {
                        valueCollection.Add(new SettingsPropertyValue(setting));
                    }
                }
            }

            return valueCollection;
        }

        #endregion

        #region Protected Methods

        protected ConfigurationSection GetRootSection()
        {
            using (Configuration config = ConfigurationFactory.GetInstance())
            {
                ConfigurationSection section = null;

                try
                {
                    // A load failure is logged and returns null; the subclasses cache that null
                    // and try again on the next access.
                    section = config.GetSection(this.ConfigurationLocator, PreferencesPath);
                }
                catch (Exception ex)
                {
                    Log.Warn(ex, "Error loading user preferences");
                    return null;
                }

                // When no section is stored yet, an empty root is started, named like the path
                // without the slash (e.g. "UserPreferences.Global"), with path "/" and no parent.
                // With an empty ClientId, null is returned instead.
                if (section == null && ValueUtility.IsNotEmptyOrNullString(this.ClientId))
                {
                    section = new ConfigurationSection("UserPreferences" + "." + this.ClientId, "/", null);
                }

                return section;
            }
        }

        protected abstract void DoReset();

        protected static void DoPersistSettings(ConfigurationLocator locator, ConfigurationSection configurationSection)
        {
            try
            {
                // For both providers, including the global one, persisting depends on the per-user
                // BrariVanSettingsProvider.ClientIdentifier.
                if (ValueUtility.IsNotEmptyOrNullString(BrariVanSettingsProvider.ClientIdentifier))
                {
                    using (Configuration config = ConfigurationFactory.GetInstance())
                    {
                        if (configurationSection != null)
                        {
                            // Stamped with local time before SetSection; a null section is skipped
                            // without logging a warning.
                            configurationSection.ModifiedDate = DateTime.Now;
                            config.SetSection(locator, configurationSection);
                        }
                    }
                }
                else
                {
                    Log.Warn("Application settings not being persisted. Client Identifier is not set.");
                }
            }
            catch (Exception ex)
            {
                Log.Warn(ex, "Error storing user settings back to the database");
            }
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Keys read from the SettingsContext to build subsection names.
        /// </summary>
        private const string SettingsClassType = "SettingsClassType";
        private const string SettingsKey = "SettingsKey";
        private const string UserPreferencesPath = "/UserPreferences";

        private static string _applicationIdentifier;
        protected ConfigurationLocator _configurationLocator;
        protected string _preferencesPath;

        #endregion
    }
}
