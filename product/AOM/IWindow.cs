/*
 * Lets the framework treat any window the same way: activate or close it, follow its activation
 * and closing, and reach its command bars and underlying Form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrariVan.Application.Framework.AOM
{
    /// <summary>
    /// A window of the running application.
    /// </summary>
    public interface IWindow
    {
        event EventHandler Activated;
        event EventHandler Deactivated;
        event EventHandler Closed;
        string WindowName { get; }
        void Activate();
        /// <summary>
        /// Implementations may ignore raiseEvent, as ApplicationExplorer does.
        /// </summary>
        void Activate(bool raiseEvent);
        void Deactivate();
        void Deactivate(bool raiseEvent);
        void Close();
        CommandBarCollection CommandBars { get; }
        Point WindowLocation { get; set; }
        FormWindowState WindowState { get; set; }
        Form ParentForm { get; }
    }
}
