namespace BrariVan.Application.Framework.WinForms
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    
    /// <summary>
    /// Note item for the purpose of hit testing.
    /// </summary>
    public class DetailListLineItem
    {
        /// <summary>
        /// Local copy of the note text.
        /// </summary>
        string _text;

        /// <summary>
        ///  Hyperlink or not.
        /// </summary>
        bool _isHyperLink;

        /// <summary>
        /// Start position.
        /// </summary>
        int _startPos;

        /// <summary>
        /// End position.
        /// </summary>
        int _endPos;

        /// <summary>
        /// Line number.
        /// </summary>
        int _index;

        /// <summary>
        /// Line height.
        /// </summary>
        int _lineHeight;

        /// <summary>
        /// This notes is a split link or not.
        /// </summary>
        bool _isSplitLink;

        /// <summary>
        /// Link to next part.
        /// </summary>
        DetailListLineItem _nextSplitPart;

        /// <summary>
        /// Link to the first part.
        /// </summary>
        DetailListLineItem _firstSplitPart;

        /// <summary>
        /// The text associated with this line.
        /// </summary>
        public string Text
        {
            get 
            { 
                return _text; 
            }
            set 
            { 
                _text = value; 
            }
        }


        /// <summary>
        /// Gets or sets whether or not the data item is a hyperlink.
        /// </summary>
        public bool IsHyperLink
        {
            get 
            { 
                return _isHyperLink; 
            }
            set 
            { 
                _isHyperLink = value; 
            }
        }

        /// <summary>
        /// The start position of the line item.
        /// </summary>
        public int StartPos
        {
            get 
            { 
                return _startPos; 
            }
            set 
            { 
                _startPos = value; 
            }
        }

        /// <summary>
        /// The end position of the line item.
        /// </summary>
        public int EndPos
        {
            get 
            { 
                return _endPos; 
            }
            set 
            { 
                _endPos = value; 
            }
        }

        /// <summary>
        /// The zero-based line index of the item.
        /// </summary>
        public int Index
        {
            get 
            { 
                return _index; 
            }
            set 
            { 
                _index = value; 
            }
        }

        /// <summary>
        /// The item bounding rectangle.
        /// </summary>
        public Rectangle ItemRectangle
        {
            get
            {
                return Rectangle.FromLTRB(_startPos, _index * _lineHeight, _endPos, (_index + 1) * _lineHeight);
            }
        }

        /// <summary>
        /// Line height of the current DetailList.
        /// </summary>
        public int LineHeight
        {
            get 
            { 
                return _lineHeight; 
            }
            set 
            { 
                _lineHeight = value; 
            }
        }


        /// <summary>
        /// This notes is a split link or not.
        /// </summary>
        public bool IsSplitLink
        {
            get 
            { 
                return _isSplitLink; 
            }
            set 
            { 
                _isSplitLink = value; 
            }
        }

        /// <summary>
        /// Link to next part.
        /// </summary>
        public DetailListLineItem NextSplitPart
        {
            get
            {
                return _nextSplitPart;
            }
            set
            {
                _nextSplitPart = value;
            }
        }

        /// <summary>
        /// Link to the first part.
        /// </summary>
        public DetailListLineItem FirstSplitPart
        {
            get
            {
                return _firstSplitPart;
            }
            set
            {
                _firstSplitPart = value;
            }
        }
    }


    /// <summary>
    /// Container of the note from table.
    /// </summary>
    public class NoteItemList : List<DetailListLineItem>
    {
        /// <summary>
        /// The bounding rectangle for the Note being displayed in the DetailList. Used for hit testing.
        /// </summary>
        Rectangle _noteRect;

        /// <summary>
        /// The bounding rectangle for the Note being displayed in the DetailList. Used for hit testing.
        /// </summary>
        public Rectangle NoteRect
        {
            get
            { 
                return _noteRect; 
            }
            set
            { 
                _noteRect = value; 
            }
        }
    }


    /// <summary>
    /// Detail row information.
    /// </summary>
    public class DetailRowInfo : Dictionary<string, NoteItemList>
    {
    }
}
