using System;

namespace BrariVan.Application.Framework.WinForms
{

    /// <summary>
    /// Provides list of label positions to be used by the desinger of composite controls.
    /// Notice that in the designer on a control that is being designed to inherit from a base class, the
    /// Enum item has a gray box to the left of it.  Clicking on this box in the properties window allows the
    /// designer to override the base class value with what is shown selected on the Controls property grid.
    /// The gray shead ooly appears in an inherited control.
    /// </summary>
    public enum LabelPosition
    {
        Top,
        Left
    }

}
