/*
 * Describes a user-defined toolbar button and runs it. The setters of the displayed values raise
 * PropertyChanged so that bound editors refresh. Clone copies every field, keeps CommandId and
 * drops subscribers. Execute fills the parameter template through FillParameters, which asks
 * GetArgumentValue to read each {name} from the active editor's entity using the active explorer
 * module's bindings, and then starts CommandPath through the shell.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Text.RegularExpressions;

namespace BrariVan.Application.Framework.AOM
{
    /// <summary>
    /// A toolbar button the user made: it starts a program (or opens a web address) with parameters in which
    /// {name} stands for a value of the entity being edited (see ApplicationModule.EntityArgumentBindings) and
    /// {{ and }} for braces. Kept in the user's settings (XML), so every member is a plain read/write property.
    /// </summary>
    public class CustomToolStripCommand : INotifyPropertyChanged
    {
        private string _commandName;
        private string _commandTooltip;
        private string _commandPath;
        private string _parameters;
        private bool _isTextVisible;

        public CustomToolStripCommand()
        {
            // Each new command gets a fresh id; setting CommandId afterwards replaces it.
            CommandId = Guid.NewGuid();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Stays the same through edits (clones) of the command.</summary>
        public Guid CommandId { get; set; }

        /// <summary>Position of the button on its toolbar.</summary>
        public int CommandIndex { get; set; }

        public string ImagePath { get; set; }

        public string CommandName
        {
            get { return _commandName; }
            set { _commandName = value; OnPropertyChanged("CommandName"); }
        }

        public string CommandTooltip
        {
            get { return _commandTooltip; }
            set { _commandTooltip = value; OnPropertyChanged("CommandTooltip"); }
        }

        public string CommandPath
        {
            get { return _commandPath; }
            set { _commandPath = value; OnPropertyChanged("CommandPath"); }
        }

        public string Parameters
        {
            get { return _parameters; }
            set { _parameters = value; OnPropertyChanged("Parameters"); }
        }

        public bool IsTextVisible
        {
            get { return _isTextVisible; }
            set { _isTextVisible = value; OnPropertyChanged("IsTextVisible"); }
        }

        public bool IsWebURL()
        {
            return _commandPath != null
                && (_commandPath.StartsWith("http://", StringComparison.OrdinalIgnoreCase)
                    || _commandPath.StartsWith("https://", StringComparison.OrdinalIgnoreCase));
        }

        public CustomToolStripCommand Clone()
        {
            var clone = (CustomToolStripCommand)MemberwiseClone();
            // MemberwiseClone also copies the event's delegate field; clearing it keeps the
            // original's listeners from hearing the clone's edits.
            clone.PropertyChanged = null;
            return clone;
        }

        /// <summary>Starts the program (or opens the address) with the parameters filled in.</summary>
        public void Execute()
        {
            var startInfo = new ProcessStartInfo(_commandPath, FillParameters());
            // Using the shell lets CommandPath be a document or web address as well as a program,
            // which IsWebURL allows for.
            startInfo.UseShellExecute = true;
            Process.Start(startInfo);
        }

        private string FillParameters()
        {
            if (String.IsNullOrEmpty(_parameters))
            {
                return String.Empty;
            }
            // Example: if a binding with DisplayName "Id" reads a property whose value is 42, then
            // "-x {{{Id}}}" becomes "-x {42}", because {{ and }} become single braces and {Id}
            // becomes the value. A name with no binding becomes empty, and a lone unmatched brace
            // is left as it is.
            return Regex.Replace(_parameters, @"\{\{|\}\}|\{([^{}]*)\}", match =>
            {
                if (match.Value == "{{") return "{";
                if (match.Value == "}}") return "}";
                return GetArgumentValue(match.Groups[1].Value);
            });
        }

        private static string GetArgumentValue(string displayName)
        {
            // With no active explorer, editor or entity, every placeholder becomes empty instead
            // of failing.
            if (TDE.ActiveExplorer == null || TDE.ActiveEditor == null || TDE.ActiveEditor.Entity == null)
            {
                return String.Empty;
            }
            object entity = TDE.ActiveEditor.Entity;
            foreach (CustomCommandArgumentBinding binding in TDE.ActiveExplorer.Module.EntityArgumentBindings)
            {
                // Only the first binding with that display name is used.
                if (binding.DisplayName == displayName)
                {
                    PropertyInfo property = entity.GetType().GetProperty(binding.PropertyName);
                    // The property is looked up by name at run time on the entity's actual type. A
                    // missing property gives an empty string, and Convert.ToString also turns a
                    // null value into an empty string.
                    return property == null ? String.Empty : Convert.ToString(property.GetValue(entity, null));
                }
            }
            return String.Empty;
        }

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
