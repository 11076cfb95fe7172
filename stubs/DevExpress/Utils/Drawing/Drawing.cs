// Stand-in for DevExpress (Utils.Drawing): painting helpers and the element info the painters use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    public enum ObjectState { Normal = 0, Hot = 1, Pressed = 2, Disabled = 4, Selected = 8 }

    /// <summary>A Graphics with a cache of solid brushes.</summary>
    public class GraphicsCache : IDisposable
    {
        private readonly Dictionary<Color, SolidBrush> _brushes = new Dictionary<Color, SolidBrush>();

        public GraphicsCache(Graphics graphics)
        {
            Graphics = graphics;
        }

        public Graphics Graphics { get; private set; }

        public Brush GetSolidBrush(Color color)
        {
            SolidBrush brush;
            if (!_brushes.TryGetValue(color, out brush))
            {
                brush = new SolidBrush(color);
                _brushes.Add(color, brush);
            }
            return brush;
        }

        public void Dispose()
        {
            foreach (SolidBrush brush in _brushes.Values)
            {
                brush.Dispose();
            }
            _brushes.Clear();
        }
    }

    /// <summary>Graphics lent to view info calculations (AddGraphics/ReleaseGraphics nest).</summary>
    public class GraphicsInfo
    {
        private Graphics _graphics;
        private Bitmap _bitmap;
        private int _count;

        public Graphics Graphics
        {
            get { return _graphics; }
        }

        public Graphics AddGraphics(Graphics g)
        {
            if (_count++ == 0)
            {
                if (g == null)
                {
                    _bitmap = new Bitmap(1, 1);
                    g = Graphics.FromImage(_bitmap);
                }
                _graphics = g;
            }
            return _graphics;
        }

        public void ReleaseGraphics()
        {
            if (_count > 0 && --_count == 0)
            {
                if (_bitmap != null)
                {
                    _graphics.Dispose();
                    _bitmap.Dispose();
                    _bitmap = null;
                }
                _graphics = null;
            }
        }
    }

    public class ObjectInfoArgs
    {
        public Rectangle Bounds { get; set; }
        public ObjectState State { get; set; }
        public GraphicsCache Cache { get; set; }
    }

    public class GraphicsInfoArgs : ObjectInfoArgs
    {
    }

    public class StyleObjectInfoArgs : ObjectInfoArgs
    {
        public AppearanceObject Appearance { get; set; }
    }

    public abstract class ObjectPainter
    {
        /// <summary>
        /// This body is empty and no painter in this stub overrides it, so drawing through any of
        /// these painters, the sort glyph one included, paints nothing, whereas DevExpress painters
        /// draw their element.
        /// </summary>
        public virtual void DrawObject(ObjectInfoArgs e)
        {
        }
    }

    /// <summary>The sort glyph painter of a header.</summary>
    public class SortedShapeObjectPainter : ObjectPainter
    {
    }

    public class DrawElementInfo
    {
        public DrawElementInfo(ObjectPainter painter, ObjectInfoArgs info)
        {
            ElementPainter = painter;
            ElementInfo = info;
        }

        public ObjectPainter ElementPainter { get; set; }
        public ObjectInfoArgs ElementInfo { get; set; }
    }

    public class DrawElementInfoCollection : CollectionBase
    {
        public DrawElementInfo this[int index]
        {
            get { return (DrawElementInfo)List[index]; }
        }

        public int Add(DrawElementInfo info)
        {
            return List.Add(info);
        }
    }

    public class HeaderObjectInfoArgs : StyleObjectInfoArgs
    {
        private readonly DrawElementInfoCollection _innerElements = new DrawElementInfoCollection();

        public string Caption { get; set; }

        public DrawElementInfoCollection InnerElements
        {
            get { return _innerElements; }
        }
    }
}
