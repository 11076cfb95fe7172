/*
 * Holds a field name and a primary-key flag for one grid field, and serves as the base of
 * UnboundFieldObject, which overrides the flag. Both values can be set through the constructors or
 * the properties, and ToString shows the field name when there is one.
 */
using System;
using System.ComponentModel;

namespace BrariVan.Application.Framework.WinForms
{
   
    /// <summary>
    /// Base class that contains field information
    /// </summary>
    public class FieldObject
    {
        private string _fieldName;
        /// <summary>
        /// False until set through the two-argument constructor or the IsPrimaryKey setter.
        /// </summary>
        private bool _isPrimaryKey;

        /// <summary>
        /// Field object constructor
        /// </summary>
        public FieldObject() { }

        /// <summary>
        /// FieldObject constructor that specifies field name
        /// </summary>
        /// <param name="fieldName">Name of field</param>
        public FieldObject(string fieldName)
        {
            this._fieldName = fieldName;
        }

        /// <summary>
        /// FieldObject constructor that specifies field name and a flag indicating whether the field is the primary key field
        /// </summary>
        /// <param name="fieldName">Name of field</param>
        /// <param name="isPrimaryKey">Flag indicating whether field is the primary key field</param>
        public FieldObject(string fieldName, bool isPrimaryKey) 
        {
            this._fieldName = fieldName;
            this._isPrimaryKey = isPrimaryKey;
        }


        /// <summary>
        /// Gets or sets the name of field
        /// </summary>
        public string FieldName
        {
            get
            {
                return _fieldName;
            }
            set
            {
                _fieldName = value;
            }
        }

        /// <summary>
        /// Gets or sets a flag indicating whether the field is the primary key for the table
        /// </summary>
        [DefaultValue(false)]
        public virtual bool IsPrimaryKey
        {
            get
            {
                return _isPrimaryKey;
            }
            set
            {
                _isPrimaryKey = value;
            }
        }

        /// <summary>
        /// Return the FieldName window text
        /// </summary>
        /// <returns>The FieldName window text</returns>
        public override string ToString()
        {
            // A null or empty field name falls back to the default object text, the type's full
            // name.
            if (!String.IsNullOrEmpty(this._fieldName))
            {
                return _fieldName;
            }
            else
            {
                return base.ToString();
            }
        }


    }
}
