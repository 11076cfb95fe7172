using System.Data;
using BrariVan.Core.BOM.Metadata;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO
{
    /// <summary>
    /// Reads the rules of the fields (fieldmetadata and fieldvalidation tables). Changes are written by
    /// attaching the Metadata to the session and calling SaveChanges.
    /// </summary>
    public class MetadataDAO
    {
        private static readonly MetadataDAO _instance = new MetadataDAO();

        public static MetadataDAO Instance()
        {
            return _instance;
        }

        /// <summary>The rules of the field with their validations; null when none are stored for the id.</summary>
        public BrariVan.Core.BOM.Metadata.Metadata Retrieve(DBSession session, int metadataId)
        {
            DataRowCollection rows = session.ExecuteQuery("SELECT * FROM fieldmetadata WHERE metadataid = @p0", metadataId).Rows;
            if (rows.Count == 0)
            {
                return null;
            }
            var metadata = new BrariVan.Core.BOM.Metadata.Metadata(metadataId);
            metadata.Load(rows[0]);
            foreach (DataRow row in session.ExecuteQuery(
                "SELECT * FROM fieldvalidation WHERE metadataid = @p0 ORDER BY validationid", metadataId).Rows)
            {
                Validation validation = Validation.Load(row);
                if (validation != null)
                {
                    metadata.Validations.Add(validation);
                }
            }
            return metadata;
        }
    }
}
