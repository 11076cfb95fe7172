// Stand-in for DevExpress (Utils): mouse arguments with a Handled flag and an image list.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons buttons, int clicks, int x, int y, int delta) : base(buttons, clicks, x, y, delta)
        {
        }

        public bool Handled { get; set; }

        /// <summary>The args as DXMouseEventArgs: the same object when it is one, so Handled reaches the raiser.</summary>
        public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e)
        {
            DXMouseEventArgs args = e as DXMouseEventArgs;
            return args ?? new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
        }
    }

    /// <summary>A list of images (what DevExpress editors take as SmallImages).</summary>
    public class ImageCollection : System.ComponentModel.Component
    {
        private readonly List<Image> _images = new List<Image>();

        public List<Image> Images
        {
            get { return _images; }
        }

        public Size ImageSize { get; set; }

        public void AddImage(Image image)
        {
            _images.Add(image);
        }
    }
}
