/*
 * Sequential struct describing one scope for the native object picker, with its filter flags
 * embedded by value rather than pointed to.
 */
using System;
using System.Runtime.InteropServices;

namespace BrariVan.Application.Framework.WinForms {
    [ StructLayoutAttribute( LayoutKind.Sequential, CharSet = CharSet.Auto ), Serializable ]
    public struct DSOP_SCOPE_INIT_INFO {
        public UInt32 cbSize;
        public UInt32 flType;
        public UInt32 flScope;
        /// <summary>
        /// Marshaled inline as a nested struct, so its fields take up space inside this struct.
        /// </summary>
        [ MarshalAs( UnmanagedType.Struct ) ]
        public DSOP_FILTER_FLAGS FilterFlags;
        [ MarshalAs( UnmanagedType.LPWStr ) ]
        public String pwzDcName;
        [ MarshalAs( UnmanagedType.LPWStr ) ]
        public String pwzADsPath;
        public UInt32 hr;
    }

}
