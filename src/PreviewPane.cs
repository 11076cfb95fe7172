/*
 * A user control that refreshes a preview for the grid's focused row once the grid has gone quiet.
 * Assigning Grid subscribes to the grid's focus, selection and data-source change events, and each
 * of those restarts a WinForms timer. A burst of changes therefore yields one refresh,
 * PreviewDelay milliseconds after the last change. On the timer tick, RefreshPreview raises
 * Previewing with the focused row handle and, unless a handler marks it handled, calls the
 * attached PreviewRenderer's Render. Event hookup is skipped at design time, and disposal unhooks
 * the grid.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraGrid.Views.Base;

namespace BrariVan.Application.Framework.WinForms
{
    [Designer(typeof(PreviewPaneDesigner))]
    public class PreviewPane : UserControl
    {
        private BrariVanGridControl _grid;
        private PreviewRenderer _renderer;
        private bool _isDesigning;
        private bool _previewing;
        private System.Windows.Forms.Timer previewTimer;
        private IContainer components;

        public PreviewPane()
        {
            InitializeComponent();

            // Read once at construction, so HookGrid does nothing when the designer creates the
            // control.
            _isDesigning = LicenseManager.UsageMode == LicenseUsageMode.Designtime;
        }

        /// <summary>
        /// Removing handlers with new delegate instances works because delegate removal matches on
        /// target and method. Call it with false before _grid changes, or the old grid keeps
        /// calling this pane.
        /// </summary>
        private void HookGrid(bool connecting)
        {
            if (!_isDesigning)
            {
                if (_grid != null)
                {
                    if (connecting)
                    {
                        _grid.FocusedRowChanged += new EventHandler<RowChangedEventArgs>(BouncePreviewTimer);
                        _grid.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(BouncePreviewTimer);
                        _grid.DataSourceChanged += new EventHandler(BouncePreviewTimer);
                    }
                    else
                    {
                        _grid.FocusedRowChanged -= new EventHandler<RowChangedEventArgs>(BouncePreviewTimer);
                        _grid.SelectionChanged -= new DevExpress.Data.SelectionChangedEventHandler(BouncePreviewTimer);
                        _grid.DataSourceChanged -= new EventHandler(BouncePreviewTimer);
                    }
                }
            }
        }

        /// <summary>
        /// Toggling Enabled restarts the countdown. With a 500 ms delay and changes at 0, 200 and
        /// 400 ms, a single tick fires near 900 ms.
        /// </summary>
        private void BouncePreviewTimer(object sender, EventArgs e)
        {
            previewTimer.Enabled = false;
            previewTimer.Enabled = true;
        }

        [DescriptionAttribute("Grid for which we are showing preview data"),
        CategoryAttribute("Data")]
        public BrariVanGridControl Grid
        {
            get
            {
                return _grid;
            }
            set
            {
                // Assigning the same grid again is ignored, so its handlers are never attached
                // twice.
                if (_grid != value)
                {
                    HookGrid(false);
                    _grid = value;
                    HookGrid(true);
                }
            }
        }

        [DescriptionAttribute("Interval (in milliseconds) to wait before refreshing the contents of the preview pane."),
        CategoryAttribute("Options"),
        DefaultValue("500")]
        public int PreviewDelay
        {
            get
            {
                return previewTimer.Interval;
            }
            set
            {
                previewTimer.Interval = value;
            }
        }

        /// <summary>
        /// Hides the base member rather than overriding it, so only calls made through a
        /// PreviewPane reference refresh. Setting false leaves nothing drawn, because
        /// RefreshPreview returns when the pane is not visible.
        /// </summary>
        public new bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                base.Visible = value;
                RefreshPreview();
            }
        }

        [DescriptionAttribute("Occurs before the preview pane is rendered"),
        CategoryAttribute("Action")]
        public event EventHandler<PreviewEventArgs> Previewing;

        protected virtual void OnPreview(PreviewEventArgs e)
        {
            if (Previewing != null)
                Previewing(this, e);
        }

        [DescriptionAttribute("Gets or Sets the rendering component we want to use to show the preview data"),
        CategoryAttribute("Options")]
        public PreviewRenderer Renderer
        {
            get
            {
                return this._renderer;
            }
            set
            {
                // Clears the old renderer's back-reference before linking the new one, so a
                // detached renderer no longer points to this pane.
                if (this._renderer != null)
                {
                    if (this._renderer != value)
                        this._renderer.PreviewPane = null;
                }

                this._renderer = value;

                if (this._renderer != null)
                    this._renderer.PreviewPane = this;
            }
        }

        /// <summary>
        /// _previewing blocks re-entry if a handler or the renderer triggers another refresh.
        /// Disabling the timer at the end drops any restart that grid events raised during
        /// rendering.
        /// </summary>
        public void RefreshPreview()
        {
            if (!Visible || _previewing || _grid == null)
                return;

            _previewing = true;

            int focusRowHandle = ((ColumnView)_grid.MainView).FocusedRowHandle;

            PreviewEventArgs args = new PreviewEventArgs(focusRowHandle, false);

            OnPreview(args);

            if (!args.Handled && _renderer != null)
                _renderer.Render();

            previewTimer.Enabled = false;
            _previewing = false;
        }

        /// <summary>
        /// Stops the timer first so each quiet period yields exactly one tick.
        /// </summary>
        private void ExecutePreview(object sender, EventArgs e)
        {
            previewTimer.Enabled = false;
            RefreshPreview();
        }

        protected override void Dispose(bool disposing)
        {
            // Unsubscribes so the grid's event lists no longer reference this disposed pane.
            if (disposing)
                HookGrid(false);

            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.previewTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // previewTimer
            // 
            this.previewTimer.Interval = 500;
            this.previewTimer.Tick += new System.EventHandler(this.ExecutePreview);
            // 
            // PreviewPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PreviewPane";
            this.Size = new System.Drawing.Size(382, 175);
            this.ResumeLayout(false);

        }
    }
}
