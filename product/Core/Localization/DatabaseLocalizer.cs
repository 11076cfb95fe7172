/*
 * Serves user-interface labels, field texts and keyed resource strings from three joined tables,
 * caching lookups in two dictionaries under one lock. A field's label comes from the resource
 * texts of its label key. Find and FindResource read through short sessions opened with null
 * credentials, and both cache misses as well as hits. SetResourceCustomString updates or inserts a
 * custom text, then drops the key and every cached field. Persist upserts a field's texts and
 * saves its metadata object in one transaction, its own or the caller's, and only then drops that
 * field from the cache.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using FieldMetadata = BrariVan.Core.BOM.Metadata.Metadata;
using BrariVan.Core.Credential;
using BrariVan.Core.DAO;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.Localization
{
    /// <summary>
    /// The localizer over the tables fieldmetadata (the fields by metadata id, with their label keys),
    /// localizedmetadata (the other texts of a field) and resourcestring (texts by key: default and custom).
    /// Reads are cached until a text is changed.
    /// </summary>
    internal sealed class DatabaseLocalizer : ILocalizer
    {
        /// <summary>The label of an id the database has no metadata for.</summary>
        public const string UndefinedText = "Undefined";

        /// <summary>
        /// Fallback of GetPathFilterLocalized, already in the dialog filter form of display text, a
        /// bar, then a pattern.
        /// </summary>
        private const string AllFilesFilter = "All files (*.*)|*.*";

        /// <summary>
        /// Left joins keep the row when the field has no texts or its label key has no resource
        /// row; those columns then come back as DBNull. If several localizedmetadata rows match,
        /// Read uses only the first.
        /// </summary>
        private const string SelectMetadataSql =
            "SELECT f.labelkey, l.tooltip, l.help, l.accessiblename, l.accessibledefaultactiondescription, l.mask, " +
            "r.defaulttext, r.customtext FROM fieldmetadata f " +
            "LEFT JOIN localizedmetadata l ON l.metadataid = f.metadataid " +
            "LEFT JOIN resourcestring r ON r.resourcekey = f.labelkey WHERE f.metadataid = @p0";
        private const string UpdateTextsSql =
            "UPDATE localizedmetadata SET tooltip = @p1, help = @p2, accessiblename = @p3, accessibledefaultactiondescription = @p4, mask = @p5 " +
            "WHERE metadataid = @p0";
        private const string InsertTextsSql =
            "INSERT INTO localizedmetadata (metadataid, tooltip, help, accessiblename, accessibledefaultactiondescription, mask) " +
            "VALUES (@p0, @p1, @p2, @p3, @p4, @p5)";

        private const string SelectResourceSql = "SELECT defaulttext, customtext FROM resourcestring WHERE resourcekey = @p0";
        private const string UpdateCustomTextSql = "UPDATE resourcestring SET customtext = @p1 WHERE resourcekey = @p0";
        private const string InsertCustomTextSql = "INSERT INTO resourcestring (resourcekey, defaulttext, customtext) VALUES (@p0, NULL, @p1)";

        /// <summary>
        /// Guards both caches; Find and FindResource hold it across their database read, so
        /// concurrent misses run one at a time.
        /// </summary>
        private readonly object _lock = new object();
        // A null entry: the database has no metadata for the id.
        private readonly Dictionary<int, LocalizedMetadata> _metadata = new Dictionary<int, LocalizedMetadata>();
        // Default and custom text by key.
        private readonly Dictionary<string, string[]> _resources = new Dictionary<string, string[]>();

        /// <summary>
        /// Follows the thread's UI culture; nothing in the queries depends on it.
        /// </summary>
        public CultureInfo CultureInfo
        {
            get { return CultureInfo.CurrentUICulture; }
        }

        public string this[int metadataId]
        {
            get { return GetLabelLocalized(metadataId); }
        }

        public string GetLabelLocalized(int metadataId)
        {
            return GetLabelLocalized(metadataId, UndefinedText);
        }

        /// <summary>
        /// Find caches a null for an unknown id, so later calls return defaultValue without a
        /// database read until that entry is evicted.
        /// </summary>
        public string GetLabelLocalized(int metadataId, string defaultValue)
        {
            LocalizedMetadata metadata = Find(metadataId);
            return metadata == null ? defaultValue : metadata.Label;
        }

        public string GetLocalizedString(int metadataId)
        {
            return GetLabelLocalized(metadataId);
        }

        public string GetPathFilterLocalized(int metadataId)
        {
            return GetLabelLocalized(metadataId, AllFilesFilter);
        }

        public bool IsValidMetadataId(int metadataId)
        {
            return Find(metadataId) != null;
        }

        public string GetResourceString(string key)
        {
            string[] texts = FindResource(key);
            // Index 1 is the custom text and index 0 the default: default "Save" with custom
            // "Store" gives "Store", and a null custom text gives "Save".
            return texts[1] ?? texts[0];
        }

        public string GetResourceDefaultString(string key)
        {
            return FindResource(key)[0];
        }

        public void SetResourceCustomString(SecurityCredentials credentials, string key, string value)
        {
            DBSession session = DBSession.OpenNew(credentials);
            try
            {
                // The update changes 0 rows when the key has no row; only then, and only for a
                // non-null value, is a row inserted, so clearing an absent key writes nothing.
                if (session.ExecuteNonQuery(UpdateCustomTextSql, key, value) == 0 && value != null)
                {
                    session.ExecuteNonQuery(InsertCustomTextSql, key, value);
                }
            }
            finally
            {
                session.Close();
            }
            // The caches are dropped only after the session is closed; if a statement throws, they
            // stay as they were.
            lock (_lock)
            {
                // Labels are texts of keys: forget them all.
                _resources.Remove(key);
                _metadata.Clear();
            }
        }

        public LocalizedMetadata GetLocalizedMetadata(int metadataId)
        {
            // An unknown id gets a fresh placeholder on each call; the cache keeps the null, not
            // the placeholder.
            return Find(metadataId) ?? Undefined(metadataId);
        }

        public LocalizedMetadata GetLocalizedMetadataFromDatabase(SecurityCredentials credentials, int metadataId)
        {
            // Uses the caller's credentials and neither consults nor fills the caches.
            DBSession session = DBSession.OpenNew(credentials);
            try
            {
                return Read(session, metadataId) ?? Undefined(metadataId);
            }
            finally
            {
                session.Close();
            }
        }

        public void Persist(DBSession session, LocalizedMetadata localizedMetadata)
        {
            object[] values =
            {
                localizedMetadata.MetadataId, localizedMetadata.Tooltip, localizedMetadata.Help,
                localizedMetadata.AccessibleName, localizedMetadata.AccessibleDefaultActionDescription, localizedMetadata.Mask
            };
            // With a transaction already pending, the writes join it and the caller commits or
            // rolls back; otherwise this method owns one.
            bool ownTransaction = session.CurrentTransaction == null;
            if (ownTransaction)
            {
                session.BeginTransaction();
            }
            try
            {
                // An update touching no row means the field has no texts yet, so they are inserted
                // instead.
                if (session.ExecuteNonQuery(UpdateTextsSql, values) == 0)
                {
                    session.ExecuteNonQuery(InsertTextsSql, values);
                }
                // SaveChanges finds a transaction pending and writes the metadata, if it is a
                // dirty IDBPersistable, inside it. The object stays attached afterwards.
                session.Attach(localizedMetadata.Metadata);
                session.SaveChanges();
                if (ownTransaction)
                {
                    session.CommitTransaction();
                }
            }
            catch
            {
                if (ownTransaction && session.CurrentTransaction != null)
                {
                    session.RollbackTransaction();
                }
                throw;
            }
            // Only this field's entry is dropped, and only after success, so the next Find
            // re-reads it. Cached resource texts are left untouched.
            lock (_lock)
            {
                _metadata.Remove(localizedMetadata.MetadataId);
            }
        }

        private LocalizedMetadata Find(int metadataId)
        {
            lock (_lock)
            {
                LocalizedMetadata metadata;
                if (!_metadata.TryGetValue(metadataId, out metadata))
                {
                    // A miss opens a session with null credentials and reads while still holding
                    // the lock.
                    DBSession session = DBSession.OpenNew(null);
                    try
                    {
                        metadata = Read(session, metadataId);
                    }
                    finally
                    {
                        session.Close();
                    }
                    // A null result is cached too, so an id the database lacks is queried once
                    // until the cache is cleared.
                    _metadata[metadataId] = metadata;
                }
                return metadata;
            }
        }

        private static LocalizedMetadata Read(DBSession session, int metadataId)
        {
            DataTable table = session.ExecuteQuery(SelectMetadataSql, metadataId);
            if (table.Rows.Count == 0)
            {
                return null;
            }
            DataRow row = table.Rows[0];
            // Text turns the DBNull of an absent joined row into null, which lets the ?? chain
            // below step to the next source; only a null labelkey reaches UndefinedText.
            string labelKey = Text(row["labelkey"]);
            return new LocalizedMetadata
            {
                MetadataId = metadataId,
                Metadata = LoadMetadata(session, metadataId),
                // A key with no text shows as the key itself.
                Label = Text(row["customtext"]) ?? Text(row["defaulttext"]) ?? labelKey ?? UndefinedText,
                Tooltip = Text(row["tooltip"]),
                Help = Text(row["help"]),
                AccessibleName = Text(row["accessiblename"]),
                AccessibleDefaultActionDescription = Text(row["accessibledefaultactiondescription"]),
                Mask = Text(row["mask"])
            };
        }

        private static LocalizedMetadata Undefined(int metadataId)
        {
            // Placeholder for an id with no row: the Undefined label, no texts, and a new metadata
            // object for the id.
            return new LocalizedMetadata { MetadataId = metadataId, Label = UndefinedText, Metadata = new FieldMetadata(metadataId) };
        }

        private static FieldMetadata LoadMetadata(DBSession session, int metadataId)
        {
            // When MetadataDAO returns null, the field gets a new metadata object carrying only
            // its id.
            return MetadataDAO.Instance().Retrieve(session, metadataId) ?? new FieldMetadata(metadataId);
        }

        private string[] FindResource(string key)
        {
            lock (_lock)
            {
                string[] texts;
                if (!_resources.TryGetValue(key, out texts))
                {
                    // Stays two nulls when the key has no row; that pair is cached like a found
                    // one, so GetResourceString then returns null.
                    texts = new string[2];
                    DBSession session = DBSession.OpenNew(null);
                    try
                    {
                        DataTable table = session.ExecuteQuery(SelectResourceSql, key);
                        if (table.Rows.Count > 0)
                        {
                            texts[0] = Text(table.Rows[0]["defaulttext"]);
                            texts[1] = Text(table.Rows[0]["customtext"]);
                        }
                    }
                    finally
                    {
                        session.Close();
                    }
                    _resources[key] = texts;
                }
                return texts;
            }
        }

        private static string Text(object value)
        {
            // Any non-DBNull value is cast, so a column holding something other than a string
            // throws InvalidCastException.
            return value == DBNull.Value ? null : (string)value;
        }
    }
}
