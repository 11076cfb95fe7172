using System;
using BrariVan.Core.DataAccess;
using System.ComponentModel;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// This class provides a base implementation for the manager that will control any transaction with TDE.
    /// </summary>
    public class FormConversationManager : IDisposable
    {
        #region Protected Members

        // not disposable
        private BrariVanForm _form;
        private DBSession _dbSession;
        private IEditableObject _editableObject;
        private bool _isTransactionOwner;
        private EditableObjectChangeType _editableObjectChangeType;

        #endregion

        #region Public Properties

        /// <summary>
        /// Return whether this IConversationManager is the owner of the current TDE transaction.
        /// </summary>
        public bool IsTransactionOwner
        {
            get { return _isTransactionOwner; }
        }
        
        /// <summary>
        /// Gets the DBSession used for persisting the Editable Object if any.
        /// </summary>
        public DBSession DbSession
        {
            get { return _dbSession; }
        }

        /// <summary>
        /// Gets the editable object that is in the conversation if any.
        /// </summary>
        public IEditableObject EditableObject
        {
            get { return _editableObject; }
        }

        /// <summary>
        /// Gets the Editable Object change type.
        /// </summary>
        public EditableObjectChangeType EditableObjectChangeType
        {
            get { return _editableObjectChangeType; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="form">Form that is managing this Conversation Manager.</param>
        /// <param name="editableObject">Editable Object to include in this conversation.</param>
        /// <param name="editableObjectChangeType">Editable Object change type.</param>
        public FormConversationManager(BrariVanForm form, IEditableObject editableObject, EditableObjectChangeType editableObjectChangeType)
        {
            _form = form;
            _editableObject = editableObject;
            this.BeginApplicationTransaction(editableObjectChangeType);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="form">Form that is managing this Conversation Manager.</param>
        /// <param name="editableObject">Editable Object to include in this conversation.</param>
        /// <param name="dbSession">The DBSession that has all the objects that will be use in form.</param>
        public FormConversationManager(BrariVanForm form, IEditableObject editableObject, DBSession dbSession)
        {
            _form = form;
            _editableObject = editableObject;
            _dbSession = dbSession;
            this.BeginEdit();
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Create a new transaction that conclude the current one and start another one.
        /// </summary>
        public void Update()
        {
            using (new WaitCursor())
            {
                if (_isTransactionOwner)
                {
                    this.CommitApplicationTransaction();
                    this.BeginApplicationTransaction(EditableObjectChangeType.Update);
                }
                else
                {
                    this.EndEdit();
                    this.BeginEdit();
                }
            }
        }

        /// <summary>
        /// Cancel the current transaction.
        /// </summary>
        public void Cancel()
        {
            using (new WaitCursor())
            {
                if (_isTransactionOwner)
                    this.RollBackApplicationTransaction();
                else
                    this.CancelEdit();
            }
        }

        public bool IsDirty()
        {
            bool val;
            using (_dbSession.Connect())
            {
                 val = _dbSession.IsDirty();
            }
            return val;
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Initialize the transaction.
        /// </summary>
        /// <param name="editableObjectChangeType">Editable Object change type.</param>
        private void BeginApplicationTransaction(EditableObjectChangeType editableObjectChangeType)
        {
            _editableObjectChangeType = editableObjectChangeType;
            _isTransactionOwner = true;
            _dbSession = DBSession.OpenNew(AOM.TDE.Credentials);
            if (_editableObject != null)
            {
                if (editableObjectChangeType == EditableObjectChangeType.Update)
                {
                    _dbSession.Attach(_editableObject);
                }
            }
            this.BeginEdit();
        }

        /// <summary>
        /// Save  the conversation.
        /// </summary>
        private void CommitApplicationTransaction()
        {
            this.EndEdit();
            try
            {
                using (DBSession session = _dbSession = _dbSession.Connect())
                {
                    _dbSession.SaveChanges();
                }
            }            
            finally
            {
                _dbSession.Close();
            }
            _form.NotifyEditableObjectChanged(_editableObjectChangeType);
        }

        /// <summary>
        /// Discard any change that was save on the conversation.
        /// </summary>
        private void RollBackApplicationTransaction()
        {
            this.CancelEdit();
            if (_dbSession != null && _dbSession.IsOpen)
            {
                _dbSession.Detach(_editableObject);
                _dbSession.Close();
            }
        }

        /// <summary>
        /// Begin to make changes on this conversation.
        /// </summary>
        private void BeginEdit()
        {
            if (_editableObject != null)
                _editableObject.BeginEdit();
        }

        /// <summary>
        /// Terminate the edition, and keep the changes save on this conversation.
        /// </summary>
        private void EndEdit()
        {
            if (_dbSession != null)
            {
                using (_dbSession.Connect())
                {
                    _form.Persist();
                }
            }
            if (_editableObject != null)
                _editableObject.EndEdit();
        }
        
        /// <summary>
        /// Cancel the edition, and return to the last save on this conversation.
        /// </summary>
        private void CancelEdit()
        {
            if (_editableObject != null)
                _editableObject.CancelEdit();
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Release all held resources by this ConversationManager.
        /// </summary>
        public void Dispose()
        {
            _form = null;
            _editableObject = null;

            if (_isTransactionOwner && _dbSession != null)
            {
                _dbSession.Close();
                _dbSession = null;
            }
        }

        #endregion
    }
}
