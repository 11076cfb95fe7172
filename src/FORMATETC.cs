/*
 * Format descriptor passed by reference to the data object's GetData calls.
 */
using System;

namespace BrariVan.Application.Framework.WinForms {
    public struct FORMATETC {
        public int cfFormat;
        public IntPtr ptd;
        public UInt32 dwAspect;
        public int lindex;
        public UInt32 tymed;
    }
}
