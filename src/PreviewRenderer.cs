/*
 * Keeps one WinForms control attached to whichever preview pane is currently assigned. Subclasses
 * supply the control through RenderControl and implement Render to fill it. The pane and the
 * control can be set in either order, and whichever is set second triggers the attach. Changing
 * the pane detaches the control from the old pane before adding it to the new one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;

namespace BrariVan.Application.Framework.WinForms
{
    public abstract class PreviewRenderer : System.ComponentModel.Component
    {
        #region Private Members ****

        private PreviewPane _previewpane;
        private System.Windows.Forms.Control _renderControl;
        #endregion

        #region MustImplemented

        public abstract void Render();

        #endregion

        #region Overridden Methods

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Runs after base disposal; the detach only happens when a control has been assigned.
            if (_renderControl != null)
                HookPreviewPane(false);
        }
        #endregion

        #region Public Properties ****

        internal PreviewPane PreviewPane
        {
            get { return _previewpane; }
            set
            {
                if (_previewpane != value)
                {
                    // Detaching must use the old pane still held in the field, so it has to come
                    // before the assignment; the attach that follows uses the new pane.
                    if (_renderControl != null)
                        HookPreviewPane(false);
                    _previewpane = value;
                    if (_renderControl != null)
                        HookPreviewPane(true);
                }
            }
        }

        private void HookPreviewPane(bool connecting)
        {
            // With no pane there is nothing to attach to or detach from, so both directions do
            // nothing until a pane is set.
            if (_previewpane == null)
                return;
            try
            {
                if (connecting == true)
                {
                    _previewpane.Controls.Add(_renderControl);
                    _renderControl.Parent = _previewpane;
                    _renderControl.Dock = RenderControlDockStyle;
                }
                else
                {
                    _previewpane.Controls.Remove(_renderControl);
                    _renderControl.Parent = null;
                    _renderControl.Dock = System.Windows.Forms.DockStyle.None;
                }
            }
            catch (Exception ex)
            {
                // Errors while moving the control are logged as warnings and not rethrown, so
                // callers never see them.
                BrariVan.Utility.Common.Logging.Log.Warn(ex);
            }
        }

        protected virtual System.Windows.Forms.DockStyle RenderControlDockStyle
        {
            get
            {
                return System.Windows.Forms.DockStyle.None;
            }
        }

        protected System.Windows.Forms.Control RenderControl
        {
            get
            {
                return _renderControl;
            }
            set
            {
                if (_renderControl != null)
                    HookPreviewPane(false);
                // A null value only detaches the current control; a non-null value becomes the
                // control and is attached straight away when a pane is set.
                if (value != null) 
                {
                    _renderControl = value;
                    HookPreviewPane(true);
                }
            }
        }
        #endregion
        #region Constructors ****

        protected PreviewRenderer()
        {
        }
        #endregion
    }
}
