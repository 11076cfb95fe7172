/*
 * Sequential struct matching one native selection entry: four wide strings for name, path, class
 * and UPN, a pointer to fetched attribute values, and a scope flag.
 */
using System.Runtime.InteropServices;

namespace BrariVan.Application.Framework.WinForms
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct DS_SELECTION
    {
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pwzName;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pwzADsPath;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pwzClass;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pwzUPN;
        public System.IntPtr pvarFetchedAttributes;
        public uint flScopeType;
    }
}
