// Stand-in for DevExpress (XtraGrid.Drawing): what the filter panel draws.
using System;
using System.Drawing;
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraGrid.Drawing
{
    /// <summary>What the filter panel shows: its text, the text's bounds, and the MRU button.</summary>
    public class GridFilterPanelInfoArgs : StyleObjectInfoArgs
    {
        public GridFilterPanelInfoArgs()
        {
            MRUButtonInfo = new GraphicsInfoArgs();
            DisplayText = string.Empty;
        }

        public string DisplayText { get; set; }
        public Rectangle TextBounds { get; set; }
        public ObjectInfoArgs MRUButtonInfo { get; private set; }
    }
}
