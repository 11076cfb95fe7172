using System.Collections.ObjectModel;
using System.ComponentModel;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// A field a DetailListControl shows: the data field and its caption.
    /// </summary>
    public class DetailField
    {
        private string _fieldName;
        private string _caption;

        public DetailField()
        {
        }

        public DetailField(string fieldName, string caption)
        {
            _fieldName = fieldName;
            _caption = caption;
        }

        [Description("Name of the data field.")]
        public string FieldName
        {
            get { return _fieldName; }
            set { _fieldName = value; }
        }

        [Description("Caption shown for the field.")]
        public string Caption
        {
            get { return _caption; }
            set { _caption = value; }
        }

        public override string ToString()
        {
            return _fieldName;
        }
    }

    /// <summary>The summary, information or description fields of a DetailListControl.</summary>
    public class DetailFieldCollection : Collection<DetailField>
    {
        /// <summary>The index of the field with the field name (case-insensitive), or -1.</summary>
        public int IndexOfField(string fieldName)
        {
            for (int i = 0; i < Count; i++)
            {
                if (string.Equals(this[i].FieldName, fieldName, System.StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }
    }

    /// <summary>One line of a DetailListControl row's description (its "Summary" column).</summary>
    public class SummaryObject
    {
        private readonly string _summary;

        public SummaryObject(string summary)
        {
            _summary = summary;
        }

        public string Summary
        {
            get { return _summary; }
        }
    }
}
