/*
 * Describes a grid field that has no backing data column. It adds the DevExpress unbound column
 * type and a display member to the base field name. It also reports itself as never being a
 * primary key.
 */
using System;
using System.ComponentModel;
using DevExpress.Data;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// A field to be added to the grid as an unbound field.
    /// </summary>
    public class UnboundFieldObject : FieldObject
    {
        /// <summary>
        /// Defaults to Object when no type is given to a constructor.
        /// </summary>
        private UnboundColumnType _unboundColumnType = UnboundColumnType.Object;
        /// <summary>
        /// Starts as an empty string, matching the DefaultValue attribute on DisplayMember.
        /// </summary>
        private String _displayMember = "";

        /// <summary>
        /// Constructs the unbound field.
        /// </summary>
        public UnboundFieldObject()
        {
        }

        /// <summary>
        /// Constructs the unbound field specifying column name and type.
        /// </summary>
        /// <param name="fieldName">name of the unbound column</param>
        /// <param name="unboundColumnType">column's type</param>
        public UnboundFieldObject(String fieldName, UnboundColumnType unboundColumnType)
            : base(fieldName)
        {
            this._unboundColumnType = unboundColumnType;
        }

        /// <summary>
        /// Constructs the unbound field specifying column name , column type, and display member.
        /// </summary>
        /// <param name="fieldName">name of the unbound column</param>
        /// <param name="displayMember">column's display member</param>
        /// <param name="unboundColumnType">column's type</param>
        public UnboundFieldObject(string fieldName, UnboundColumnType unboundColumnType, String displayMember)
            : this(fieldName, unboundColumnType)
        {
            this._displayMember = displayMember;
        }

        /// <summary>
        /// Gets or sets the value of the display member
        /// </summary>
        [DefaultValue("")]
        public String DisplayMember
        {
            get
            {
                return _displayMember;
            }
            set
            {
                _displayMember = value;
            }
        }

        /// <summary>
        /// Gets or sets the unbound column type
        /// </summary>
        [DefaultValue(UnboundColumnType.Object)]
        public UnboundColumnType UnboundColumnType
        {
            get
            {
                return _unboundColumnType;
            }
            set
            {
                _unboundColumnType = value;
            }
        }

        /// <summary>
        /// Overrides the 'IsPrimaryKey' field to always return false, since an unbound field cannot be 
        /// a primary key.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool IsPrimaryKey
        {
            get
            {
                // Always false. The inherited setter still stores a value in the base field, but
                // this getter ignores it. The attributes hide the property from the designer and
                // keep it out of designer-generated code.
                return false;
            }
        }
    }
}
