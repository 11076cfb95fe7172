using System;
using System.ComponentModel;
using System.Globalization;
using BrariVan.Core.BOM.Metadata;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Base of validators that compare a control's text as a value of a data type (Type): the text is
    /// normalized by Format, tested by CanConvert and converted by TypeConverter, all in the current culture.
    /// </summary>
    public abstract class BaseCompareValidator : BaseValidator
    {
        private ValidationDataType _type = ValidationDataType.String;

        protected BaseCompareValidator(BrariVanForm parentBrariVanForm)
            : base(parentBrariVanForm)
        {
        }

        [Category("Behavior")]
        [Description("The data type the values are compared as.")]
        [DefaultValue(ValidationDataType.String)]
        public ValidationDataType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>The converter from text to a value of Type.</summary>
        protected TypeConverter TypeConverter
        {
            get
            {
                switch (_type)
                {
                    case ValidationDataType.Integer:
                        return TypeDescriptor.GetConverter(typeof(int));
                    case ValidationDataType.Double:
                        return TypeDescriptor.GetConverter(typeof(double));
                    case ValidationDataType.Currency:
                        return TypeDescriptor.GetConverter(typeof(decimal));
                    case ValidationDataType.Date:
                        return TypeDescriptor.GetConverter(typeof(DateTime));
                    default:
                        return TypeDescriptor.GetConverter(typeof(string));
                }
            }
        }

        /// <summary>
        /// The text as the converter reads it: a number loses its currency symbol and group separators
        /// (for example "$1,250.00" becomes "1250" for Currency in en-US).
        /// </summary>
        protected string Format(string text)
        {
            text = text == null ? string.Empty : text.Trim();
            CultureInfo culture = CultureInfo.CurrentCulture;
            switch (_type)
            {
                case ValidationDataType.Integer:
                case ValidationDataType.Double:
                case ValidationDataType.Currency:
                    decimal number;
                    if (decimal.TryParse(text, NumberStyles.Any, culture, out number))
                    {
                        return number.ToString(culture);
                    }
                    break;
            }
            return text;
        }

        /// <summary>True when the (formatted) text converts to a value of Type.</summary>
        protected bool CanConvert(string text)
        {
            try
            {
                TypeConverter.ConvertFrom(null, CultureInfo.CurrentCulture, text);
                return true;
            }
            catch (Exception ex)
            {
                if (ex is FormatException || ex is OverflowException || ex is NotSupportedException
                    || ex.InnerException is FormatException || ex.InnerException is OverflowException)
                {
                    return false;
                }
                throw;
            }
        }
    }
}
