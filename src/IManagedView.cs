using System;
using System.IO;

using BrariVan.Application.Framework.AOM;
using BrariVan.Core.BOM.Common;
using DevExpress.Utils;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Defines the interface for a view that can be created, modified, and stored by an
    /// IViewManageable object.  The AOM.ViewContainer class implements this interface, and is
    /// what the designer object, ManagedGridView, is serialized as at runtime.
    /// </summary>
    public interface IManagedView
    {
        /// <summary>
        /// Returns -1 if the view is not active or is not yet saved to the database, otherwise it will be the ID that
        /// was assigned by the database.
        /// </summary>
        int NewId { get; }
        ViewType Type { get; set; }
        /// <summary>
        /// Name of an icon file that the view provider knows how to interpret. Read-only to anyone outside the AOM.
        /// </summary>
        string Icon { get; }
        ViewDisplayType DisplayType { get; set; }
        int MetaDataId { get; set; }
        int Id { get; set; }
        int LinkedView { get; set; }
        int VersionNumber { get; set; }
        int DisplayOrder { get; set; }
        string ViewCaption { get; set; }
        string DisplayText { get; set; }
        string Key { get; set; }
        string TableName { get; set; }
        string Name { get; set; }
        string Module { get; set; }
        bool Corrupted { get; set; }
        bool IsSystemDefault { get; set; }
        bool Active { get; set; }
        bool Modified { get; set; }
        GridViewInfo GridViewInfo { get; set; }
        Exception LastError { get; set; }

        // The IViewManageable implementation that has "ownership" over this view object
        IViewManageable Controller { get; set; }
        void Revert();
        void Revert(bool doRefresh);

        void BeginLoad();
        void EndLoad();
        void BeginUpdate();
        void EndUpdate();

        void LinkDataSource(IViewManageable parent);

        #region IO Methods to save views

        /// <summary>
        /// This method fills a specified stream with the content of the WinFormsController.
        /// Stream is expected to be writable at this point.
        /// </summary>
        /// <param name="stream">Out. A writable stream. Its content will be replaced with the view definition.</param>
        void CloneView(Stream stream);
        void CloneView(IManagedView view, bool deepCopy);

        /// <summary>
        /// Saves the layout of the view to the specified stream.
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="optionsLayoutBase"></param>
        void SaveLayoutToStream(Stream stream, OptionsLayoutBase optionsLayoutBase);

        /// <summary>
        /// Shelves the layout of the view to the specified stream.
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="optionsLayoutBase"></param>
        void ShelveLayoutToStream(Stream stream, OptionsLayoutBase optionsLayoutBase);
        /// <summary>
        /// Exports the view to the specified path.
        /// </summary>
        /// <param name="path"></param>
        /// <param name="optionsLayoutBase"></param>
        void ExportView(string path, OptionsLayoutBase optionsLayoutBase);

        #endregion

        #region Events
        event EventHandler ModifiedChanged;
        #endregion
        void DisposeView(bool disposing);
    }
}
