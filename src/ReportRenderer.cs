/*
 * A PreviewRenderer that shows a Crystal Reports viewer and refreshes it on every Render call. The
 * viewer is created on first access to ReportViewer, which also applies the ShowToolbar setting
 * and hands the viewer to the base class as RenderControl. When the toolbar is hidden, the viewer
 * is undocked, moved up and left by fixed offsets and enlarged, so the pane's edges cut off its
 * top and side margins.
 */
using System;
using System.ComponentModel;
using CrystalDecisions.Windows.Forms;

namespace BrariVan.Application.Framework.WinForms
{
    public class ReportRenderer : PreviewRenderer
    {
        private CrystalReportViewer _reportViewer;
        private bool _clipToobar;
        /// <summary>
        /// Pixel offsets applied to the viewer's location when the toolbar is hidden.
        /// </summary>
        private const int LeftClipValue = -5;
        private const int TopClipValue = -25;

        public ReportRenderer()
        {
        }

        /// <summary>
        /// Reading ReportViewer creates the viewer on the first call.
        /// </summary>
        public override void Render()
        {
            ReportViewer.RefreshReport();
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowToolbar
        {
            get
            {
                return _clipToobar;
            }
            // The setting is stored even before the viewer exists and is applied when the viewer
            // is created.
            set
            {
                _clipToobar = value;
                if (_reportViewer != null)
                {
                    DisplayToolbar(value);
                }
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalReportViewer ReportViewer
        {
            get
            {
                if (_reportViewer == null)
                {
                    _reportViewer = new CrystalReportViewer();

                    DisplayToolbar(ShowToolbar);
                    RenderControl = _reportViewer;

                }
                return _reportViewer;
            }
        }

        /// <summary>
        /// Requires _reportViewer to exist, which both callers ensure. For a 400x300 pane the
        /// hidden state puts the viewer at (-5,-25) with width 410 and height 325, hiding 5 px at
        /// each side and 25 px at the top, and its bottom edge lands at 300.
        /// </summary>
        private void DisplayToolbar(bool enabled)
        {
            _reportViewer.DisplayToolbar = enabled;
            _reportViewer.EnableDrillDown = enabled;
            _reportViewer.EnableToolTips = enabled;
            _reportViewer.ShowCloseButton = enabled;
            _reportViewer.ShowExportButton = enabled;
            _reportViewer.ShowGotoPageButton = enabled;
            _reportViewer.ShowGroupTreeButton = enabled;
            _reportViewer.ShowPageNavigateButtons = enabled;
            _reportViewer.ShowPrintButton = enabled;
            _reportViewer.ShowRefreshButton = enabled;
            _reportViewer.ShowTextSearchButton = enabled;
            _reportViewer.ShowZoomButton = enabled;

            if (enabled)
            {
                _reportViewer.Anchor = System.Windows.Forms.AnchorStyles.None;
                _reportViewer.Location = new System.Drawing.Point(0, 0);
                _reportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            }
            else
            {
                _reportViewer.Dock = System.Windows.Forms.DockStyle.None;
                _reportViewer.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
                _reportViewer.Location = new System.Drawing.Point(LeftClipValue, TopClipValue);

                // Without a pane the size is left unchanged. Anchoring to all four sides keeps
                // these margins as the pane resizes.
                if (this.PreviewPane != null)
                {
                    _reportViewer.Height = this.PreviewPane.Height - TopClipValue;
                    _reportViewer.Width = this.PreviewPane.Width - 2 * LeftClipValue;
                }
            }
        }

        [Browsable(true), DefaultValue(""), Category("Data"),
        Editor("CrystalDecisions.ReportSource.ReportSourceEditor, CrystalDecisions.ReportSource, Version=10.2.3600.0, Culture=neutral, PublicKeyToken=692fbea5521e1304",
        typeof(System.Drawing.Design.UITypeEditor)),
        CrystalDecisions.Windows.Forms.ViewerSysDescription("IDS_REPORT_SOURCE_DESCRIPTION"),
        TypeConverterAttribute("CrystalDecisions.ReportSource.ReportSourceConverter, CrystalDecisions.ReportSource, Version=10.2.3600.0, Culture=neutral, PublicKeyToken=692fbea5521e1304")]
        public object Source
        {
            get
            {
                return ReportViewer.ReportSource;
            }
            set
            {
                // A null assignment is ignored, so an assigned report cannot be cleared through
                // this property.
                if (value != null)
                {
                    ReportViewer.ReportSource = value;
                }
            }
        }
    }
}
