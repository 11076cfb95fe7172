using System;
using System.IO;
using BrariVan.Core.BOM;
using BrariVan.Application.Framework.AOM;
using BrariVan.Core.FileStorage;
using BrariVan.Core.Credential;

namespace BrariVan.Application.Framework.WinForms
{
    public class AttachmentHandler : IAttachmentHandler
    {
        public AttachmentHandler()
        {
        }

        #region IAttachmentHandler Members

        /// <summary>
        /// Get the content of the attachment.
        /// </summary>
        /// <param name="entityId">The entityId for attachments</param>
        /// <param name="attachmentType">The type of attachment, all attachments of each entity must have the same type</param>
        /// <param name="attachmentName">The name of the attachment</param>
        /// <returns></returns>
        public byte[] GetAttachmentContent(int entityId, string attachmentType, string attachmentName)
        {           
            byte[] bytes = new byte[] { };
            try
            {
                string fileStoragePath = FileStoragePath.GetFileStoragePath(entityId, attachmentName);
                FileContent fileContent;

                using (FileStorage fileStorage = FileStorageFactory.GetInstance(null))
                {
                    fileContent = fileStorage.Get(attachmentType, fileStoragePath);
                }
                bytes = fileContent.RawBytes;
            }
            catch (Exception e)
            {
                throw new ApplicationErrorException(e, WinFormErrorCode.GetAttachmentContent, attachmentName);
            }

            return bytes;
        }

        /// <summary>
        /// Get the content of the attachment.
        /// </summary>
        /// <param name="uri">uri of the attachment to be fetched</param>
        /// <returns></returns>
        public byte[] GetAttachmentContent(string uri)
        {
            string attachmentType;
            int entityId;
            string attachmentName;
            FileStoragePath.ParseUri(uri, out attachmentType, out entityId, out attachmentName); 
            return GetAttachmentContent(entityId, attachmentType, attachmentName);
        }

        /// <summary>
        /// Delete attachment physically.
        /// </summary>
        /// <param name="entityId">The entityId for attachments</param>
        /// <param name="attachmentType">The type of attachment, all attachments of each entity must have the same type</param>
        /// <param name="attachmentName">The name of the attachment</param>
        public void DeleteAttachment(int entityId, string attachmentType, string attachmentName)
        {
            try
            {
                string fileStoragePath = FileStoragePath.GetFileStoragePath(entityId, attachmentName);

                using (FileStorage fileStorage = FileStorageFactory.GetInstance(null))
                {
                    fileStorage.Delete(attachmentType, fileStoragePath);
                }
            }
            catch (Exception e)
            {
                throw new ApplicationErrorException(e, WinFormErrorCode.DeleteAttachment, attachmentName);
            }
        }

        /// <summary>
        /// Create an attachment physically.
        /// </summary>
        /// <param name="entityId">The entityId for attachments.</param>
        /// <param name="attachmentType">The type of attachment, all attachments of each entity must have the same type</param>
        /// <param name="path">The directory for attachments</param>
        /// <param name="attachmentName">The name of the attachment</param>
        public void CreateAttachment(int entityId, string attachmentType, string path, string attachmentName)
        {
            try
            {
                byte[] rawBytes = File.ReadAllBytes(path);
                string fileStoragePath = FileStoragePath.GetFileStoragePath(entityId, attachmentName);

                using (FileStorage fileStorage = FileStorageFactory.GetInstance(null))
                {
                    fileStorage.Create(new FileContent(rawBytes), attachmentType, fileStoragePath);
                }
            }
            catch (Exception e)
            {
                throw new ApplicationErrorException(e, WinFormErrorCode.CreateAttachment, attachmentName);
            }
        }

        /// <summary>
        /// Create an attachment physically copying from another.
        /// </summary>
        /// <param name="entityId">The entityId for attachments.</param>
        /// <param name="attachmentType">The type of attachment, all attachments of each entity must have the same type</param>
        /// <param name="copyFromURI">The file attachment URI to be copied from</param>
        /// <param name="attachmentName">The name of the attachment</param>
        public void CopyAttachment(int entityId, string attachmentType, string copyFromURI, string attachmentName)
        {
            try
            {
                byte[] rawBytes = GetAttachmentContent(copyFromURI);
                string fileStoragePath = FileStoragePath.GetFileStoragePath(entityId, attachmentName);

                using (FileStorage fileStorage = FileStorageFactory.GetInstance(null))
                {
                    fileStorage.Create(new FileContent(rawBytes), attachmentType, fileStoragePath);
                }
            }
            catch (Exception e)
            {
                throw new ApplicationErrorException(e, WinFormErrorCode.CreateAttachment, attachmentName);
            }
        }

        /// <summary>
        /// Persist or save or delete an attachment.
        /// </summary>
        /// <param name="entityId">The entityId for attachments.</param>
        /// <param name="attachmentType">The type of attachment, all attachments of each entity must have the same type</param>
        /// <param name="oldAttachmentName">The name of the attachment to be deleted</param>
        /// <param name="newAttachmentName">The name of the attachment to be saved</param>
        /// <param name="path">The directory for attachments</param>
        public void PersistAttachment(int entityId, string attachmentType, string oldAttachmentName, string newAttachmentName, string path)
        {
            try
            {
                if (string.IsNullOrEmpty(newAttachmentName))
                {
                    throw new InvalidOperationException("newFileName cannot be null or empty");
                }

                if (!string.IsNullOrEmpty(newAttachmentName))
                {
                    CreateAttachment(entityId, attachmentType, path, newAttachmentName);
                }
                if (!string.IsNullOrEmpty(oldAttachmentName) &&
                    !oldAttachmentName.Equals(newAttachmentName))
                {
                    DeleteAttachment(entityId, attachmentType, oldAttachmentName);
                }
            }
            catch (Exception e)
            {
                throw new ApplicationErrorException(e, WinFormErrorCode.PersistAttachment, oldAttachmentName, newAttachmentName);
            }
        }

        /// <summary>
        /// Rename an attachment physically.
        /// </summary>
        /// <param name="entityId">The entityId for attachments.</param>
        /// <param name="attachmentType">The type of attachment, all attachments of each entity must have the same type</param>
        /// <param name="oldAttachmentName">The name of the attachment to be deleted</param>
        /// <param name="newAttachmentName">The name of the attachment to be saved</param>
        public void RenameAttachment(int entityId, string attachmentType, string oldAttachmentName, string newAttachmentName)
        {            
            try
            {                
                byte[] bytes = GetAttachmentContent(entityId, attachmentType, oldAttachmentName);
                if (!string.IsNullOrEmpty(newAttachmentName) && !newAttachmentName.Equals(oldAttachmentName))
                {
                    string fileStoragePath = FileStoragePath.GetFileStoragePath(entityId, newAttachmentName);
                    using (FileStorage fileStorage = FileStorageFactory.GetInstance(null))
                    {
                        fileStorage.Create(new FileContent(bytes), attachmentType, fileStoragePath);
                    }
                    if (!string.IsNullOrEmpty(oldAttachmentName))
                    {
                        DeleteAttachment(entityId, attachmentType, oldAttachmentName);
                    }
                }
            }
            catch (Exception e)
            {
                throw new ApplicationErrorException(e, WinFormErrorCode.RenameAttachment, oldAttachmentName , newAttachmentName);
            }
        }
        #endregion
    }
}
