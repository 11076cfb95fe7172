/*
 * Pairs a localized label shown to users with the fixed operator text used in filter strings;
 * ExpressionHelper creates the shared instances.
 */
namespace BrariVan.Application.Framework.WinForms
{
    using System;

    public class ExpressionOperator
    {
        private string _text;
        private string _value;

        internal ExpressionOperator(string text, string value)
        {
            // Every "&" is removed from the label, as used for WinForms access-key markers.
            this._text = text.Replace("&", "");
            this._value = value;
        }

        public string DisplayText
        {
            get
            {
                return this._text;
            }
        }

        public string Value
        {
            get
            {
                return this._value;
            }
        }

        public override string ToString()
        {
            return this.DisplayText;
        }
    }
}
