/*
 * Three flag words in native order, filtering by mode: both modes, mixed only, native only.
 */
using System.Runtime.InteropServices;

namespace BrariVan.Application.Framework.WinForms {
    [ StructLayout( LayoutKind.Sequential, CharSet = CharSet.Auto ) ]
    public struct DSOP_UPLEVEL_FILTER_FLAGS {
        public uint flBothModes;
        public uint flMixedModeOnly;
        public uint flNativeModeOnly;
    }

}
