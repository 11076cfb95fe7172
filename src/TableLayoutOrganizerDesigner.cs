/*
 * Supplies the design-time smart tag for a TableLayoutOrganizer component. The designer builds one
 * action list on first request and keeps it. That list reads and writes the component's properties
 * by name through TypeDescriptor, so edits go through the property-descriptor path instead of
 * direct member access. It offers a format command and a tab-index checkbox only when the
 * component reports a hosting container control, and the format command hands the work to the
 * component itself.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Security.Permissions;

namespace BrariVan.Application.Framework.WinForms
{

    /// <summary>
    /// Base for smart-tag action lists that reach the bound component's properties by name instead
    /// of through a typed reference.
    /// </summary>
    public abstract class DesignerActionListBase : System.ComponentModel.Design.DesignerActionList
    {
        #region Member Variables

        private IComponent _component;
        private DesignerActionUIService _designerActionUIService;

        #endregion
        #region Properties

        protected DesignerActionUIService DesignerActionUIService
        {
            get { return (_designerActionUIService); }
            set { _designerActionUIService = value; }
        }

        #endregion
        #region Methods

        protected DesignerActionListBase(IComponent component)
            : base(component)
        {
            _component = component;
            // Looked up once at construction; the as cast leaves the field null if the designer
            // host does not offer this service.
            _designerActionUIService = GetService(typeof(DesignerActionUIService)) as DesignerActionUIService;
        }

        protected PropertyDescriptor GetPropertyByName(string propName)
        {
            // The collection indexer returns null for an unknown name, which is turned into an
            // ArgumentException, so SetProperty and GetPropertyValueByName never work with a null
            // descriptor.
            PropertyDescriptor pFound = TypeDescriptor.GetProperties(_component)[propName];
            if (pFound == null)
                throw new ArgumentException("Matching property not found!", propName);             
            return pFound;
        }

        protected void SetProperty(string propertyName, object value)
        {
            PropertyDescriptor pFound = GetPropertyByName(propertyName);
            pFound.SetValue(_component, value);
        }

        protected object GetPropertyValueByName(string propName)
        {
            return GetPropertyByName(propName).GetValue(_component);
        }

        /// <summary>
        /// Asks the action UI service to redraw the smart-tag panel, so that changed items and
        /// values show up.
        /// </summary>
        protected virtual void RefreshSmartTag()
        {
            DesignerActionUIService.Refresh(_component);
        }

        #endregion

        public abstract override DesignerActionItemCollection GetSortedActionItems();
    }

    class TableLayoutOrganizerActionList : DesignerActionListBase
    {
        #region Member Variables

        private TableLayoutOrganizer _gridOrganizer;

        #endregion
        #region Properties

        /// <summary>
        /// Read by name each time it is asked for; throws ArgumentException if the component has no
        /// property of this name.
        /// </summary>
        public ContainerControl HostingContainerControl
        {
            get { return (ContainerControl)GetPropertyValueByName("HostingContainerControl"); }
        }

        /// <summary>
        /// The smart-tag checkbox binds to this property through the DesignerActionPropertyItem of
        /// the same name, and the setter writes the component property by name.
        /// </summary>
        public bool IsSettingTabIndexes
        {
            get { return ((bool)GetPropertyValueByName("IsSettingTabIndexes")); }
            set { SetProperty("IsSettingTabIndexes", value); }
        }

        #endregion
        #region Methods

        public TableLayoutOrganizerActionList(IComponent component)
            : base(component)
        {
            // Typed reference used by the format command and by the refresh override.
            _gridOrganizer = component as TableLayoutOrganizer;
        }

        public override DesignerActionItemCollection GetSortedActionItems()
        {
            DesignerActionItemCollection actionItems = new DesignerActionItemCollection();

            // If we have a hosting control - populate the DesignerActionItemCollection list with 
            // smart tag methods and properties.
            if (HostingContainerControl != null)
            {
                // The method item finds FormatTableLayoutUserControl by its name string, so
                // renaming that method breaks this entry; the final true also lists it as a
                // designer verb.
                actionItems.Add(new DesignerActionMethodItem(this,
                    "FormatTableLayoutUserControl", "Format the TableLayout User Control", "Appearance", true));

                // The first argument must match this list's IsSettingTabIndexes property name,
                // because the panel binds to it by that name.
                actionItems.Add(new DesignerActionPropertyItem("IsSettingTabIndexes", "Set Control TabIndexes",
                    "Appearance", "If checked, TabIndexes will be set in Row, Column order."));
            }
            return actionItems;
        }

        /// <summary>
        /// Private, yet reachable because the action service calls it through the method item; the
        /// host check repeats the condition under which the item is offered.
        /// </summary>
        private void FormatTableLayoutUserControl()
        {
            if (HostingContainerControl != null)
                _gridOrganizer.FormatTableLayoutUserControl();
        }

        /// <summary>
        /// Refreshes through the typed reference, which is the same object the base class stores.
        /// </summary>
        protected override void RefreshSmartTag()
        {
            DesignerActionUIService.Refresh(_gridOrganizer);
        }

        #endregion
    }

    /// <summary>
    /// The demand requires full trust from every caller up the stack before the designer is used.
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class TableLayoutOrganizerDesigner : ComponentDesigner
    {
        #region Member Variables

        private DesignerActionListCollection lists;
        
        #endregion
        #region Properties

        public override DesignerActionListCollection ActionLists
        {
            get
            {
                // Built once and cached, so later requests get the same collection and the same
                // action list instance.
                if (lists == null)
                {
                    lists = new DesignerActionListCollection();
                    lists.Add(new TableLayoutOrganizerActionList(this.Component));
                }
                return lists;
            }
        }

        #endregion
    }
}
