/*
 * Storage medium filled by GetData; tymed says which TYMED kind hGlobal holds.
 */
namespace BrariVan.Application.Framework.WinForms {
    public struct STGMEDIUM {
        public uint tymed;
        public System.IntPtr hGlobal;
        public System.IntPtr pUnkForRelease;
    }
}
