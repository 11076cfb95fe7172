/*
 * Medium kinds as single bits, so several combine in one mask; TYMED_NULL means none.
 */
namespace BrariVan.Application.Framework.WinForms {
    public enum TYMED {
        TYMED_HGLOBAL = 1,
        TYMED_FILE = 2,
        TYMED_ISTREAM = 4,
        TYMED_ISTORAGE = 8,
        TYMED_GDI = 16,
        TYMED_MFPICT = 32,
        TYMED_ENHMF = 64,
        TYMED_NULL = 0
    }
}
