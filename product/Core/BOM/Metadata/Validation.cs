using System.Data;
using BrariVan.Core.Data;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.BOM.Metadata
{
    /// <summary>
    /// A rule a field's value must meet (row of fieldvalidation; kind names the rule). ErrorKey is the
    /// resource key of its error message.
    /// </summary>
    public abstract class Validation : BOMObject
    {
        private string _errorKey;

        public string ErrorKey
        {
            get { return _errorKey; }
            set { SetValue(ref _errorKey, value); }
        }

        /// <summary>The field (metadata id) the rule belongs to.</summary>
        public int MetadataId { get; internal set; }

        /// <summary>The name stored in the kind column.</summary>
        internal abstract string Kind { get; }

        /// <summary>A rule of the kind stored in the row.</summary>
        internal static Validation Load(DataRow row)
        {
            Validation validation;
            switch (DbValue.ToText(row, "kind"))
            {
                case "Range":
                    validation = new RangeValidation();
                    break;
                case "RequiredWhenListNotEmpty":
                    validation = new RequiredWhenListNotEmptyValidation();
                    break;
                case "Required":
                    validation = new RequiredValidation();
                    break;
                case "RegularExpression":
                    validation = new RegularExpressionValidation();
                    break;
                default:
                    return null;
            }
            validation.Id = DbValue.ToInt(row, "validationid");
            validation.MetadataId = DbValue.ToInt(row, "metadataid");
            validation._errorKey = DbValue.ToText(row, "errorkey");
            validation.LoadValues(row);
            validation.MarkLoaded();
            return validation;
        }

        /// <summary>Reads the columns of the rule's kind.</summary>
        protected abstract void LoadValues(DataRow row);

        /// <summary>Writes the columns of the rule's kind.</summary>
        protected abstract void WriteValues(DBSession session);

        protected override void Insert(DBSession session)
        {
            Id = session.ExecuteInsert(
                "INSERT INTO fieldvalidation (metadataid, kind, errorkey) VALUES (@p0, @p1, @p2)",
                MetadataId, Kind, _errorKey);
            WriteValues(session);
        }

        protected override void Update(DBSession session)
        {
            session.ExecuteNonQuery("UPDATE fieldvalidation SET errorkey = @p0 WHERE validationid = @p1", _errorKey, Id);
            WriteValues(session);
        }
    }

    /// <summary>The value must lie between MinValue and MaxValue (as text in the field's data type).</summary>
    public class RangeValidation : Validation
    {
        private string _minValue;
        private string _maxValue;
        private string _minValueDefault;
        private string _maxValueDefault;

        public string MinValue
        {
            get { return _minValue; }
            set { SetValue(ref _minValue, value); }
        }

        public string MaxValue
        {
            get { return _maxValue; }
            set { SetValue(ref _maxValue, value); }
        }

        public string MinValueDefault
        {
            get { return _minValueDefault; }
        }

        public string MaxValueDefault
        {
            get { return _maxValueDefault; }
        }

        internal override string Kind
        {
            get { return "Range"; }
        }

        protected override void LoadValues(DataRow row)
        {
            _minValue = DbValue.ToText(row, "minvalue");
            _maxValue = DbValue.ToText(row, "maxvalue");
            _minValueDefault = DbValue.ToText(row, "minvaluedefault");
            _maxValueDefault = DbValue.ToText(row, "maxvaluedefault");
        }

        protected override void WriteValues(DBSession session)
        {
            session.ExecuteNonQuery("UPDATE fieldvalidation SET minvalue = @p0, maxvalue = @p1 WHERE validationid = @p2", _minValue, _maxValue, Id);
        }
    }

    /// <summary>
    /// The field must have a value: always when IsServerRequired (the customer cannot change that),
    /// on the screens when IsScreenRequired.
    /// </summary>
    public class RequiredValidation : Validation
    {
        private bool? _isServerRequired;
        private bool? _isScreenRequired;
        private bool? _isScreenRequiredDefault;

        public bool? IsServerRequired
        {
            get { return _isServerRequired; }
        }

        public bool? IsScreenRequired
        {
            get { return _isScreenRequired; }
            set { SetValue(ref _isScreenRequired, value); }
        }

        public bool? IsScreenRequiredDefault
        {
            get { return _isScreenRequiredDefault; }
        }

        internal override string Kind
        {
            get { return "Required"; }
        }

        protected override void LoadValues(DataRow row)
        {
            _isServerRequired = DbValue.ToBool(row, "isserverrequired");
            _isScreenRequired = DbValue.ToNullableBool(row, "isscreenrequired");
            _isScreenRequiredDefault = DbValue.ToNullableBool(row, "isscreenrequireddefault");
        }

        protected override void WriteValues(DBSession session)
        {
            session.ExecuteNonQuery("UPDATE fieldvalidation SET isscreenrequired = @p0 WHERE validationid = @p1", _isScreenRequired, Id);
        }
    }

    /// <summary>Required on the screens only while the field's list of choices has items.</summary>
    public class RequiredWhenListNotEmptyValidation : RequiredValidation
    {
        internal override string Kind
        {
            get { return "RequiredWhenListNotEmpty"; }
        }
    }

    /// <summary>The value must match the regular expression stored under the resource key Key.</summary>
    public class RegularExpressionValidation : Validation
    {
        private string _key;

        public string Key
        {
            get { return _key; }
        }

        internal override string Kind
        {
            get { return "RegularExpression"; }
        }

        protected override void LoadValues(DataRow row)
        {
            _key = DbValue.ToText(row, "regexkey");
        }

        protected override void WriteValues(DBSession session)
        {
            session.ExecuteNonQuery("UPDATE fieldvalidation SET regexkey = @p0 WHERE validationid = @p1", _key, Id);
        }
    }
}
