using System;
using System.ComponentModel;
using System.Reflection;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.BOM
{
    /// <summary>
    /// Base of the stored entities. Tracks changes made through the property setters; BeginEdit keeps
    /// a copy that CancelEdit restores. A DBSession the object is attached to writes it on SaveChanges:
    /// a new object is inserted (it gets its Id), a loaded one that changed is updated.
    /// </summary>
    public abstract class BOMObject : IBOMObject, IEditableObject, IDBPersistable
    {
        private int _id;
        private bool _isNew = true;
        private bool _isDirty;
        private BOMObject _editCopy;

        public int Id
        {
            get { return _id; }
            protected set { _id = value; }
        }

        /// <summary>True until the object is stored or was loaded.</summary>
        public bool IsNew
        {
            get { return _isNew; }
        }

        public virtual bool IsDirty
        {
            get { return _isNew || _isDirty; }
        }

        /// <summary>Marks the object as the stored row, without changes.</summary>
        protected internal void MarkLoaded()
        {
            _isNew = false;
            _isDirty = false;
        }

        /// <summary>Sets a field from a property setter; a different value marks the object changed.</summary>
        protected void SetValue<T>(ref T field, T value)
        {
            if (!Equals(field, value))
            {
                field = value;
                _isDirty = true;
            }
        }

        public virtual void BeginEdit()
        {
            if (_editCopy == null)
            {
                _editCopy = (BOMObject)MemberwiseClone();
            }
        }

        public virtual void EndEdit()
        {
            _editCopy = null;
        }

        /// <summary>Restores every field to its value at BeginEdit.</summary>
        public virtual void CancelEdit()
        {
            BOMObject copy = _editCopy;
            if (copy == null)
            {
                return;
            }
            for (Type type = GetType(); type != typeof(object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    field.SetValue(this, field.GetValue(copy));
                }
            }
            _editCopy = null;
        }

        /// <summary>Writes the object (insert when new, else update) and marks it stored.</summary>
        public virtual void Persist(DBSession session)
        {
            if (_isNew)
            {
                Insert(session);
            }
            else
            {
                Update(session);
            }
            MarkLoaded();
        }

        /// <summary>Inserts the row and sets Id (unless the key is given).</summary>
        protected abstract void Insert(DBSession session);

        protected abstract void Update(DBSession session);
    }
}
