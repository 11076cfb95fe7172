// Stand-in for Crystal Reports' Windows Forms viewer (CrystalDecisions.Windows.Forms.CrystalReportViewer
// and ViewerSysDescriptionAttribute): there is no report engine here, so RefreshReport shows the report
// source plainly: for a file name, the file's name and its text; for any other source, its text. The
// toolbar switches are kept but there is no toolbar. The page keeps the viewer's margins (its page tabs' strip at
// the top, its border at the sides), which a caller that hides the toolbar clips.
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace CrystalDecisions.Windows.Forms
{
    public class CrystalReportViewer : UserControl
    {
        private readonly TextBox _page = new TextBox();

        public CrystalReportViewer()
        {
            _page.Multiline = true;
            _page.ReadOnly = true;
            _page.ScrollBars = ScrollBars.Both;
            _page.WordWrap = false;
            _page.Dock = DockStyle.Fill;
            Padding = new Padding(5, 25, 5, 0);
            Controls.Add(_page);
        }

        public object ReportSource { get; set; }

        public bool DisplayToolbar { get; set; }
        public bool EnableDrillDown { get; set; }
        public bool EnableToolTips { get; set; }
        public bool ShowCloseButton { get; set; }
        public bool ShowExportButton { get; set; }
        public bool ShowGotoPageButton { get; set; }
        public bool ShowGroupTreeButton { get; set; }
        public bool ShowPageNavigateButtons { get; set; }
        public bool ShowPrintButton { get; set; }
        public bool ShowRefreshButton { get; set; }
        public bool ShowTextSearchButton { get; set; }
        public bool ShowZoomButton { get; set; }

        /// <summary>Shows the report source as it is now.</summary>
        public void RefreshReport()
        {
            string file = ReportSource as string;
            if (file != null && File.Exists(file))
                _page.Text = Path.GetFileName(file) + "\r\n\r\n" + File.ReadAllText(file);
            else
                _page.Text = ReportSource == null ? "" : ReportSource.ToString();
            PerformLayout(); // Mono leaves the page at one line's height when the viewer joins a shown window
        }
    }

    /// <summary>Description of a viewer property, named by a resource id.</summary>
    public class ViewerSysDescriptionAttribute : DescriptionAttribute
    {
        public ViewerSysDescriptionAttribute(string description)
            : base(description)
        {
        }
    }
}
