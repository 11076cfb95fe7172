using System.Collections.Generic;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>The ordered steps of a guided task.</summary>
    public class GuidedStepCollection : LinkedList<GuidedStep>
    {
    }
}
