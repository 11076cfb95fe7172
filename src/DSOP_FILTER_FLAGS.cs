/*
 * Sequential struct pairing the uplevel filter flags with one downlevel flag word, laid out in
 * declaration order.
 */
using System;
using System.Runtime.InteropServices;

namespace BrariVan.Application.Framework.WinForms {
    [ StructLayout( LayoutKind.Sequential, CharSet = CharSet.Auto ) ]
    public struct DSOP_FILTER_FLAGS {
        public DSOP_UPLEVEL_FILTER_FLAGS Uplevel;
        public UInt32 flDownlevel;
    }
}
