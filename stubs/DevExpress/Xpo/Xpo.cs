// Stand-in for DevExpress (Xpo): persistent objects read from the database. A class's public read/write
// properties are its columns (same names); its name is its table. A session loads them with a SELECT.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Text;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.DB;

namespace DevExpress.Xpo
{
    public interface IDataLayer
    {
        IDataStore ConnectionProvider { get; }
    }

    public class SimpleDataLayer : IDataLayer
    {
        public SimpleDataLayer(IDataStore provider)
        {
            ConnectionProvider = provider;
        }

        public IDataStore ConnectionProvider { get; private set; }
    }

    public static class XpoDefault
    {
        private static Session _session;

        public static IDataLayer DataLayer { get; set; }

        /// <summary>The default session (over DataLayer).</summary>
        public static Session Session
        {
            get
            {
                if (_session == null || _session.DataLayer != DataLayer)
                {
                    _session = new Session(DataLayer);
                }
                return _session;
            }
            set { _session = value; }
        }
    }

    /// <summary>Loads persistent objects through its data layer and keeps them until DropCache.</summary>
    public class Session : Component
    {
        private readonly Dictionary<Type, List<XPBaseObject>> _cache = new Dictionary<Type, List<XPBaseObject>>();

        public Session() : this(XpoDefault.DataLayer)
        {
        }

        public Session(IDataLayer layer)
        {
            DataLayer = layer;
        }

        /// <summary>
        /// Stored here but read nowhere, since these sessions load no references; in XPO this
        /// setting decides whether a reference to a missing row throws.
        /// </summary>
        public static bool GlobalSuppressExceptionOnReferredObjectAbsentInDataStore { get; set; }

        public IDataLayer DataLayer { get; private set; }

        public void DropCache()
        {
            _cache.Clear();
        }

        /// <summary>The persistent properties of a class: public, read/write, of a simple type.</summary>
        public static PropertyInfo[] GetPersistentProperties(Type type)
        {
            List<PropertyInfo> result = new List<PropertyInfo>();
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // Only properties of the simple types below count as columns here, unlike XPO,
                // which also persists properties typed as another persistent class as references
                // to that class's rows.
                if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0 && property.DeclaringType != typeof(XPBaseObject) && property.DeclaringType != typeof(XPLiteObject) && IsSimple(property.PropertyType))
                {
                    result.Add(property);
                }
            }
            return result.ToArray();
        }

        private static bool IsSimple(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime) || type == typeof(Guid) || type == typeof(byte[]);
        }

        /// <summary>All objects of the class (loaded once: SELECT of its properties FROM the table named as the class).</summary>
        public IList<XPBaseObject> GetObjects(Type type)
        {
            List<XPBaseObject> objects;
            if (_cache.TryGetValue(type, out objects))
            {
                return objects;
            }
            ConnectionProviderSql provider = DataLayer == null ? null : DataLayer.ConnectionProvider as ConnectionProviderSql;
            if (provider == null)
            {
                throw new InvalidOperationException("The session has no SQL data store.");
            }
            PropertyInfo[] properties = GetPersistentProperties(type);
            StringBuilder sql = new StringBuilder("SELECT ");
            for (int i = 0; i < properties.Length; i++)
            {
                sql.Append(i == 0 ? string.Empty : ", ").Append(provider.FormatColumn(properties[i].Name));
            }
            // The table is always named after the class here, unlike XPO, where a Persistent
            // attribute on the class can give the table another name.
            sql.Append(" FROM ").Append(provider.FormatTable(type.Name));
            objects = new List<XPBaseObject>();
            provider.ExecuteQuery(sql.ToString(), delegate(IDataRecord record)
            {
                XPBaseObject obj = (XPBaseObject)Activator.CreateInstance(type, this);
                for (int i = 0; i < properties.Length; i++)
                {
                    properties[i].SetValue(obj, ConvertValue(record.IsDBNull(i) ? null : record.GetValue(i), properties[i].PropertyType), null);
                }
                objects.Add(obj);
            });
            _cache[type] = objects;
            return objects;
        }

        private static object ConvertValue(object value, Type type)
        {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null)
            {
                return target.IsValueType && target == type ? Activator.CreateInstance(type) : null;
            }
            if (target.IsInstanceOfType(value))
            {
                return value;
            }
            if (target.IsEnum)
            {
                return Enum.ToObject(target, Convert.ChangeType(value, Enum.GetUnderlyingType(target), CultureInfo.InvariantCulture));
            }
            if (target == typeof(Guid))
            {
                return new Guid(value.ToString());
            }
            return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>Base of persistent classes: an object of a session.</summary>
    public abstract class XPBaseObject
    {
        protected XPBaseObject(Session session)
        {
            Session = session;
        }

        [Browsable(false)]
        public Session Session { get; private set; }

        /// <summary>The value of a member by name (null when there is none).</summary>
        public object GetMemberValue(string propertyName)
        {
            PropertyInfo property = GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
            return property == null ? null : property.GetValue(this, null);
        }
    }

    public abstract class XPLiteObject : XPBaseObject
    {
        protected XPLiteObject(Session session) : base(session)
        {
        }
    }

    /// <summary>The objects of one class, read through a session, less those FixedFilterCriteria rejects.</summary>
    [DesignerCategory("Code")]
    public class XPServerCollectionSource : Component, IListSource
    {
        private CriteriaOperator _fixedFilterCriteria;
        private IList _list;

        public XPServerCollectionSource(Session session, Type objectType)
        {
            Session = session;
            ObjectType = objectType;
        }

        public Session Session { get; private set; }

        public Type ObjectType { get; private set; }

        public CriteriaOperator FixedFilterCriteria
        {
            get { return _fixedFilterCriteria; }
            set
            {
                _fixedFilterCriteria = value;
                _list = null;
            }
        }

        /// <summary>Reads the objects again (after Session.DropCache, from the database).</summary>
        public void Reload()
        {
            _list = null;
        }

        bool IListSource.ContainsListCollection
        {
            get { return false; }
        }

        IList IListSource.GetList()
        {
            if (_list == null)
            {
                IList list = (IList)Activator.CreateInstance(typeof(BindingList<>).MakeGenericType(ObjectType));
                foreach (XPBaseObject obj in Session.GetObjects(ObjectType))
                {
                    XPBaseObject current = obj;
                    // Every row of the class is loaded, and FixedFilterCriteria is tested on each
                    // object in memory here, unlike DevExpress server mode, which sends the
                    // criteria to the database and fetches rows in pages as the bound control
                    // needs them.
                    if (ReferenceEquals(_fixedFilterCriteria, null) || _fixedFilterCriteria.Fit(delegate(string name) { return current.GetMemberValue(name); }))
                    {
                        list.Add(obj);
                    }
                }
                _list = list;
            }
            return _list;
        }
    }
}
