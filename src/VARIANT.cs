/*
 * Explicit-layout struct in which vt tags which of the overlapping value fields from offset 8
 * holds the current value.
 */
using System;
using System.Runtime.InteropServices;

namespace BrariVan.Application.Framework.WinForms {
    [ StructLayout( LayoutKind.Explicit ) ]
    public struct VARIANT {
        [ FieldOffset( 0 ) ]
        public Int16 vt;
        /// <summary>
        /// All fields at offset 8 share the same bytes, so writing one overwrites the others; read
        /// only the field that vt names.
        /// </summary>
        [ FieldOffset( 8 ) ]
        public Int32 lVal;
        [ FieldOffset( 8 ) ]
        public Int16 iVal;
        [ FieldOffset( 8 ) ]
        public IntPtr bstrVal;
        [ FieldOffset( 8 ) ]
        public IntPtr pUnkVal;
        [ FieldOffset( 8 ) ]
        public IntPtr pArray;
        [ FieldOffset( 8 ) ]
        public IntPtr pvRecord;
        [ FieldOffset( 12 ) ]
        public IntPtr pRecInfo;
    }
}
