/*
 * Managed declaration of a COM data object, letting code request data in a given FORMATETC and
 * receive it in a STGMEDIUM.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// ComImport with an IUnknown base binds methods to vtable slots by declaration order, so
    /// reordering or removing one breaks every call after it.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("0000010e-0000-0000-C000-000000000046")]
    public interface IObjectPickerDataObject
    {
        /// <summary>
        /// PreserveSig returns the HRESULT as an int instead of throwing; GetDataHere lacks it, so
        /// its failures surface as exceptions.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetData(ref FORMATETC pFormatEtc, ref STGMEDIUM b);

        void GetDataHere(ref FORMATETC pFormatEtc, ref STGMEDIUM b);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int QueryGetData(IntPtr a);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetCanonicalFormatEtc(IntPtr a, IntPtr b);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int SetData(IntPtr a, IntPtr b, int c);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int EnumFormatEtc(uint a, IntPtr b);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int DAdvise(IntPtr a, uint b, IntPtr c, ref uint d);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int DUnadvise(uint a);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int EnumDAdvise(IntPtr a);
    }
}
