// Stand-in for DevExpress (Utils.Text): text measuring.
using System.Drawing;

namespace DevExpress.Utils.Text
{
    public static class TextUtils
    {
        public static SizeF GetStringSize(Graphics g, string text, Font font)
        {
            return g.MeasureString(text ?? string.Empty, font);
        }
    }
}
