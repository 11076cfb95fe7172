// Stand-in for the Win32/COM functions IDsObjectPicker.cs calls through IDsObjectPickerPInvoke (user32
// GetForegroundWindow, kernel32 GlobalLock/GlobalUnlock, oleaut32 SafeArrayAccessData/SafeArrayGetUBound,
// ole32 ReleaseStgMedium), which don't exist under Mono on Linux. They do the same for the blocks the
// object picker's stand-in (IDsObjectPickerComInterop) hands out: plain Marshal.AllocHGlobal memory, with
// one-dimensional SAFEARRAYs laid out as on Windows (IDsObjectPickerSafeArray).
// Compiled into the library project.
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BrariVan.Application.Framework.WinForms
{
    public static class IDsObjectPickerPInvoke
    {
        private const int DISP_E_BADINDEX = unchecked((int)0x8002000B);

        /// <summary>The handle of the application's active form, or 0 when none is active.</summary>
        public static int GetForegroundWindow()
        {
            Form form = Form.ActiveForm;
            return form == null ? 0 : unchecked((int)form.Handle.ToInt64());
        }

        /// <summary>An HGLOBAL from Marshal.AllocHGlobal is its own address, so locking returns it.</summary>
        public static IntPtr GlobalLock(IntPtr hMem)
        {
            return hMem;
        }

        /// <summary>False: the block is no longer locked (nothing is counted).</summary>
        public static bool GlobalUnlock(IntPtr hMem)
        {
            return false;
        }

        public static int SafeArrayAccessData(IntPtr psa, out IntPtr ppvData)
        {
            IDsObjectPickerSafeArray array = (IDsObjectPickerSafeArray)Marshal.PtrToStructure(psa, typeof(IDsObjectPickerSafeArray));
            ppvData = array.pvData;
            return HRESULT.S_OK;
        }

        public static int SafeArrayGetUBound(IntPtr psa, uint nDim, out IntPtr plUbound)
        {
            IDsObjectPickerSafeArray array = (IDsObjectPickerSafeArray)Marshal.PtrToStructure(psa, typeof(IDsObjectPickerSafeArray));
            if (nDim != 1 || array.cDims != 1)
            {
                plUbound = IntPtr.Zero;
                return DISP_E_BADINDEX;
            }
            plUbound = new IntPtr(array.lLbound + (long)array.cElements - 1);
            return HRESULT.S_OK;
        }

        /// <summary>
        /// Empties the medium. Its HGLOBAL is not freed here: IDsObjectPicker.cs frees it with
        /// Marshal.FreeHGlobal just before calling this, and freeing it twice would break the heap.
        /// </summary>
        public static void ReleaseStgMedium(ref STGMEDIUM pmedium)
        {
            pmedium.tymed = (uint)TYMED.TYMED_NULL;
            pmedium.hGlobal = IntPtr.Zero;
            pmedium.pUnkForRelease = IntPtr.Zero;
        }
    }

    /// <summary>A one-dimensional SAFEARRAY as Windows lays it out (header, then its one bound).</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct IDsObjectPickerSafeArray
    {
        public ushort cDims;
        public ushort fFeatures;
        public uint cbElements;
        public uint cLocks;
        public IntPtr pvData;
        public uint cElements;
        public int lLbound;
    }
}
