using System;
using System.Collections.Generic;

using DevExpress.XtraTab;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Event handling for TabControl events
    /// </summary>
    public class PageEventArgs : EventArgs
    {
        /// <summary>
        /// Stores TabPageName the this event pertains to
        /// </summary>
        private string _tabPageName = null;

        /// <summary>
        /// Gets the TabPage name
        /// </summary>
        public string TabPageName
        {
            get { return _tabPageName; }
        }
        
        /// <summary>
        /// Constructs a PageEventArgs object with the specified TabPage name
        /// </summary>
        /// <param name="tabPageName">Name of the TabPage to associate with this event</param>
        public PageEventArgs(string tabPageName)
        {
            if (tabPageName == null || tabPageName.Trim().Length == 0)
                throw new ArgumentException("Tab name cannot be empty for PageEventArgs");

            _tabPageName = tabPageName;
        }
    }

    /// <summary>
    /// Event handling arguments for tabpages that take display states
    /// </summary>
    public class PageDisplayEventArgs : PageEventArgs
    {
        /// <summary>
        /// Stores the display state
        /// </summary>
        private bool _isDisplayed;

        /// <summary>
        /// Gets the display state
        /// </summary>
        public bool IsDisplayed
        {
            get { return _isDisplayed; }            
        }
        
        /// <summary>
        /// Constructs a PageDisplayEventArgs object to track tab page display state
        /// </summary>
        /// <param name="tabPageName">Name of the TabPage to associate with this event</param>
        /// <param name="isDisplayed">Display state to associate with this event</param>
        public PageDisplayEventArgs(string tabPageName, bool isDisplayed) : base(tabPageName)
        {
            _isDisplayed = isDisplayed;
        }
    }

    /// <summary>
    /// Dictionary object for TabPages
    /// </summary>
    public class TabPageDictionary : Dictionary<string, BrariVanTabPage>
    {
        /// <summary>
        /// Creates a TabPageDictionary with a specified initial capacity
        /// </summary>
        /// <param name="capacity">Inital number of items in the dictionary</param>
        public TabPageDictionary(int capacity) : base(capacity)
        {
        }
    }
}
