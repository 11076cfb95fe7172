using System;

namespace BrariVan.Application.Framework.WinForms
{
    public class ManageViewsEventArgs : EventArgs
    {
        private bool _handled;

        /// <summary>
        /// Determines if the switch view command is Handled by the ApplicationControl or Forwarded
        /// to the SwitchViewForm.
        /// 
        /// A value of true states that the Implementor has or will handle 
        /// (Has, case HandleManageViews event has fired) the Switch Operation.
        /// 
        /// A value of false states that the SwitchViewForm will handle the Switch Operation.
        /// </summary>
        public bool Handled
        {
            get { return _handled; }
            set { _handled = value; }
        }

        public ManageViewsEventArgs(bool handled)
        {
            _handled = handled;
        }
    }
}
