/*
 * Sequential struct laid out field for field like the native object picker initialization data, so
 * its fields must not be reordered.
 */
using System;
using System.Runtime.InteropServices;

namespace BrariVan.Application.Framework.WinForms {
    [ StructLayout( LayoutKind.Sequential, CharSet = CharSet.Auto ) ]
    public struct DSOP_INIT_INFO {
        public UInt32 cbSize;
        [ MarshalAs( UnmanagedType.LPWStr ) ]
        public String pwzTargetComputer;
        /// <summary>
        /// Each count gives how many entries the pointer after it addresses.
        /// </summary>
        public UInt32 cDsScopeInfos;
        public IntPtr aDsScopeInfos;
        public UInt32 flOptions;
        public UInt32 cAttributesToFetch;
        public IntPtr apwzAttributeNames;
    }

}
