using System.Data;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Common;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Common
{
    /// <summary>
    /// Reads what is known of the files attached to entities (attachment table). A new or changed
    /// attachment is written by attaching it to the session and calling SaveChanges.
    /// </summary>
    public class AttachmentDAO
    {
        private static readonly AttachmentDAO _instance = new AttachmentDAO();

        public static AttachmentDAO Instance()
        {
            return _instance;
        }

        /// <summary>The attachments of the given type of the entity, by name.</summary>
        public BindingCollection<BaseAttachment> FindByEntity(DBSession session, string attachmentType, int entityId)
        {
            var attachments = new BindingCollection<BaseAttachment>();
            foreach (DataRow row in session.ExecuteQuery(
                "SELECT * FROM attachment WHERE attachmenttype = @p0 AND entityid = @p1 ORDER BY name",
                attachmentType, entityId).Rows)
            {
                var attachment = new BaseAttachment();
                attachment.Load(row);
                attachments.Add(attachment);
            }
            return attachments;
        }

        /// <summary>Removes the attachment's row (its content is removed from the file storage apart).</summary>
        public void Delete(DBSession session, BaseAttachment attachment)
        {
            session.Detach(attachment);
            session.ExecuteNonQuery("DELETE FROM attachment WHERE attachmentid = @p0", attachment.Id);
        }
    }
}
