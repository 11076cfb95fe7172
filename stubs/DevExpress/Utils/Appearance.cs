// Stand-in for DevExpress (Utils): appearance settings, formats and the small shared enums.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }

    public enum HorzAlignment { Default, Near, Center, Far }

    public enum VertAlignment { Default, Top, Center, Bottom }

    public enum WordWrap { Default, Wrap, NoWrap }

    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }

    public enum FormatType { None, Numeric, DateTime, Custom }

    /// <summary>Which of an appearance's settings are used.</summary>
    public class AppearanceOptions
    {
        private bool _useBackColor;
        private bool _useForeColor;
        private bool _useBorderColor;
        private bool _useFont;
        private bool _useTextOptions;
        private bool _useImage;
        private bool _highPriority;

        internal event EventHandler Changed;

        public bool UseBackColor { get { return _useBackColor; } set { Set(ref _useBackColor, value); } }
        public bool UseForeColor { get { return _useForeColor; } set { Set(ref _useForeColor, value); } }
        public bool UseBorderColor { get { return _useBorderColor; } set { Set(ref _useBorderColor, value); } }
        public bool UseFont { get { return _useFont; } set { Set(ref _useFont, value); } }
        public bool UseTextOptions { get { return _useTextOptions; } set { Set(ref _useTextOptions, value); } }
        public bool UseImage { get { return _useImage; } set { Set(ref _useImage, value); } }
        public bool HighPriority { get { return _highPriority; } set { Set(ref _highPriority, value); } }

        private void Set(ref bool field, bool value)
        {
            if (field != value)
            {
                field = value;
                if (Changed != null)
                {
                    Changed(this, EventArgs.Empty);
                }
            }
        }

        public void Assign(AppearanceOptions source)
        {
            _useBackColor = source._useBackColor;
            _useForeColor = source._useForeColor;
            _useBorderColor = source._useBorderColor;
            _useFont = source._useFont;
            _useTextOptions = source._useTextOptions;
            _useImage = source._useImage;
            _highPriority = source._highPriority;
        }
    }

    public class TextOptions
    {
        private HorzAlignment _hAlignment;
        private VertAlignment _vAlignment;
        private WordWrap _wordWrap;
        private Trimming _trimming;

        internal event EventHandler Changed;

        public HorzAlignment HAlignment { get { return _hAlignment; } set { _hAlignment = value; OnChanged(); } }
        public VertAlignment VAlignment { get { return _vAlignment; } set { _vAlignment = value; OnChanged(); } }
        public WordWrap WordWrap { get { return _wordWrap; } set { _wordWrap = value; OnChanged(); } }
        public Trimming Trimming { get { return _trimming; } set { _trimming = value; OnChanged(); } }

        private void OnChanged()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }

        public void Assign(TextOptions source)
        {
            _hAlignment = source._hAlignment;
            _vAlignment = source._vAlignment;
            _wordWrap = source._wordWrap;
            _trimming = source._trimming;
        }

        /// <summary>The string format these options give.</summary>
        public StringFormat GetStringFormat()
        {
            StringFormat format = new StringFormat();
            format.Alignment = ToAlignment(HAlignment);
            format.LineAlignment = VAlignment == VertAlignment.Top ? StringAlignment.Near : VAlignment == VertAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center;
            if (WordWrap != WordWrap.Wrap)
            {
                format.FormatFlags |= StringFormatFlags.NoWrap;
            }
            switch (Trimming)
            {
                case Trimming.None: format.Trimming = StringTrimming.None; break;
                case Trimming.Character: format.Trimming = StringTrimming.Character; break;
                case Trimming.Word: format.Trimming = StringTrimming.Word; break;
                case Trimming.EllipsisWord: format.Trimming = StringTrimming.EllipsisWord; break;
                case Trimming.EllipsisPath: format.Trimming = StringTrimming.EllipsisPath; break;
                default: format.Trimming = StringTrimming.EllipsisCharacter; break;
            }
            return format;
        }

        internal static StringAlignment ToAlignment(HorzAlignment alignment)
        {
            return alignment == HorzAlignment.Center ? StringAlignment.Center : alignment == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near;
        }
    }

    /// <summary>Colours, font and text layout of one visual element.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AppearanceObject
    {
        private Color _backColor = Color.Empty;
        private Color _backColor2 = Color.Empty;
        private Color _foreColor = Color.Empty;
        private Color _borderColor = Color.Empty;
        private Font _font;
        private readonly AppearanceOptions _options = new AppearanceOptions();
        private readonly TextOptions _textOptions = new TextOptions();

        public event EventHandler Changed;

        public AppearanceObject()
        {
            _options.Changed += delegate { OnChanged(); };
            _textOptions.Changed += delegate { OnChanged(); };
        }

        public Color BackColor
        {
            get { return _backColor; }
            set { _backColor = value; _options.UseBackColor = true; OnChanged(); }
        }

        public Color BackColor2
        {
            get { return _backColor2; }
            set { _backColor2 = value; OnChanged(); }
        }

        public Color ForeColor
        {
            get { return _foreColor; }
            set { _foreColor = value; _options.UseForeColor = true; OnChanged(); }
        }

        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; _options.UseBorderColor = true; OnChanged(); }
        }

        public Font Font
        {
            // With no font set this falls back to the WinForms Control.DefaultFont, unlike
            // DevExpress, whose appearances fall back to its own settable
            // AppearanceObject.DefaultFont.
            get { return _font ?? Control_DefaultFont; }
            set { _font = value; _options.UseFont = value != null; OnChanged(); }
        }

        public LinearGradientMode GradientMode { get; set; }

        public Image Image { get; set; }

        public AppearanceOptions Options
        {
            get { return _options; }
        }

        public TextOptions TextOptions
        {
            get { return _textOptions; }
        }

        private static Font Control_DefaultFont
        {
            get { return System.Windows.Forms.Control.DefaultFont; }
        }

        protected virtual void OnChanged()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }

        public virtual void Assign(AppearanceObject source)
        {
            _backColor = source._backColor;
            _backColor2 = source._backColor2;
            _foreColor = source._foreColor;
            _borderColor = source._borderColor;
            _font = source._font;
            GradientMode = source.GradientMode;
            Image = source.Image;
            _options.Assign(source._options);
            _textOptions.Assign(source._textOptions);
            OnChanged();
        }

        public virtual void Reset()
        {
            Assign(new AppearanceObject());
        }

        /// <summary>Size of the text in this appearance's font; width 0 means no limit.</summary>
        public SizeF CalcTextSize(Graphics g, string text, int width)
        {
            if (width <= 0)
            {
                width = int.MaxValue;
            }
            return g.MeasureString(text ?? string.Empty, Font, width, TextOptions.GetStringFormat());
        }

        public SizeF CalcTextSize(Drawing.GraphicsCache cache, string text, int width)
        {
            return CalcTextSize(cache.Graphics, text, width);
        }

        public void DrawBackground(Drawing.GraphicsCache cache, Rectangle bounds)
        {
            DrawBackground(cache.Graphics, bounds);
        }

        public void DrawBackground(Graphics g, Rectangle bounds)
        {
            if (bounds.Width <= 0 || bounds.Height <= 0)
            {
                return;
            }
            Color back = _backColor.IsEmpty ? SystemColors.Window : _backColor;
            if (!_backColor2.IsEmpty)
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(bounds, back, _backColor2, GradientMode))
                {
                    g.FillRectangle(brush, bounds);
                }
            }
            else
            {
                using (SolidBrush brush = new SolidBrush(back))
                {
                    g.FillRectangle(brush, bounds);
                }
            }
        }

        public void DrawString(Drawing.GraphicsCache cache, string text, Rectangle bounds)
        {
            Color fore = _foreColor.IsEmpty ? SystemColors.WindowText : _foreColor;
            cache.Graphics.DrawString(text, Font, cache.GetSolidBrush(fore), bounds, TextOptions.GetStringFormat());
        }
    }

    public class AppearanceObjectEx : AppearanceObject
    {
    }

    /// <summary>Display format of a value: a format string and/or a format provider.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
        public IFormatProvider Format { get; set; }

        public FormatInfo()
        {
            FormatString = string.Empty;
        }

        public void Assign(FormatInfo source)
        {
            FormatType = source.FormatType;
            FormatString = source.FormatString;
            Format = source.Format;
        }

        public bool IsEmpty
        {
            get { return FormatType == FormatType.None && string.IsNullOrEmpty(FormatString) && Format == null; }
        }

        public virtual string GetDisplayText(object val)
        {
            if (val == null || val == DBNull.Value)
            {
                return string.Empty;
            }
            if (FormatType == FormatType.None && Format == null)
            {
                return val.ToString();
            }
            if (Format is ICustomFormatter)
            {
                return ((ICustomFormatter)Format).Format(FormatString, val, Format);
            }
            string format = FormatString ?? string.Empty;
            if (format.Contains("{"))
            {
                return string.Format(Format, format, val);
            }
            IFormattable formattable = val as IFormattable;
            if (formattable != null)
            {
                return formattable.ToString(format.Length == 0 ? null : format, Format);
            }
            return val.ToString();
        }
    }

    /// <summary>Which parts of a layout are saved or restored.</summary>
    public class OptionsLayoutBase
    {
        private static readonly OptionsLayoutBase _fullLayout = new OptionsLayoutBase();

        public static OptionsLayoutBase FullLayout
        {
            get { return _fullLayout; }
        }
    }
}
