using System.Security;

namespace BrariVan.Utility.Common.Xml
{
    public static class StringUtility
    {
        /// <summary>The text with the characters XML reserves (&amp; &lt; &gt; " ') escaped.</summary>
        public static string EscapeTextForXML(string text)
        {
            return SecurityElement.Escape(text);
        }
    }
}
