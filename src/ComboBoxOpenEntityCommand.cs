/*
 * Generic base for lookup-table commands that presents its parent's untyped info objects as
 * TInfoObject and loads entities from the database. Derived classes override GetInfoObject and
 * GetBOMObject. RetrieveInfoObject and RetrieveBOMObject open a session, connect it, call the
 * override and then close the session. Command initiation runs under a wait cursor.
 */
using System;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Core.DataAccess;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Provides an common implementation of methods to create, edit and display entities in a
    /// BrariVanLabeledComboBox.
    /// 
    /// The type of InfoObject must 
    ///     1) be derived from LookupableInfoObject
    ///     2) override ToString() method
    /// </summary>
    /// <typeparam name="TInfoObject">Info object type which must derive from LookupableInfoObject.</typeparam>
    /// <typeparam name="TBOMObject">BOM object type which must derive from LookupableBOMObject.</typeparam>
    public abstract class ComboBoxOpenEntityCommand<TInfoObject, TBOMObject>
        : OpenLookupTableEntityCommand
    {
        public ComboBoxOpenEntityCommand(ApplicationModule module)
            : base(module)
        {
        }

        /// <summary>
        /// Hides the base property, so callers holding the command as OpenLookupTableEntityCommand
        /// still get the untyped value without the argument-list check below.
        /// </summary>
        public new TInfoObject InfoObject
        {
            get
            {
                // A first command argument of type TInfoObject takes priority over the stored info
                // object; a null first argument fails the is test and falls through.
                if (base.ArgumentList != null && base.ArgumentList.Count > 0 &&
                    base.ArgumentList[0] is TInfoObject)
                {
                    return (TInfoObject)base.ArgumentList[0];
                }
                else if (base.InfoObject == null)
                {
                    return default(TInfoObject);
                }
                else
                {
                    // Throws InvalidCastException if the stored object is not a TInfoObject.
                    return (TInfoObject)base.InfoObject;
                }
            }
            set
            {
                base.InfoObject = value;
            }
        }

        public new TInfoObject ModifiedInfoObject
        {
            get
            {
                if (base.ModifiedInfoObject == null)
                {
                    return default(TInfoObject);
                }
                else
                {
                    return (TInfoObject)base.ModifiedInfoObject;
                }
            }
            set
            {
                base.ModifiedInfoObject = value;
            }
        }

        /// <summary>
        /// Returns whether the user chose OK or Cancel in a message box built from the editor name
        /// and value.
        /// </summary>
        protected static DialogResult ShowTemporaryDialog(string editorName, string editorValue)
        {
            /*
             * 22536: 
             *      Left temporary message in the lookup table dialog.
             */
            DialogResult result
                = TDE.ShowDialog(
                    "Show Edit " + editorName + " UI here.\n" +
                    "Editing " + editorName + ": " + editorValue, 
                    "Edit " + editorName,
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Information);
            return result;
        }

        public TInfoObject RetrieveInfoObject(int Id)
        {
            TInfoObject result;
            result = default(TInfoObject);

            // Connect returns the session used afterwards, and that same instance is closed in the
            // finally block even if the override throws.
            DBSession dbSession = DBSession.OpenNew(TDE.Credentials);
            try
            {
                using (dbSession = dbSession.Connect())
                {
                    result = GetInfoObject(dbSession, Id);
                }
            }
            finally
            {
                dbSession.Close();
            }
            return result;
        }

        protected TBOMObject RetrieveBOMObject(TInfoObject tInfoObject)
        {
            // Any previously modified info object is cleared before the entity is loaded.
            base.ModifiedInfoObject = null;
            TBOMObject result;
            result = default(TBOMObject);

            DBSession dbSession = DBSession.OpenNew(TDE.Credentials);
            try
            {
                using (dbSession = dbSession.Connect())
                {
                    result = GetBOMObject(dbSession, tInfoObject);
                }
            }
            finally
            {
                dbSession.Close();
            }
            return result;
        }

        protected virtual TInfoObject GetInfoObject(DBSession dbSession, int id)
        {
            // Calling RetrieveInfoObject without overriding this throws NotImplementedException.
            throw new NotImplementedException();
        }

        protected virtual TBOMObject GetBOMObject(DBSession dbSession, TInfoObject tInfoObject)
        {
            throw new NotImplementedException();
        }

        protected override void InitiateExecuteCore(object source, CommandExecutionEventArgs args)
        {
            // The wait cursor is disposed when the base initiation returns or throws.
            using (new WaitCursor())
            {
                base.InitiateExecuteCore(source, args);
            }
        }
    }
}
