using System;
using System.Collections;
using System.Collections.Generic;

namespace BrariVan.Core.Configuration
{
    /// <summary>
    /// A named section of a configuration document: parameters and subsections. Its place is its
    /// parent's path: the root section ("X", "/", null) has the full path "/X", its subsection "Y" "/X/Y".
    /// </summary>
    public class ConfigurationSection
    {
        private readonly string _name;
        private readonly string _path;
        private readonly ConfigurationSection _parent;
        private readonly List<ConfigurationSection> _subsections = new List<ConfigurationSection>();
        private readonly ConfigurationParametersDictionary _parameters = new ConfigurationParametersDictionary();

        public ConfigurationSection(string name, string path, ConfigurationSection parent)
        {
            _name = name;
            _path = path;
            _parent = parent;
        }

        public string Name
        {
            get { return _name; }
        }

        public string Path
        {
            get { return _path; }
        }

        public ConfigurationSection Parent
        {
            get { return _parent; }
        }

        public string FullPath
        {
            get { return _path.TrimEnd('/') + "/" + _name; }
        }

        public DateTime ModifiedDate { get; set; }

        /// <summary>The content of a root section, when read with a content type; null otherwise.</summary>
        public ConfigurationData ConfigurationData { get; set; }

        internal IList<ConfigurationSection> Subsections
        {
            get { return _subsections; }
        }

        /// <summary>The subsection of the name, or null.</summary>
        public ConfigurationSection GetSubsection(string name)
        {
            return _subsections.Find(s => s.Name == name);
        }

        /// <summary>The subsection of the name; when required and missing, KeyNotFoundException.</summary>
        public ConfigurationSection GetSubsection(string name, bool required)
        {
            ConfigurationSection section = GetSubsection(name);
            if (section == null && required)
            {
                throw new KeyNotFoundException(String.Format("Configuration section {0} has no subsection {1}.", FullPath, name));
            }
            return section;
        }

        /// <summary>Adds the subsection, replacing one of the same name.</summary>
        public void SetSubsection(ConfigurationSection section)
        {
            _subsections.RemoveAll(s => s.Name == section.Name);
            _subsections.Add(section);
        }

        public ConfigurationParametersDictionary GetParameters()
        {
            return _parameters;
        }

        /// <summary>Adds the parameter, replacing one of the same name.</summary>
        public void SetParameter(ConfigurationParameter parameter)
        {
            _parameters.Set(parameter);
        }

        /// <summary>The value of the string parameter of the name, or null.</summary>
        public string GetStringParameterValue(string name)
        {
            return GetStringParameterValue(name, false);
        }

        /// <summary>The value of the string parameter of the name; when required and missing, KeyNotFoundException.</summary>
        public string GetStringParameterValue(string name, bool required)
        {
            var parameter = _parameters[name] as StringConfigurationParameter;
            if (parameter == null)
            {
                if (required)
                {
                    throw new KeyNotFoundException(String.Format("Configuration section {0} has no parameter {1}.", FullPath, name));
                }
                return null;
            }
            return parameter.Value;
        }
    }

    /// <summary>The parameters of a section by name; a missing name gives null.</summary>
    public class ConfigurationParametersDictionary : IEnumerable<ConfigurationParameter>
    {
        private readonly Dictionary<string, ConfigurationParameter> _parameters = new Dictionary<string, ConfigurationParameter>();
        private readonly List<ConfigurationParameter> _order = new List<ConfigurationParameter>();

        public ConfigurationParameter this[string name]
        {
            get
            {
                ConfigurationParameter parameter;
                _parameters.TryGetValue(name, out parameter);
                return parameter;
            }
        }

        public int Count
        {
            get { return _order.Count; }
        }

        /// <summary>The parameters in the order they were set.</summary>
        public IList<ConfigurationParameter> Values
        {
            get { return _order.AsReadOnly(); }
        }

        internal void Set(ConfigurationParameter parameter)
        {
            ConfigurationParameter old;
            if (_parameters.TryGetValue(parameter.Name, out old))
            {
                _order.Remove(old);
            }
            _parameters[parameter.Name] = parameter;
            _order.Add(parameter);
        }

        public IEnumerator<ConfigurationParameter> GetEnumerator()
        {
            return _order.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>A named parameter of a section, with attributes.</summary>
    public class ConfigurationParameter
    {
        private readonly string _name;
        private readonly ConfigurationSection _section;
        private readonly Dictionary<string, ConfigurationAttribute> _attributes = new Dictionary<string, ConfigurationAttribute>();

        public ConfigurationParameter(string name, ConfigurationSection section)
        {
            _name = name;
            _section = section;
        }

        public string Name
        {
            get { return _name; }
        }

        public ConfigurationSection Section
        {
            get { return _section; }
        }

        /// <summary>The attribute of the name, or null.</summary>
        public ConfigurationAttribute GetAttribute(string name)
        {
            ConfigurationAttribute attribute;
            _attributes.TryGetValue(name, out attribute);
            return attribute;
        }

        internal void SetAttribute(string name, string value)
        {
            _attributes[name] = new ConfigurationAttribute(name, value);
        }

        internal IEnumerable<ConfigurationAttribute> Attributes
        {
            get { return _attributes.Values; }
        }
    }

    /// <summary>A parameter whose value is a string.</summary>
    public class StringConfigurationParameter : ConfigurationParameter
    {
        public StringConfigurationParameter(string name, string value, ConfigurationSection section)
            : base(name, section)
        {
            Value = value;
        }

        public string Value { get; set; }
    }

    public class ConfigurationAttribute
    {
        private readonly string _name;
        private readonly string _value;

        public ConfigurationAttribute(string name, string value)
        {
            _name = name;
            _value = value;
        }

        public string Name
        {
            get { return _name; }
        }

        public string Value
        {
            get { return _value; }
        }
    }

    /// <summary>The content (bytes) of a root section, e.g. a template or a dictionary.</summary>
    public class ConfigurationData
    {
        public byte[] Content { get; set; }
    }
}
