using System.Windows.Forms;

namespace BrariVan.Application.Framework.AOM
{
    /// <summary>
    /// The main window's toolbars: the container whose panels hold them.
    /// </summary>
    public class MainToolBar
    {
        private readonly ToolStripContainer _toolStripContainer;

        public MainToolBar(ToolStripContainer toolStripContainer)
        {
            _toolStripContainer = toolStripContainer;
        }

        public ToolStripContainer ToolStripContainer
        {
            get { return _toolStripContainer; }
        }
    }
}
