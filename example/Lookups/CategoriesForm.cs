/*
 * Lists every entry of a lookup type T in a list box and opens an edit dialog for a new entry or
 * the selected one. The dialog comes from the callback the caller passes; the explorer's callbacks
 * hand the static Find and Persist and this window's Notify to that dialog. Notify reloads the
 * list and reselects the saved entry by name.
 */
using System;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Category;
using BrariVan.Core.DAO;
using BrariVan.Core.DataAccess;

namespace BrariVan.Example.Lookups
{
    /// <summary>
    /// A lookup table's list with New and Edit items; the dialog the caller makes edits one entry.
    /// </summary>
    public class CategoriesForm<T> : BrariVanWindow where T : NamedCategory, new()
    {
        private readonly ListBox _list = new ListBox();
        private readonly Func<T, EditableObjectChangeType, BrariVanDialog> _openDialog;

        public CategoriesForm(string text, Func<T, EditableObjectChangeType, BrariVanDialog> openDialog)
        {
            Name = typeof(T).Name + "Form";
            Text = text;
            _openDialog = openDialog;
            MenuStrip menu = new MenuStrip();
            // New starts from an unsaved T; Edit and double-click pass the selected entry, which
            // is null when nothing is selected.
            menu.Items.Add("New", null, (s, e) => Edit(new T(), EditableObjectChangeType.Create));
            menu.Items.Add("Edit", null, (s, e) => Edit((T)_list.SelectedItem, EditableObjectChangeType.Update));
            _list.Dock = DockStyle.Fill;
            _list.DoubleClick += (s, e) => Edit((T)_list.SelectedItem, EditableObjectChangeType.Update);
            Controls.Add(_list);
            Controls.Add(menu);
            Reload();
        }

        public ListBox List
        {
            get { return _list; }
        }

        /// <summary>Finds the entries with the name (the dialogs' finder).</summary>
        public static BindingCollection<T> Find(DBSession session, string name)
        {
            return LookupDAO<T>.Instance().FindByName(session, name);
        }

        /// <summary>Writes the entry (the dialogs' persist method).</summary>
        public static void Persist(DBSession session, T entry)
        {
            LookupDAO<T>.Instance().Save(session, entry);
        }

        /// <summary>Shows the list again after a dialog saved (the dialogs' notify method).</summary>
        public void Notify(T entry, EditableObjectChangeType changeType)
        {
            Reload();
            // FindStringExact returns -1 when no item text matches entry.Name, which clears the
            // selection.
            _list.SelectedIndex = _list.FindStringExact(entry.Name);
        }

        private void Edit(T entry, EditableObjectChangeType changeType)
        {
            if (entry == null)
            {
                return;
            }
            // The dialog is modal and disposed once it closes; the list itself changes only
            // through Notify.
            using (BrariVanDialog dialog = _openDialog(entry, changeType))
            {
                dialog.ShowDialog(this);
            }
        }

        private void Reload()
        {
            // Cleared first so a reload after a save does not duplicate entries; the session is
            // disposed when the loop ends.
            _list.Items.Clear();
            using (DBSession session = DBSession.OpenNew(TDE.Credentials).Connect())
            {
                foreach (T entry in LookupDAO<T>.Instance().GetAll(session))
                {
                    _list.Items.Add(entry);
                }
            }
        }
    }
}
