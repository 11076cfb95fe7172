/*
 * Custom display-text event arguments that add a settable Handled flag to
 * CustomDisplayTextEventArgs, passing value and display text straight to the base.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace BrariVan.Application.Framework.WinForms
{
    public class BrariVanGridLookUpEditCustomDisplayTextEventArgs : CustomDisplayTextEventArgs
    {
        private bool _handled;
        
        public bool Handled
        {
            get { return _handled; }
            set { _handled = value; }
        }

        public BrariVanGridLookUpEditCustomDisplayTextEventArgs(object value, string displayText) : base(value, displayText)
        {
        }
    }
}
