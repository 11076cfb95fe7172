using System;
using System.Windows.Forms;
using BrariVan.Core.FileStorage;
using BrariVan.Application.Framework.AOM;
using BrariVan.Utility.Common.Extensions;
using BrariVan.Utility.Common.Logging;
using Image = System.Drawing.Image;
using BrariVan.Core.Credential;
using System.IO;

namespace BrariVan.Application.Framework.WinForms
{
    internal class CustomToolStripButton : BrariVanToolStripButton
    {
        /// <summary>
        /// Exact marker value stored in ImagePath meaning "read the image from file storage", not a
        /// prefix of a real path.
        /// </summary>
        private const string FileStoragePath = "fs://";
        private const string ImageRepositoryName = "ImageRepository";

        private CustomToolStripCommand _command;
        public CustomToolStripCommand Command
        {
            get
            {
                return _command;
            }
            set
            {
                _command = value;
            }
        }

        /// <summary>
        /// An item moved into the overflow menu has the ToolStripOverflow as its Parent, so the
        /// real strip is taken from Owner in that case.
        /// </summary>
        private BrariVanToolStrip ToolStrip
        {
            get
            {
                BrariVanToolStrip toolStrip = null;
                if (Parent is ToolStripOverflow)
                    toolStrip = Owner as BrariVanToolStrip;
                else
                    toolStrip = Parent as BrariVanToolStrip;
                return toolStrip;
            }
        }

        /// <summary>
        /// The storage key joins the strip's settings key with the command id, so the same command
        /// on two strips gets two stored images.
        /// </summary>
        private string FullImagePath { get { return Path.Combine(ToolStrip.SettingsKey, _command.CommandId.ToString()); } }        

        public CustomToolStripButton()
        {
        }

        public CustomToolStripButton(ToolStrip parent, CustomToolStripCommand command)
        {
            _command = command;
            Name = _command.CommandName;
            Size = new System.Drawing.Size(16, 16);
            Text = _command.IsTextVisible ? _command.CommandName : null;
            ToolTipText = _command.CommandTooltip ?? _command.CommandName;
            ImageScaling = ToolStripItemImageScaling.SizeToFit;
            Click += new EventHandler(CustomToolStripButton_Click);
            // Parent is set before LoadImage because a file-storage image builds its key from the
            // parent strip.
            Parent = parent;
            Image = LoadImage();
        }

        public void SetParent(ToolStrip parent)
        {
            Parent = parent;
        }

        /// <summary>
        /// ImagePath, if set, wins over CommandPath; CommandPath is used only for commands that are
        /// not web URLs. Any load failure is logged and gives null, so the button just has no
        /// image.
        /// </summary>
        public Image LoadImage()
        {
            string imagePath = null;
            if (!_command.IsWebURL())
            {
                imagePath = _command.CommandPath;
            }
            if (!String.IsNullOrEmpty(_command.ImagePath))
            {
                imagePath = _command.ImagePath;
            }
            try
            {
                if (!String.IsNullOrEmpty(imagePath))
                {
                    return GetCommandImage(imagePath);
                }
            }
            catch (Exception exception)
            {
                Log.Error(exception, "Loading button image");
            }
            return null;
        }

        private Image GetCommandImage(string imagePath)
        {
            if (IsFileStoragePath(imagePath))
            {
                // The stored image is found by FullImagePath, not by the marker string itself.
                return GetIconFromFileStorage();
            }
            return FileIconHelper.GetIconFromFile(imagePath).ToBitmap();
        }

        private bool IsFileStoragePath(string imagePath)
        {
            return FileStoragePath == imagePath;
        }

        private Image GetIconFromFileStorage()
        {
            using(FileStorage fileStorage = FileStorageFactory.GetInstance((SecurityCredentials)null))
            {
                try
                {
                    FileContent fileContent = fileStorage.Get(ImageRepositoryName, FullImagePath);
                    byte[] rawData = fileContent.RawBytes;
                    using (MemoryStream mem = new MemoryStream(rawData, 0, rawData.Length))
                    {
                        using (Image streamImage = Image.FromStream(mem, true))
                        {
                            // Copying into a new Bitmap lets the stream and source image be
                            // disposed, since an image from Image.FromStream needs its stream kept
                            // open.
                            return new System.Drawing.Bitmap(streamImage);
                        }
                    }
                }
                catch (Exception exception)
                {
                    Log.Error(exception ,"Loading button image from file storage '{0}'", FullImagePath);
                    return null;
                }
            }
        }

        void CustomToolStripButton_Click(object sender, EventArgs e)
        {
            if (_command != null)
            {
                _command.Execute();
            }
        }

        public void StoreButtonImage()
        {
            // Buttons on non-global strips, or with no image, keep no stored copy: any earlier one
            // is deleted and the command falls back to its own paths.
            if (!ToolStrip.IsGlobal || Image == null)
            {
                using (FileStorage fileStorage = FileStorageFactory.GetInstance((SecurityCredentials)null))
                {
                    fileStorage.Delete(ImageRepositoryName, FullImagePath);
                    _command.ImagePath = null;
                }
                return;
            }
            // Buffer sized width times height times bits per pixel, e.g. 16x16 at 32 bpp gives
            // 8192 bytes; the PNG is written into it through a fixed-size stream.
            var rawData = new byte[Image.Width * Image.Height * Image.GetPixelFormatSize(Image.PixelFormat)];
            if (rawData.Length == 0)
            {
                Log.Warn("Can't save image for custom button '{0}': image is empty", Text);
                return;
            }
            try
            {
                using (MemoryStream mem = new MemoryStream(rawData))
                {
                    Image.Save(mem, System.Drawing.Imaging.ImageFormat.Png);
                    // The stream position after saving is the PNG length, so only those bytes are
                    // copied out and stored.
                    var buffer = new byte[mem.Position];
                    Array.Copy(rawData, buffer, buffer.Length);
                    rawData = buffer;
                }
                using(FileStorage fileStorage = FileStorageFactory.GetInstance((SecurityCredentials)null))
                {
                    var fileContent = new FileContent(rawData);
                    // Any previous entry is deleted before creating the new one under the same
                    // key.
                    fileStorage.Delete(ImageRepositoryName, FullImagePath);
                    fileStorage.Create(fileContent, ImageRepositoryName, FullImagePath);
                    _command.ImagePath = FileStoragePath;
                }
            }
            catch (Exception exception)
            {
                Log.Error(exception, "Saving button image for {0}", Text);
            }
        }

        public void DeleteButtonImage()
        {
            using (FileStorage fileStorage = FileStorageFactory.GetInstance((SecurityCredentials)null))
            {
                fileStorage.Delete(ImageRepositoryName, FullImagePath);
            }
        }
    }
}
