/*
 * Wraps a BaseAttachment as a list view row whose main text is the attachment name and whose five
 * named subitems show size, last-modified date and user, and creation date and user. Several
 * properties read and write straight through to the wrapped attachment, and the setters for size,
 * last-modified date and last-modified-by also rewrite their column text. The item also tracks
 * local editing state: the name it was loaded with, an optional local file copy with the write
 * time recorded for it, and new or copied flags. IsRenamed and IsModified are derived from that
 * state.
 */
using System;
using System.IO;
using System.Windows.Forms;
using BrariVan.Core.BOM.Common;
using BrariVan.Core.Credential;
using BrariVan.Core.FileStorage;

namespace BrariVan.Application.Framework.WinForms
{
	public class AttachmentListViewItem : ListViewItem
	{
        public AttachmentListViewItem(BaseAttachment attachment, int imageIndex)
            : base(attachment.Name, imageIndex)
        {
            // The attachment must be stored before the name properties below, since
            // CurrentFileName writes to it and SetUpSubItems reads from it; a null attachment
            // already fails in the base call.
            _baseAttachment = attachment;
            this.OriginalFileName = attachment.Name;
            this.CurrentFileName = attachment.Name;
            // Subitems are added in a fixed order after the name column, so size lands at index 1,
            // last-modified date at 2, last-modified-by at 3, creation date at 4 and created-by at
            // 5.
            SetUpSubItems();
        }

        /// <summary>
        /// Gets the display string for file size.
        /// We display the size in k if k > 1.
        /// </summary>
        /// <param name="fileSizeInBytes"></param>
        /// <returns></returns>
        public static string GetDisplayableFileSize(long fileSizeInBytes)
        {
            string sizeDisplay = "";

            // Divides by 1000 rather than 1024 and truncates: 1500 bytes gives "1 KB" and 2999
            // gives "2 KB", while exactly 1000 stays "1000" with no unit.
            if (fileSizeInBytes > 1000)
            {
                int fileSize = (int)Math.Floor((double)((double)fileSizeInBytes / 1000));
                sizeDisplay = string.Format("{0} {1}", fileSize, KB);
            }
            else
            {
                sizeDisplay = fileSizeInBytes.ToString();
            }
            return sizeDisplay;
        }

        public static string GetDisplayableDate(DateTime date)
        {
            return date.ToString();
        }

        #region subItems
        public const string FileSizeSubItemKey = "FileSize";
        public const string LastModifiedDateSubItemKey = "LastModifiedDate";
        public const string LastModifiedBySubItemKey = "LastModifiedBy";
        public const string CreationDateSubItemKey = "CreationDate";
        public const string CreatedBySubItemKey = "CreatedBy";

        public const string KB = "KB";

        #endregion subItems


        #region fields

        private BaseAttachment _baseAttachment = null;
        public BaseAttachment BaseAttachment
        {
            get { return _baseAttachment; }
            private set { _baseAttachment = value; }
        }

        private string _originalFileName;
        public string OriginalFileName
        {
            get { return _originalFileName; }
            set { _originalFileName = value; }
        }

        public string CurrentFileName
        {
            // Reads and writes the attachment's own name, so a rename made here is what IsRenamed
            // compares against OriginalFileName.
            get { return _baseAttachment.Name; }
            set { _baseAttachment.Name = value; }
        }

        public DateTime LastModifiedDate
        {
            // The getter converts the stored value to local time, while the setter stores and
            // displays the value exactly as passed.
            get { return BaseAttachment.LastModifiedDate.ToLocalTime(); }
            set 
            {
                BaseAttachment.LastModifiedDate = value;
                SetSubItemText(LastModifiedDateSubItemKey, value); 
            }
        }

        /// <summary>
        /// Hides rather than overrides the base Text, so it only applies through this type; the
        /// setter changes the attachment name but not the text shown by the base ListViewItem.
        /// </summary>
        public new string Text  // hide the inherit field
        {
            get { return _baseAttachment.Name; }
            set { _baseAttachment.Name = value; }
        }

        public string LastModifiedBy
        {
            get { return BaseAttachment.LastModifiedBy; }
            set
            {
                BaseAttachment.LastModifiedBy = value;
                SetSubItemText(LastModifiedBySubItemKey, value);
            }
        }

        public DateTime CreationDate
        {
            get { return BaseAttachment.CreationDate.ToLocalTime(); }
        }

       public string CreatedBy
        {
            get { return BaseAttachment.CreatedBy; }
        }

        public long FileSize
        {
            get { return BaseAttachment.Size; }
            set
            {
                BaseAttachment.Size = value;
                SetSubItemText(FileSizeSubItemKey, value);
            }
        }

        private string _localFilePath;
        public string LocalFilePath
        {
            get { return _localFilePath; }
            set { _localFilePath = value; }
        }

        private bool _isNew;
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }

        private bool _isCopied;
        public bool IsCopied
        {
            get { return _isCopied; }
            set 
            { 
                _isCopied = value;
                // Marking an item as copied also marks it new; clearing the flag leaves IsNew
                // unchanged.
                if (value == true)
                {
                    IsNew = true;
                }
            }
        }

        /// <summary>
        /// Determine if a file is cached locally
        /// </summary>
        /// <returns>bool</returns>
        public bool IsFileCachedLocally 
        {
            get { return !(string.IsNullOrEmpty(LocalFilePath)); }
        }

        public bool IsRenamed
        {
            // Throws if OriginalFileName has been set to null.
            get { return (!OriginalFileName.Equals(CurrentFileName)); }
        }

        /// <summary>
        /// Determine if the file is modified.
        /// </summary>
        /// <returns>bool</returns>
        public bool IsModified
        {
            get
            {
                bool result = false;
                // True only when a local copy path is set, a baseline write time has been
                // recorded, and the file on disk was written after that baseline; while
                // LastWriteTime is still MinValue the result stays false.
                if (IsFileCachedLocally == true)
                {
                    FileInfo info = new FileInfo(_localFilePath);
                    DateTime fileLastWriteTime = info.LastWriteTime;
                    if (!LastWriteTime.Equals(DateTime.MinValue) &&
                        fileLastWriteTime.CompareTo(_lastWriteTime) > 0)
                    {
                        result = true;
                    }
                }
                return result;
            }
        }

        private DateTime _lastWriteTime = DateTime.MinValue;
        public DateTime LastWriteTime
        {
            get { return _lastWriteTime; }
            set { _lastWriteTime = value; }
        }
        #endregion fields

        #region helper methods
        private void SetUpSubItems()
        {
            SetSubItemText(FileSizeSubItemKey, BaseAttachment.Size);
            SetSubItemText(LastModifiedDateSubItemKey, LastModifiedDate);
            SetSubItemText(LastModifiedBySubItemKey, LastModifiedBy);
            SetSubItemText(CreationDateSubItemKey, CreationDate);
            SetSubItemText(CreatedBySubItemKey, CreatedBy);
        }

        private ListViewItem.ListViewSubItem SetSubItemText(string key, string text)
        {
            ListViewItem.ListViewSubItem subItem = this.GetSubItem(key);
            subItem.Text = text;
            return subItem;
        }

        private ListViewItem.ListViewSubItem SetSubItemText(string key, DateTime date)
        {
            string displayDate = GetDisplayableDate(date);
            return SetSubItemText(key, displayDate);
        }

        private ListViewItem.ListViewSubItem SetSubItemText(string key, long fileSize)
        {
            string displaySize = GetDisplayableFileSize(fileSize);
            return SetSubItemText(key, displaySize);
        }

        private ListViewItem.ListViewSubItem GetSubItem(string key)
        {
            ListViewItem.ListViewSubItem subItem = null;
            // Subitems are looked up by Name; a missing key appends a new subitem, whose
            // placeholder text is then replaced by the SetSubItemText overload that called this.
            if (this.SubItems.ContainsKey(key))
            {
                subItem = this.SubItems[key];
            }
            else
            {
                subItem = this.SubItems.Add("xxx");
                subItem.Name = key;
            }
            return subItem;
        }


        #endregion helper methods
    }
}
