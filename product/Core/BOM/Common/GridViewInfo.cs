using System.Data;
using BrariVan.Core.Data;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.BOM.Common
{
    /// <summary>
    /// A saved view of a grid (row of the gridview table) without its layout: what a grid lists to
    /// offer its views. GridViewDAO loads it.
    /// </summary>
    public class GridViewInfo : BOMObject
    {
        /// <summary>The columns of a GridViewInfo, in the order Load and the writes use.</summary>
        internal const string InfoColumns =
            "gridviewid, gridkey, name, type, technicianid, metadataid, linkedviewid, tablename, displayorder, module, rendertype, active, version";

        private string _gridKey;
        private string _name;
        private string _type;
        private int? _technicianId;
        private int _metaDataId;
        private int _linkedViewId;
        private string _tableName;
        private int _displayOrder;
        private string _module;
        private string _renderType;
        private bool _active;
        private int _version;

        /// <summary>The grid the view belongs to.</summary>
        public string GridKey
        {
            get { return _gridKey; }
            set { SetValue(ref _gridKey, value); }
        }

        public string Name
        {
            get { return _name; }
            set { SetValue(ref _name, value); }
        }

        /// <summary>The name of the view's kind (System, Shared or Local).</summary>
        public string Type
        {
            get { return _type; }
            set { SetValue(ref _type, value); }
        }

        /// <summary>The user a Local view belongs to; null for the others.</summary>
        public int? TechnicianId
        {
            get { return _technicianId; }
            set { SetValue(ref _technicianId, value); }
        }

        public int MetaDataId
        {
            get { return _metaDataId; }
            set { SetValue(ref _metaDataId, value); }
        }

        /// <summary>The view this one is a user's copy of.</summary>
        public int LinkedViewId
        {
            get { return _linkedViewId; }
            set { SetValue(ref _linkedViewId, value); }
        }

        public string TableName
        {
            get { return _tableName; }
            set { SetValue(ref _tableName, value); }
        }

        public int DisplayOrder
        {
            get { return _displayOrder; }
            set { SetValue(ref _displayOrder, value); }
        }

        public string Module
        {
            get { return _module; }
            set { SetValue(ref _module, value); }
        }

        /// <summary>How the view is shown (the name of a display type); empty means a grid.</summary>
        public string RenderType
        {
            get { return _renderType; }
            set { SetValue(ref _renderType, value); }
        }

        public bool Active
        {
            get { return _active; }
            set { SetValue(ref _active, value); }
        }

        /// <summary>Raised on each change of a shared view's layout (names the cached layout file).</summary>
        public int Version
        {
            get { return _version; }
            set { SetValue(ref _version, value); }
        }

        internal virtual void Load(DataRow row)
        {
            Id = DbValue.ToInt(row, "gridviewid");
            _gridKey = DbValue.ToText(row, "gridkey");
            _name = DbValue.ToText(row, "name");
            _type = DbValue.ToText(row, "type");
            _technicianId = DbValue.ToNullableInt(row, "technicianid");
            _metaDataId = DbValue.ToInt(row, "metadataid");
            _linkedViewId = DbValue.ToInt(row, "linkedviewid");
            _tableName = DbValue.ToText(row, "tablename");
            _displayOrder = DbValue.ToInt(row, "displayorder");
            _module = DbValue.ToText(row, "module");
            _renderType = DbValue.ToText(row, "rendertype");
            _active = DbValue.ToBool(row, "active");
            _version = DbValue.ToInt(row, "version");
            MarkLoaded();
        }

        protected override void Insert(DBSession session)
        {
            Id = session.ExecuteInsert(
                "INSERT INTO gridview (gridkey, name, type, technicianid, metadataid, linkedviewid, tablename, displayorder, module, rendertype, active, version) " +
                "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11)",
                _gridKey, _name, _type, _technicianId, _metaDataId, _linkedViewId, _tableName, _displayOrder, _module, _renderType, _active, _version);
        }

        protected override void Update(DBSession session)
        {
            session.ExecuteNonQuery(
                "UPDATE gridview SET gridkey = @p0, name = @p1, type = @p2, technicianid = @p3, metadataid = @p4, linkedviewid = @p5, " +
                "tablename = @p6, displayorder = @p7, module = @p8, rendertype = @p9, active = @p10, version = @p11 WHERE gridviewid = @p12",
                _gridKey, _name, _type, _technicianId, _metaDataId, _linkedViewId, _tableName, _displayOrder, _module, _renderType, _active, _version, Id);
        }
    }

    public class GridViewInfoCollection : BindingCollection<GridViewInfo>
    {
    }
}
