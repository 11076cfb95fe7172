/*
 * Stores each configuration document as one row, keyed by locator kind and name, with its section
 * tree as XML text and the root's content as bytes. Every read queries that row and rebuilds a
 * fresh ConfigurationSection tree with ReadSection, and Find then searches that tree depth-first
 * by FullPath. Every write serializes the whole tree from its root with WriteSection and then
 * tries an update, falling back to an insert. An instance opens its own database session when it
 * is created and keeps it until Dispose, so each caller of ConfigurationFactory must dispose what
 * it gets.
 */
using System;
using System.Data;
using System.Xml;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.Configuration
{
    /// <summary>
    /// Reads and writes configuration documents kept in the database (table configuration): per locator,
    /// the tree of sections as XML and the content bytes of the root section. Get one from
    /// ConfigurationFactory; it holds a database session until disposed.
    /// </summary>
    public sealed class Configuration : IDisposable
    {
        private const string SelectSql = "SELECT sections, content FROM configuration WHERE locatorkind = @p0 AND locatorname = @p1";
        private const string UpdateSql = "UPDATE configuration SET sections = @p2, content = @p3, modifieddate = @p4 WHERE locatorkind = @p0 AND locatorname = @p1";
        private const string InsertSql = "INSERT INTO configuration (locatorkind, locatorname, sections, content, modifieddate) VALUES (@p0, @p1, @p2, @p3, @p4)";
        private const string DeleteSql = "DELETE FROM configuration WHERE locatorkind = @p0 AND locatorname = @p1";

        /// <summary>
        /// The session is opened once per instance and is closed only by Dispose.
        /// </summary>
        private readonly DBSession _session = DBSession.OpenNew(null);

        internal Configuration()
        {
        }

        /// <summary>The root section of the document, without content; null when there is no document.</summary>
        public ConfigurationSection GetRootSection(ConfigurationLocator locator)
        {
            return Read(locator, false);
        }

        /// <summary>The root section of the document with its content; null when there is no document.</summary>
        public ConfigurationSection GetRootSection(ConfigurationLocator locator, ConfigurationContentType contentType)
        {
            // Reads with content, so the returned root carries ConfigurationData with the stored
            // bytes.
            return Read(locator, true);
        }

        /// <summary>The section at the full path in the document, or null.</summary>
        public ConfigurationSection GetSection(ConfigurationLocator locator, string path)
        {
            // Reads without content. The path must equal a section's FullPath exactly.
            return Find(Read(locator, false), path);
        }

        /// <summary>Writes the section's document: the whole tree the section belongs to (and the root's content).</summary>
        public void SetSection(ConfigurationLocator locator, ConfigurationSection section)
        {
            ConfigurationSection root = section;
            // The whole document is one row, so saving any subsection means rewriting the entire
            // tree from its root.
            while (root.Parent != null)
            {
                root = root.Parent;
            }
            Write(locator, root);
        }

        /// <summary>Removes the section at the full path; the root's path removes the whole document.</summary>
        public void DeleteSection(ConfigurationLocator locator, string path)
        {
            // Reads with content so that Write already has the root's bytes and needs no second
            // query. When no document exists, Read returns null, Find returns null, and the method
            // returns without doing anything.
            ConfigurationSection root = Read(locator, true);
            ConfigurationSection section = Find(root, path);
            if (section == null)
            {
                return;
            }
            if (section == root)
            {
                // Deleting the root removes the whole row, content included.
                _session.ExecuteNonQuery(DeleteSql, locator.Kind, locator.Name);
            }
            else
            {
                // A section found below the root always has a parent here, because ReadSection
                // links every subsection to the section above it.
                section.Parent.Subsections.Remove(section);
                Write(locator, root);
            }
        }

        public void Dispose()
        {
            _session.Close();
        }

        private ConfigurationSection Read(ConfigurationLocator locator, bool withContent)
        {
            // Only the first returned row is used.
            DataTable table = _session.ExecuteQuery(SelectSql, locator.Kind, locator.Name);
            if (table.Rows.Count == 0)
            {
                return null;
            }
            var document = new XmlDocument();
            document.LoadXml((string)table.Rows[0]["sections"]);
            // The root is built with path "/" and no parent, and each subsection receives its
            // parent's FullPath as its own path.
            ConfigurationSection root = ReadSection(document.DocumentElement, "/", null);
            if (withContent)
            {
                object content = table.Rows[0]["content"];
                // A NULL content column becomes an empty array. Writing such a root back therefore
                // stores empty bytes rather than NULL, because Write re-reads the stored content
                // only when it finds null.
                root.ConfigurationData = new ConfigurationData { Content = content == DBNull.Value ? new byte[0] : (byte[])content };
            }
            return root;
        }

        private void Write(ConfigurationLocator locator, ConfigurationSection root)
        {
            var document = new XmlDocument();
            document.AppendChild(WriteSection(document, root));
            // Content is null when the tree was read without content or when its ConfigurationData
            // was never set.
            byte[] content = root.ConfigurationData == null ? null : root.ConfigurationData.Content;
            if (content == null)
            {
                // Keep the stored content when the section was read without it.
                DataTable table = _session.ExecuteQuery(SelectSql, locator.Kind, locator.Name);
                // When the row is missing or its content is NULL, content stays null and NULL is
                // written.
                if (table.Rows.Count > 0 && table.Rows[0]["content"] != DBNull.Value)
                {
                    content = (byte[])table.Rows[0]["content"];
                }
            }
            // A root with no ModifiedDate set gets the current local time.
            DateTime modified = root.ModifiedDate == default(DateTime) ? DateTime.Now : root.ModifiedDate;
            // ExecuteNonQuery's count of affected rows decides the path: zero means no row exists
            // yet for this locator, so one is inserted.
            if (_session.ExecuteNonQuery(UpdateSql, locator.Kind, locator.Name, document.OuterXml, content, modified) == 0)
            {
                _session.ExecuteNonQuery(InsertSql, locator.Kind, locator.Name, document.OuterXml, content, modified);
            }
        }

        private static ConfigurationSection Find(ConfigurationSection section, string path)
        {
            // Pre-order search that returns the first match. A null root yields null.
            if (section == null || section.FullPath == path)
            {
                return section;
            }
            foreach (ConfigurationSection subsection in section.Subsections)
            {
                ConfigurationSection found = Find(subsection, path);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        // <section name=".."><parameter name=".." attribute="..">value</parameter><section ../></section>
        private static ConfigurationSection ReadSection(XmlElement element, string path, ConfigurationSection parent)
        {
            var section = new ConfigurationSection(element.GetAttribute("name"), path, parent);
            // Every child element not named "section" is read as a parameter, whatever its element
            // name.
            foreach (XmlElement child in element.ChildNodes)
            {
                if (child.Name == "section")
                {
                    section.Subsections.Add(ReadSection(child, section.FullPath, section));
                }
                else
                {
                    // The parameter's value is the element's text. For example, an element with no
                    // text gives an empty string rather than null.
                    var parameter = new StringConfigurationParameter(child.GetAttribute("name"), child.InnerText, section);
                    foreach (XmlAttribute attribute in child.Attributes)
                    {
                        // "name" is skipped because it is already the parameter's name, and
                        // WriteSection sets it again as an attribute.
                        if (attribute.Name != "name")
                        {
                            parameter.SetAttribute(attribute.Name, attribute.Value);
                        }
                    }
                    section.SetParameter(parameter);
                }
            }
            return section;
        }

        private static XmlElement WriteSection(XmlDocument document, ConfigurationSection section)
        {
            // Mirrors ReadSection, but writes all parameters before any subsection, so after a
            // round trip the parameters come first in the XML whatever their original order.
            XmlElement element = document.CreateElement("section");
            element.SetAttribute("name", section.Name);
            foreach (ConfigurationParameter parameter in section.GetParameters())
            {
                XmlElement child = document.CreateElement("parameter");
                child.SetAttribute("name", parameter.Name);
                foreach (ConfigurationAttribute attribute in parameter.Attributes)
                {
                    child.SetAttribute(attribute.Name, attribute.Value);
                }
                var stringParameter = parameter as StringConfigurationParameter;
                // A null value leaves the element empty, and ReadSection later reads it back as an
                // empty string.
                if (stringParameter != null && stringParameter.Value != null)
                {
                    child.InnerText = stringParameter.Value;
                }
                element.AppendChild(child);
            }
            foreach (ConfigurationSection subsection in section.Subsections)
            {
                element.AppendChild(WriteSection(document, subsection));
            }
            return element;
        }
    }

    public static class ConfigurationFactory
    {
        public static Configuration GetInstance()
        {
            // Each call opens a new database session, which the caller closes by disposing the
            // instance.
            return new Configuration();
        }
    }

    /// <summary>The configuration of the product's components, kept in the database by component file name.</summary>
    public static class RampComponentConfiguration
    {
        /// <summary>The root section of the component's configuration, or null.</summary>
        public static ConfigurationSection GetComponentConfiguration(string fileName)
        {
            // The returned tree is built in memory from the XML, so it stays usable after the
            // using block disposes the configuration and closes its session.
            using (Configuration configuration = ConfigurationFactory.GetInstance())
            {
                // The locator kind "Component" with the file name as its name selects the row, and
                // it is read without content.
                return configuration.GetRootSection(new ConfigurationLocator("Component", fileName));
            }
        }
    }
}
