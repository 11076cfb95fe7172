// Stand-in for DevExpress (Utils.Serializing): layout serialization. A layout is an XML document
// <XtraSerializer version="1.0" application="..."> holding <property name="..."> elements; the serializers
// here store it in a file, a stream or the registry. Properties marked [XtraSerializableProperty] are
// written and read by reflection.
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;

namespace DevExpress.Utils.Serializing
{
    public enum XtraSerializationVisibility { Hidden, Visible, Content, Collection, SimpleCollection, NameCollection, Reference }

    [AttributeUsage(AttributeTargets.Property)]
    public class XtraSerializablePropertyAttribute : Attribute
    {
        public XtraSerializablePropertyAttribute()
            : this(XtraSerializationVisibility.Visible)
        {
        }

        public XtraSerializablePropertyAttribute(XtraSerializationVisibility visibility)
        {
            Visibility = visibility;
        }

        public XtraSerializationVisibility Visibility { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class XtraSerializablePropertyIdAttribute : Attribute
    {
        public XtraSerializablePropertyIdAttribute(int id)
        {
            Id = id;
        }

        public int Id { get; private set; }
    }

    /// <summary>Stores and loads a layout document.</summary>
    public abstract class XtraSerializer
    {
        public const string RootElement = "XtraSerializer";

        public static XmlDocument CreateLayout(string appName)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement(RootElement);
            root.SetAttribute("version", "1.0");
            root.SetAttribute("application", appName);
            doc.AppendChild(root);
            return doc;
        }

        public abstract void Save(XmlDocument layout, object path);

        public abstract XmlDocument Load(object path);

        /// <summary>Writes the [XtraSerializableProperty] properties of <paramref name="obj"/> as property elements of <paramref name="parent"/>.</summary>
        public static void WriteProperties(object obj, XmlElement parent)
        {
            foreach (PropertyInfo pi in obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // Only the attribute's presence is tested, never its Visibility, so a property
                // marked Hidden is still written; DevExpress leaves Hidden properties out of a
                // layout.
                if (!pi.CanRead || pi.GetIndexParameters().Length > 0 || !Attribute.IsDefined(pi, typeof(XtraSerializablePropertyAttribute), true))
                {
                    continue;
                }
                object value;
                try
                {
                    value = pi.GetValue(obj, null);
                }
                catch (Exception)
                {
                    continue;
                }
                WriteValue(parent, pi.Name, value);
            }
        }

        public static XmlElement WriteValue(XmlElement parent, string name, object value)
        {
            XmlElement e = parent.OwnerDocument.CreateElement("property");
            e.SetAttribute("name", name);
            parent.AppendChild(e);
            if (value == null)
            {
                e.SetAttribute("null", "true");
            }
            else if (value is MemoryStream)
            {
                e.SetAttribute("kind", "bytes");
                e.InnerText = Convert.ToBase64String(((MemoryStream)value).ToArray());
            }
            else if (value is IList && !(value is string))
            {
                e.SetAttribute("iscollection", "true");
                foreach (object item in (IList)value)
                {
                    WriteValue(e, "Item", item);
                }
            }
            else if (value is string || value.GetType().IsPrimitive || value is Enum || value is decimal || value is DateTime || value is Guid)
            {
                e.SetAttribute("type", value.GetType().AssemblyQualifiedName);
                e.InnerText = TypeDescriptor.GetConverter(value.GetType()).ConvertToInvariantString(value);
            }
            else if (value.GetType().IsSerializable)
            {
                e.SetAttribute("kind", "binary");
                using (MemoryStream ms = new MemoryStream())
                {
                    new BinaryFormatter().Serialize(ms, value);
                    e.InnerText = Convert.ToBase64String(ms.ToArray());
                }
            }
            else
            {
                e.SetAttribute("type", value.GetType().AssemblyQualifiedName);
                e.InnerText = value.ToString();
            }
            return e;
        }

        /// <summary>The property elements directly below <paramref name="parent"/>, by name.</summary>
        public static XmlElement FindProperty(XmlElement parent, string name)
        {
            foreach (XmlNode n in parent.ChildNodes)
            {
                XmlElement e = n as XmlElement;
                if (e != null && e.Name == "property" && e.GetAttribute("name") == name)
                {
                    return e;
                }
            }
            return null;
        }

        public static object ReadValue(XmlElement e, Type type)
        {
            if (e.GetAttribute("null") == "true")
            {
                return null;
            }
            string kind = e.GetAttribute("kind");
            if (kind == "bytes")
            {
                return new MemoryStream(Convert.FromBase64String(e.InnerText));
            }
            if (kind == "binary")
            {
                using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(e.InnerText)))
                {
                    return new BinaryFormatter().Deserialize(ms);
                }
            }
            if (e.GetAttribute("iscollection") == "true")
            {
                ArrayList list = new ArrayList();
                foreach (XmlNode n in e.ChildNodes)
                {
                    if (n is XmlElement)
                    {
                        list.Add(ReadValue((XmlElement)n, typeof(object)));
                    }
                }
                return list;
            }
            string typeName = e.GetAttribute("type");
            Type stored = typeName.Length > 0 ? Type.GetType(typeName, false) : null;
            Type target = type == null || type == typeof(object) ? (stored ?? typeof(string)) : type;
            target = Nullable.GetUnderlyingType(target) ?? target;
            return TypeDescriptor.GetConverter(target).ConvertFromInvariantString(e.InnerText);
        }

        /// <summary>Sets the [XtraSerializableProperty] properties of <paramref name="obj"/> that <paramref name="parent"/> holds.</summary>
        public static void ReadProperties(object obj, XmlElement parent)
        {
            foreach (PropertyInfo pi in obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // As in WriteProperties, Visibility is ignored, so a Hidden property found in the
                // layout is still set, while DevExpress does not deserialize Hidden properties.
                if (pi.GetIndexParameters().Length > 0 || !Attribute.IsDefined(pi, typeof(XtraSerializablePropertyAttribute), true))
                {
                    continue;
                }
                XmlElement e = FindProperty(parent, pi.Name);
                if (e == null)
                {
                    continue;
                }
                object value = ReadValue(e, pi.PropertyType);
                if (pi.CanWrite)
                {
                    pi.SetValue(obj, value, null);
                }
                else if (value is IList && pi.GetValue(obj, null) is IList)
                {
                    IList target = (IList)pi.GetValue(obj, null);
                    target.Clear();
                    foreach (object item in (IList)value)
                    {
                        target.Add(item);
                    }
                }
            }
        }
    }

    /// <summary>Keeps a layout as XML in a file (path is its name) or a stream.</summary>
    public class XmlXtraSerializer : XtraSerializer
    {
        public override void Save(XmlDocument layout, object path)
        {
            Stream stream = path as Stream;
            if (stream != null)
            {
                XmlWriterSettings settings = new XmlWriterSettings { Indent = true, CloseOutput = false };
                using (XmlWriter w = XmlWriter.Create(stream, settings))
                {
                    layout.Save(w);
                }
                stream.Flush();
            }
            else
            {
                layout.Save(path.ToString());
            }
        }

        public override XmlDocument Load(object path)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            Stream stream = path as Stream;
            if (stream != null)
            {
                stream.Seek(0L, SeekOrigin.Begin);
                XmlReaderSettings settings = new XmlReaderSettings { CloseInput = false, XmlResolver = null };
                using (XmlReader r = XmlReader.Create(stream, settings))
                {
                    doc.Load(r);
                }
            }
            else
            {
                doc.Load(path.ToString());
            }
            return doc;
        }
    }

    /// <summary>Keeps a layout as XML text in a registry key (path like "HKEY_CURRENT_USER\Software\...").</summary>
    public class RegistryXtraSerializer : XtraSerializer
    {
        private const string ValueName = "Layout";

        public override void Save(XmlDocument layout, object path)
        {
            Microsoft.Win32.Registry.SetValue(path.ToString(), ValueName, layout.OuterXml);
        }

        public override XmlDocument Load(object path)
        {
            string xml = Microsoft.Win32.Registry.GetValue(path.ToString(), ValueName, null) as string;
            if (xml == null)
            {
                throw new InvalidOperationException("No layout stored at " + path);
            }
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            return doc;
        }
    }
}
