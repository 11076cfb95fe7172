namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Implements an event handler to retrieve attachments to an entity.<br />
    /// How this interface is implemented, it will be passed to the <see cref="ControlTabAttachment"/> depending upon the type of the calling assembly.<br />
    /// Also, the datasource of the <see cref="ControlTabAttachment"/> may be set to any class that implements this interface internally.
    /// </summary>
    public interface IAttachmentHandler
    {

        /// <summary>
        /// Returns the content of the external attachment to an entity based on the entity id, the attachment type, and the attachment name
        /// </summary>
        /// <param name="entityId"></param>
        /// <param name="attachmentType"></param>
        /// <param name="attachmentName"></param>
        /// <returns></returns>
        byte[] GetAttachmentContent(int entityId, string attachmentType, string attachmentName);

        /// <summary>
        /// Deletes the attachment by unique identifier, type and name
        /// </summary>
        /// <param name="entityId"></param>
        /// <param name="attachmentType"></param>
        /// <param name="attachmentName"></param>
        void DeleteAttachment(int entityId, string attachmentType, string attachmentName);

        /// <summary>
        /// Creates an attachment from a specified path
        /// </summary>
        /// <param name="entityId"></param>
        /// <param name="attachmentType"></param>
        /// <param name="path"></param>
        /// <param name="attachmentName"></param>
        void CreateAttachment(int entityId, string attachmentType, string path, string attachmentName);

        /// <summary>
        /// Copys an existing attachment to a new location by giving the existing attachment name and the uri to the new location
        /// </summary>
        /// <param name="entityId"></param>
        /// <param name="attachmentType"></param>
        /// <param name="copyFromURI"></param>
        /// <param name="attachmentName"></param>
        void CopyAttachment(int entityId, string attachmentType, string copyFromURI, string attachmentName);

        /// <summary>
        /// Creates a new attachment for a specific entityId if it doesn't exist or persists modifications to the attachment to a file, such as converting it from a url to a physical file and giving it a new name
        /// </summary>
        /// <param name="entityId"></param>
        /// <param name="attachmentType"></param>
        /// <param name="oldAttachmentName"></param>
        /// <param name="newAttachmentName"></param>
        /// <param name="path"></param>
        void PersistAttachment(int entityId, string attachmentType, string oldAttachmentName, string newAttachmentName, string path);

        /// <summary>
        /// Renames the attachment
        /// </summary>
        /// <param name="entityId"></param>
        /// <param name="attachmentType"></param>
        /// <param name="oldAttachmentName"></param>
        /// <param name="newAttachmentName"></param>
        void RenameAttachment(int entityId, string attachmentType, string oldAttachmentName, string newAttachmentName);

        /// <summary>
        /// Returns the attachment content based on the provided URI.  The UI framework will either get the attachment based on the URI or 
        /// pass the URI to the IAttachmentHandler.  This assumes that the implementer understands what to do with the URI.  The implementer can
        /// cast the URI to a BrariVan.Framework.URI object and parse it based on the scheme.
        /// </summary>
        /// <param name="uri"></param>
        /// <returns></returns>
        byte[] GetAttachmentContent(string uri);
    }


}
