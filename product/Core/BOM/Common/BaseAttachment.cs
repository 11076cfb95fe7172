/*
 * Holds one attachment's row and maps it to and from the attachment table. A new attachment comes
 * from the public constructor, which stamps both dates with the current UTC time and both user
 * fields with the creator. A stored attachment comes from the internal constructor followed by
 * Load. Insert writes all eight data columns and takes the generated key as Id. Update rewrites
 * only the name, size and last-modified pair, so the entity, attachment type and creation fields
 * keep the values first written.
 */
using System;
using System.Data;
using BrariVan.Core.Data;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.BOM.Common
{
    /// <summary>
    /// What is known of a file attached to an entity (row of the attachment table); the content lies
    /// in the file storage, under the attachment type, the entity's id and the name. Dates are UTC.
    /// AttachmentDAO loads the attachments of an entity.
    /// </summary>
    public class BaseAttachment : BOMObject
    {
        private int _entityId;
        private string _attachmentType;
        private string _name;
        private long _size;
        private DateTime _creationDate;
        private string _createdBy;
        private DateTime _lastModifiedDate;
        private string _lastModifiedBy;

        /// <summary>Loaded from the database.</summary>
        internal BaseAttachment()
        {
        }

        /// <summary>A new attachment, created now by the user named createdBy.</summary>
        public BaseAttachment(int entityId, string attachmentType, string name, long size, string createdBy)
        {
            _entityId = entityId;
            _attachmentType = attachmentType;
            _name = name;
            _size = size;
            // One timestamp serves both dates, so a new attachment starts with equal creation and
            // last-modified times.
            _creationDate = _lastModifiedDate = DateTime.UtcNow;
            _createdBy = _lastModifiedBy = createdBy;
        }

        public int EntityId
        {
            get { return _entityId; }
        }

        public string AttachmentType
        {
            get { return _attachmentType; }
        }

        public string Name
        {
            get { return _name; }
            set { SetValue(ref _name, value); }
        }

        /// <summary>The size of the content in bytes.</summary>
        public long Size
        {
            get { return _size; }
            set { SetValue(ref _size, value); }
        }

        public DateTime CreationDate
        {
            get { return _creationDate; }
        }

        public string CreatedBy
        {
            get { return _createdBy; }
        }

        public DateTime LastModifiedDate
        {
            get { return _lastModifiedDate; }
            // ToUniversalTime treats Local and Unspecified values as local time and shifts them,
            // and leaves Utc values unchanged. A value that came from Load is already marked Utc,
            // so it passes through as is.
            set { SetValue(ref _lastModifiedDate, value.ToUniversalTime()); }
        }

        public string LastModifiedBy
        {
            get { return _lastModifiedBy; }
            set { SetValue(ref _lastModifiedBy, value); }
        }

        /// <summary>
        /// Expects a row with all nine columns. The fields are assigned directly rather than
        /// through the setters, and MarkLoaded comes only after every column has been read.
        /// </summary>
        internal void Load(DataRow row)
        {
            Id = DbValue.ToInt(row, "attachmentid");
            _entityId = DbValue.ToInt(row, "entityid");
            _attachmentType = DbValue.ToText(row, "attachmenttype");
            _name = DbValue.ToText(row, "name");
            _size = DbValue.ToLong(row, "size");
            // SpecifyKind only relabels the value without shifting it, so the stored time is taken
            // to be UTC already.
            _creationDate = DateTime.SpecifyKind(DbValue.ToDateTime(row, "creationdate"), DateTimeKind.Utc);
            _createdBy = DbValue.ToText(row, "createdby");
            _lastModifiedDate = DateTime.SpecifyKind(DbValue.ToDateTime(row, "lastmodifieddate"), DateTimeKind.Utc);
            _lastModifiedBy = DbValue.ToText(row, "lastmodifiedby");
            MarkLoaded();
        }

        protected override void Insert(DBSession session)
        {
            // The arguments follow the column list in order, @p0 to @p7, and the key returned by
            // ExecuteInsert becomes Id.
            Id = session.ExecuteInsert(
                "INSERT INTO attachment (entityid, attachmenttype, name, size, creationdate, createdby, lastmodifieddate, lastmodifiedby) " +
                "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)",
                _entityId, _attachmentType, _name, _size, _creationDate, _createdBy, _lastModifiedDate, _lastModifiedBy);
        }

        protected override void Update(DBSession session)
        {
            session.ExecuteNonQuery(
                "UPDATE attachment SET name = @p0, size = @p1, lastmodifieddate = @p2, lastmodifiedby = @p3 WHERE attachmentid = @p4",
                _name, _size, _lastModifiedDate, _lastModifiedBy, Id);
        }
    }
}
