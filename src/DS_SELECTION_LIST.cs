/*
 * Header with item and attribute counts followed by the selection entries; cItems says how many
 * entries are valid.
 */
using System.Runtime.InteropServices;

namespace BrariVan.Application.Framework.WinForms {
    [ StructLayout( LayoutKind.Sequential, CharSet = CharSet.Auto ) ]
    public struct DS_SELECTION_LIST {
        public uint cItems;
        public uint cFetchedAttributes;
        public DS_SELECTION[] aDsSelection;
    }
}
