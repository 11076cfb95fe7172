/*
 * Drawing aspect values, each a distinct bit, for FORMATETC.dwAspect.
 */
namespace BrariVan.Application.Framework.WinForms {
    public enum DVASPECT {
        DVASPECT_CONTENT = 1,
        DVASPECT_THUMBNAIL = 2,
        DVASPECT_ICON = 4,
        DVASPECT_DOCPRINT = 8
    }

}
