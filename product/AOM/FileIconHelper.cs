using System.Drawing;

namespace BrariVan.Application.Framework.AOM
{
    public static class FileIconHelper
    {
        /// <summary>The icon the system shows for the file (a program's own icon, or its type's).</summary>
        public static Icon GetIconFromFile(string path)
        {
            return Icon.ExtractAssociatedIcon(path);
        }
    }
}
