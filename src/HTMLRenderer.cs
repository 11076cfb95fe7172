/*
 * Shows a web page or a raw HTML string inside the preview framework using a WebBrowser. The
 * constructor builds the browser, loads a blank placeholder document and passes the browser to the
 * base class as its render control, which docks it to fill the preview pane once a pane is
 * assigned. Callers set URL or RawHtml and then call Render; setting either property alone changes
 * nothing on screen.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace BrariVan.Application.Framework.WinForms
{
    public class HtmlRenderer : BrariVan.Application.Framework.WinForms.PreviewRenderer
    {
        #region Private Members ****
        private const string BlankDocumentText = "<html><head><Title> </Title></head><body><H1> </H1></body></html>";
        private System.Windows.Forms.WebBrowser _htmlViewer;
        private string _rawHtml;
        private Uri _url;

        #endregion

        #region Constructors ****
        public HtmlRenderer()
        {
            if (_htmlViewer == null)
            {
                _htmlViewer = new System.Windows.Forms.WebBrowser();
                _htmlViewer.DocumentText = BlankDocumentText;
                // Pumps the message loop so the placeholder document is actually displayed before
                // the browser is handed to the base class.
                System.Windows.Forms.Application.DoEvents();    // Required to get blank doc into display
                // Assigning through the base property attaches the browser at once if a preview
                // pane is already set.
                RenderControl = _htmlViewer;
                _htmlViewer.AllowWebBrowserDrop = false; 
            }
        }
        #endregion

        #region BrariVan.Application.Framework.WinForms.PreviewRenderer Overrides ****

        public override void Render()
        {
            // A non-null URL wins over RawHtml; when URL is null and RawHtml is null or empty, the
            // browser keeps whatever it last showed.
            if (URL != null)
                _htmlViewer.Navigate(URL);
            else if (!string.IsNullOrEmpty(RawHtml))
            {
                _htmlViewer.DocumentText = RawHtml;
            }
        }

        public void RenderBlankPreview()
        {
             // Restores the constructor's placeholder without clearing URL or RawHtml, so the next
             // Render brings the previous content back.
             _htmlViewer.DocumentText = BlankDocumentText;
        }

        protected override DockStyle RenderControlDockStyle
        {
            get
            {
                 return System.Windows.Forms.DockStyle.Fill;
            }
        }

        #endregion

        #region Public Properties ****

        [Description("Gets or Sets the source of the browser's data")]
        [DefaultValue("about:blank"),Browsable(true),Category("Data")]
        [Editor("System.Web.UI.Design.UrlEditor , System.Web.UI.Design", typeof(System.Drawing.Design.UITypeEditor))]
        public Uri URL
        {
            get { return _url; }
            set 
            {
                _url = value;
            }
        }

        [Browsable(true),Description("Gets or Sets the raw html to loaded into the browser.")]
        [Editor("System.Design.MultilineStringEditor  , System.Design", typeof(System.Drawing.Design.UITypeEditor))]
        [DefaultValue(""), Category("Data")]
        public string RawHtml
        {
            get { return _rawHtml; }
            set 
            {
                _rawHtml = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
        public WebBrowser Browser
        {
            get { return _htmlViewer; }
        }

        #endregion

        #region Overrides ****

        protected override void Dispose(bool disposing)
        {
            if (disposing && _htmlViewer != null)
            {
                // The browser is disposed and the field cleared before base disposal, which then
                // detaches the render control from the pane.
                _htmlViewer.Dispose();
                _htmlViewer = null;
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
