using System.Globalization;
using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.Localization
{
    /// <summary>
    /// Texts of the user interface by metadata id or by resource key, from the database.
    /// An id with no label gives UndefinedText (or the default given); a key with no text gives null.
    /// </summary>
    public interface ILocalizer
    {
        CultureInfo CultureInfo { get; }

        /// <summary>The label of the metadata id.</summary>
        string this[int metadataId] { get; }

        string GetLabelLocalized(int metadataId);

        /// <summary>The label of the metadata id, or defaultValue when it has none.</summary>
        string GetLabelLocalized(int metadataId, string defaultValue);

        string GetLocalizedString(int metadataId);

        /// <summary>The label of the metadata id as a file dialog filter ("Text|pattern"); all files when it has none.</summary>
        string GetPathFilterLocalized(int metadataId);

        /// <summary>True when the database has metadata for the id.</summary>
        bool IsValidMetadataId(int metadataId);

        /// <summary>The text of the key: the custom text if set, else the default text; null when neither.</summary>
        string GetResourceString(string key);

        /// <summary>The default text of the key (null when none).</summary>
        string GetResourceDefaultString(string key);

        /// <summary>Sets the custom text of the key; null removes it, so the default text shows again.</summary>
        void SetResourceCustomString(SecurityCredentials credentials, string key, string value);

        /// <summary>The localized metadata of the id (cached).</summary>
        LocalizedMetadata GetLocalizedMetadata(int metadataId);

        /// <summary>The localized metadata of the id, read from the database now.</summary>
        LocalizedMetadata GetLocalizedMetadataFromDatabase(SecurityCredentials credentials, int metadataId);

        /// <summary>Writes the metadata (and its texts) through the session now.</summary>
        void Persist(DBSession session, LocalizedMetadata localizedMetadata);
    }
}
