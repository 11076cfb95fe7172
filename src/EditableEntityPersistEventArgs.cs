/*
 * Carries a database session together with an editable entity as one event payload, so a handler
 * that persists the entity also receives the session to do it with. The constructor routes both
 * values through the public setters, which store them as given with no checks, and handlers may
 * replace either one afterward.
 */
using System;
using BrariVan.Core.DataAccess;
using System.ComponentModel;
namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Contains IEditableObject and DBSession information for use in 
    /// BrariVan AbstractEntryPanel base class.
    /// </summary>
    public class EditableEntityPersistEventArgs : EventArgs
    {
        #region Fields
        private DBSession _dbSession;
        private IEditableObject _editableEntity;
        #endregion Fields

        #region constructors
        public EditableEntityPersistEventArgs(DBSession dbSession, IEditableObject editableEntity)
        {
            DbSession = dbSession;
            EditableEntity = editableEntity;
        }


        #endregion Constructors

        #region Properties
        public DBSession DbSession
        {
            get
            {
                return _dbSession;
            }
            set
            {
                _dbSession = value;
            }
        }
        public IEditableObject EditableEntity
        {
            get
            {
                return _editableEntity;
            }
            set
            {
                _editableEntity = value;
            }
        }
        #endregion Properties
    }
}
