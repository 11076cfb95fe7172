using System.Collections.Generic;
using System.Data;
using BrariVan.Core.Data;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.BOM.Metadata
{
    /// <summary>The kind of value a field holds, which decides how it is validated and edited.</summary>
    public enum ValidationDataType
    {
        None,
        String,
        Integer,
        Double,
        Currency,
        Date
    }

    /// <summary>
    /// The rules of one field of the screens, by metadata id (row of fieldmetadata, its validations in
    /// fieldvalidation): its type, default value, length and validations. The "...Default" values
    /// are the ones shipped; the others are the customer's, which the metadata editor changes.
    /// MetadataDAO loads it; attached to a DBSession, SaveChanges writes it with its validations.
    /// </summary>
    public class Metadata : BOMObject
    {
        private string _labelKey;
        private ValidationDataType _validationDataType;
        private string _defaultValue;
        private string _defaultValueDefault;
        private int? _maxFieldLength;
        private int? _maxFieldCapacity;
        private readonly List<Validation> _validations = new List<Validation>();

        /// <summary>The rules of a field not stored yet: no type, default, length or validation.</summary>
        public Metadata(int id)
        {
            Id = id;
        }

        /// <summary>The key of the field's label in the resources.</summary>
        public string LabelKey
        {
            get { return _labelKey; }
        }

        public ValidationDataType ValidationDataType
        {
            get { return _validationDataType; }
        }

        public string DefaultValue
        {
            get { return _defaultValue; }
            set { SetValue(ref _defaultValue, value); }
        }

        public string DefaultValueDefault
        {
            get { return _defaultValueDefault; }
        }

        /// <summary>The most characters the field takes; at most MaxFieldCapacity.</summary>
        public int? MaxFieldLength
        {
            get { return _maxFieldLength; }
            set { SetValue(ref _maxFieldLength, value); }
        }

        /// <summary>The most characters the field's storage holds.</summary>
        public int? MaxFieldCapacity
        {
            get { return _maxFieldCapacity; }
        }

        public IList<Validation> Validations
        {
            get { return _validations; }
        }

        public override bool IsDirty
        {
            get
            {
                if (base.IsDirty)
                {
                    return true;
                }
                foreach (Validation validation in _validations)
                {
                    if (validation.IsDirty)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public override void BeginEdit()
        {
            base.BeginEdit();
            _validations.ForEach(v => v.BeginEdit());
        }

        public override void EndEdit()
        {
            base.EndEdit();
            _validations.ForEach(v => v.EndEdit());
        }

        public override void CancelEdit()
        {
            base.CancelEdit();
            _validations.ForEach(v => v.CancelEdit());
        }

        /// <summary>Writes the field's row and its changed validations.</summary>
        public override void Persist(DBSession session)
        {
            if (base.IsDirty)
            {
                base.Persist(session);
            }
            foreach (Validation validation in _validations)
            {
                if (validation.IsDirty)
                {
                    validation.MetadataId = Id;
                    validation.Persist(session);
                }
            }
        }

        internal void Load(DataRow row)
        {
            _labelKey = DbValue.ToText(row, "labelkey");
            string dataType = DbValue.ToText(row, "datatype");
            _validationDataType = dataType == null
                ? ValidationDataType.None
                : (ValidationDataType)System.Enum.Parse(typeof(ValidationDataType), dataType, true);
            _defaultValue = DbValue.ToText(row, "defaultvalue");
            _defaultValueDefault = DbValue.ToText(row, "defaultvaluedefault");
            _maxFieldLength = DbValue.ToNullableInt(row, "maxfieldlength");
            _maxFieldCapacity = DbValue.ToNullableInt(row, "maxfieldcapacity");
            MarkLoaded();
        }

        protected override void Insert(DBSession session)
        {
            session.ExecuteNonQuery(
                "INSERT INTO fieldmetadata (metadataid, labelkey, datatype, defaultvalue, defaultvaluedefault, maxfieldlength, maxfieldcapacity) " +
                "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)",
                Id, _labelKey, _validationDataType.ToString(), _defaultValue, _defaultValueDefault, _maxFieldLength, _maxFieldCapacity);
        }

        protected override void Update(DBSession session)
        {
            session.ExecuteNonQuery(
                "UPDATE fieldmetadata SET defaultvalue = @p0, maxfieldlength = @p1 WHERE metadataid = @p2",
                _defaultValue, _maxFieldLength, Id);
        }
    }
}
