/*
 * Reports a change to an editable object: which object changed, and whether it was created,
 * updated, deleted or opened for editing. Both values are fixed at construction.
 */
using System;
using System.ComponentModel;

namespace BrariVan.Application.Framework.AOM
{
    public class EditableObjectChangeEventArgs : EventArgs
    {
        private readonly IEditableObject _editableObject;
        private readonly EditableObjectChangeType _changeType;

        public EditableObjectChangeEventArgs(IEditableObject editableObject, EditableObjectChangeType changeType)
        {
            _editableObject = editableObject;
            _changeType = changeType;
        }

        public IEditableObject EditableObject
        {
            get { return _editableObject; }
        }

        /// <summary>
        /// Created and Updated compare equal to Create and Update, so a test on either spelling
        /// matches.
        /// </summary>
        public EditableObjectChangeType ChangeType
        {
            get { return _changeType; }
        }
    }
}
