using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using BrariVan.Application.Framework.AOM;
using BrariVan.Core.BOM;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Localization;
using BrariVan.Utility.Common;

namespace BrariVan.Application.Framework.WinForms
{
    public static class UiUtils
    {
        public delegate object ConvertDelegate(DBSession dbSession, object o);

        public static string IdFieldName = "Id";

        [DllImport("user32.dll")]
        public static extern bool LockWindowUpdate(IntPtr hWndLock);

        [DllImport("uxtheme.dll")]
        public static extern bool IsThemeActive();

        /// <summary>
        /// Create a command observer.
        /// </summary>
        public static CommandObserver CreateCommandObserver(ApplicationCommand command,
            CommandObserverCollection commandObservers, params ICommandObserver[] controls)
        {
            if (command == null)
            {
                return null;
            }
            CommandObserver o = new CommandObserver(command);

            foreach (ICommandObserver c in controls)
            {
                o.Add(c);
            }
            commandObservers.Add(command.Name, o);
            return o;
        }

        /// <summary>
        /// Calculate the authentication key of the control.
        /// Starting from the current control all the way up towards its container Form, it appends the name of the children to
        /// the name of the parent.
        /// </summary>
        public static string CalculateControlKey(Control control)
        {
            if (control == null)
            {
                return string.Empty;
            }
            Control parent = control.Parent;
            string originalKey = control.Name;
            string key = originalKey;
            while (parent != null)
            {
                if (parent.Name.Trim().Length > 0)
                {
                    key = parent.Name + "." + key;
                }
                if (parent is Form)
                {
                    break;
                }
                parent = parent.Parent;
            }
            return key;
        }

        private static object GetPropertyValue(object value, String property)
        {
            if (value == null)
            {
                return null;
            }
            PropertyInfo propertyInfo = value.GetType().GetProperty(property);
            return propertyInfo.GetValue(value, null);
        }

        public static object BindingParseFormatHelper(DBSession dbSession, ConvertDelegate convertDelegate, object o, string idFieldName)
        {
            object id = GetPropertyValue(o, idFieldName);
            object result = null;
            if (id != null && id is int && (int)id > 0)
            {
                using (dbSession = dbSession.Connect())
                {
                    result = convertDelegate(dbSession, id);
                }
            }
            return result;
        }

        public static object BindingParseFormatHelper(DBSession dbSession, ConvertDelegate convertDelegate, object o)
        {
            return BindingParseFormatHelper(dbSession, convertDelegate, o, IdFieldName);
        }

        /// <summary>
        /// Bind the combo box with a looup list where the se of valid choices are displayed
        /// sorted by the displaymember.
        /// </summary>
        /// <param name="combo">combo box to be bound</param>
        /// <param name="collection">used to populate combobox</param>
        public static void BindLookupList(BrariVanLabeledComboBox combo, ISortableCollection collection)
        {
            BindLookupList(combo, combo.DisplayMember, collection);
        }

        /// <summary>
        /// Bind the combo box with a looup list where the set of valid choices are displayed
        /// sorted by the sortMember.
        /// </summary>
        /// <param name="combo">combo box to be bound</param>
        /// <param name="sortMember">The property to sort by; specified as a string.</param>
        /// <param name="collection">used to populate combobox</param>
        public static void BindLookupList(BrariVanLabeledComboBox combo, String sortMember, ISortableCollection collection)
        {
            BindLookupList(combo, sortMember, collection, ListSortDirection.Ascending);
        }

        /// <summary>
        /// Bind the combo box with a looup list where the set of valid choices are displayed
        /// sorted by the sortMember and in the sort direction.
        /// </summary>
        /// <param name="combo">combo box to be bound</param>
        /// <param name="sortMember">The property to sort by; specified as a string.</param>
        /// <param name="collection">used to populate combobox</param>
        /// <param name="sortDirection">The System.ComponentModel.ListSortDirection in which to sort.</param>
        public static void BindLookupList(BrariVanLabeledComboBox combo, String sortMember, ISortableCollection collection,
            ListSortDirection sortDirection)
        {
            if (collection.SupportsSorting)
                collection.ApplySort(sortMember, sortDirection);
            combo.DataSource = collection;
        }

        /// <summary>
        /// Invalidates the text box control if the text box is fulfilling the following conditions:
        /// 		1) the text box is multline
        /// 		2) the text box contains some sort of scrollbars
        /// 		3) the visual effect is 3D
        /// 		4) the OS is an advanced OS e.g. Windows XP, 2003...
        /// After some experiment this seems to be the only way to get rid of some ugly 3D appearance 
        /// of multiline text boxes on XP.
        /// Important, the Themes service has to be turned off to see the effect. Otherwise the
        /// text box automatically repaints itself.
        /// </summary>
        /// <param name="textBox"></param>
        public static void InvalidateTextBox(TextBox textBox)
        {
            if (textBox.Multiline && SystemUtility.IsVista() && textBox.ScrollBars !=
                ScrollBars.None && textBox.BorderStyle == BorderStyle.Fixed3D)
            {
                try
                {
                    if (!IsThemeActive())
                    {
                        textBox.Invalidate();
                    }
                }
                catch
                {
                    textBox.Invalidate();
                }
            }
        }

        /// <summary>
		/// Find the parent of the given type.
		/// </summary>
		/// <typeparam name="ParentType">Type of the parent.</typeparam>
		/// <param name="control">Child control.</param>
		/// <returns>The parent of the given type, null if none found.</returns>
		public static ParentType FindParent<ParentType>(Control control) where ParentType : Control
		{
			ParentType result = null;
			Control parent = control.Parent;
			while (parent != null)
			{
				if (parent is ParentType)
				{
					result = (ParentType)parent;
					break;
				}
				parent = parent.Parent;
			}
			return result;
		}

        /// <summary>
        /// Changes the value of the DataSource property of BrariVanLabeledComboBox.
        /// After changing the value of DataSource, read back the value under the binding context.
        /// Before changing the value of DataSource, first of all,
        /// see if the new data source is the same as the current one. 
        /// If they are same, do nothing. BrariVan doesn't support to refresh collection through assignment.
        /// There is no point to set the DataSource if the new data source is the same as the old one.
        /// The performance is too bad if BrariVan set the data source.
        /// </summary>        
        public static void ChangeComboBoxDataSource(
            BrariVanLabeledComboBox comboBox,
            object dataSource)
        {
            // Either ClonableCollection or IList is accepted by DataSource.
            if (comboBox.DataSource != dataSource)
            {
                string backupText = comboBox.Text;
                //30326 use BeginUpdate() and EndUpdate() to make sure comboBox does not lose binding when BindingComboBox underlying collection changes.
                ((BrariVanLinkableComboBox)comboBox.Control).BeginUpdate();
                try
                {
                    // Clone the collection so that the instance of UI controls have
                    // different data source.
                    comboBox.DataSource
                        = dataSource is IClonableCollection
                        ? (dataSource as IClonableCollection).Clone()
                        : dataSource;

                    //now update the binding
                    if (comboBox.IsBindingEnabled)
                    {
                        comboBox.DataBindings["SelectedItem"].ReadValue();
                    }
                    else
                    {
                        comboBox.SelectedIndex = -1;
                        comboBox.Text = backupText;
                    }
                }
                finally
                {
                    ((BrariVanLinkableComboBox)comboBox.Control).EndUpdate();
                }
            }
        }
    }
}
