using System.Windows.Forms;
using BrariVan.Core.BOM;
using BrariVan.Utility.Common;
using System.ComponentModel;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// The Metadata is class that adds a few properties to a Windows
    /// Control or Component.  By adding these properties, it allows for the
    /// user to have added features outside of what is available with the
    /// base Windows object that they normally do not have.
    ///
    /// These properties include:
    /// ComponentName - the name used to refer to the component
    ///
    /// ThisComponent - the component that the metadata describes
    /// </summary>
    public class Metadata
    {
        #region Constants
        public const int NoId = -1;
        #endregion

        #region Fields
        private IComponent _component;
        private string _componentName;
        #endregion

        #region Constructors
        public Metadata()
        {
        }

        #endregion

        #region Properties
        [Description("Name of the component.  If the component is a component this is the same as Control.Name.")]
        ///<summary>
        /// The name by which the metadata object can be identified in a collection.
        /// In BrariVan entry forms this is often the control name of the form (which is set at design time).  However for some entry forms
        /// (and fields that are programatically set (versus being set at design time) this is a generated id.
        /// The database identifiers for metadata records (in XML files) match these generated ids (in these cases)
        /// so that it is easy to connect the metadata to entities (entity feature information) for reporting and validation.
        /// </summary>
        public string ComponentName
        {
            get
            {
                return _componentName;
            }
            set
            {
                _componentName = value;
            }
        }
        [Description("Don't change this property. The component is previously populated and should not be changed")]
        ///<summary>
        ///The ui component or windows control or other component used display, collect, and manage data
        /// for associated field. Can be a (text) field, label, multiple selection, combobox, or a menustip or toollbar button.
        /// </summary>
        public IComponent ThisComponent
        {
            get
            {
                return _component;
            }
            set
            {
                _component = value;
                if (_component is Control)
                {
                    Control control = (Control)ThisComponent;
                    _componentName = control.Name;
                }
                else if (_component is ToolStripItem)
                {
                    _componentName = ((ToolStripItem)_component).Name;
                }
                else if (_component != null && _component.Site != null)
                {
                    ISite tool = _component.Site;
                    _componentName = tool.Name;
                }
            }
        }

        /// <summary>
        /// Overrides the ToString base method to now return a 
        /// more useful information in the debugger
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string text = string.Empty;
            if (ThisComponent != null)
            {
                text = ThisComponent.ToString();
            }

            return string.IsNullOrEmpty(text) ? (this.ComponentName ?? string.Empty) : text;
        }
        #endregion
    }
}
