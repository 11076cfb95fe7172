using System;
using System.Collections.Generic;
using System.Drawing;
using System.Collections.Specialized;

using BrariVan.Application.Framework.AOM;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Interface that encapsulates the bare essentials necessary to save a brarivan designed toolstrip to the
    /// isolated storage.
    /// </summary>
    public interface IBrariVanToolStripSettings
    {
        Point Location { get; set; }

        // Whether the toolstrip is displayed or not
        bool Visible { get; set; }

        // List of items that are *visible* on the toolstrip (whatever the order is on the actual control when it is shown)
        // This is reassigned every time the user customizes the toolstrip (not arranges)
        StringCollection SortedVisibleItems { get; set; }

        CustomToolStripCommandCollection CustomItems { get; set; }

        // The version of WinForms that these toolstrip settings were intended for, these are compared with the WinForms version of the IIS/Isolated
        // Storage settings when the form is loaded.  This way, we can reliably clean out the toolstrip settings if there are changes to 
        // the isolated storage settings.
        int Version { get; set; }

        // The XML Path of the setting used to set the values.
        // Lets you know where to put these values, or where to clean them up if the Version numbers don't match.
        // This is constant, or unchangable, across apps
        string SettingsKey { get; set; }

        void Save();

        void Reset();
    }
}
