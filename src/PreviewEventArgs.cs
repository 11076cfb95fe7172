/*
 * Event data for one preview pass. PreviewPane fills in the focused row handle with Handled false,
 * and a handler that sets Handled to true stops the pane from calling its renderer.
 */
using System;

namespace BrariVan.Application.Framework.WinForms
{
    public class PreviewEventArgs : EventArgs
    {
        private int _focusRowHandle;
        private bool _handled;

        public PreviewEventArgs()
        {
        }

       public PreviewEventArgs(int focusedRowHandle, bool handled)
       {
          _focusRowHandle = focusedRowHandle;
          _handled = handled;
       }

       public int FocusedRowHandle
       {
          get { return _focusRowHandle; }
          set { _focusRowHandle = value; }
       }

       public bool Handled
       {
          get { return _handled; }
          set { _handled = value; }
       }
    }
}
