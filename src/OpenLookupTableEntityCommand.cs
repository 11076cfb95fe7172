/*
 * Base for commands that open lookup-table entities, holding the info object and the modified info
 * object in the inherited data and result fields, plus an optional entity id. It also shows a
 * localized message when a chosen value is not in a lookup table, using integer ids passed to a
 * shared localizer.
 */
using System;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Core.Localization;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Provides an common implementation of methods to create, edit and display entities in a
    /// BrariVanLabeledComboBox.
    /// 
    /// The type of InfoObject must 
    ///     1) be derived from LookupableInfoObject
    ///     2) override ToString() method
    /// </summary>
    public abstract class OpenLookupTableEntityCommand : ApplicationCommand
    {
        #region localized stuff
        public const int DepartmentLookupTableNameId = 2748;
        public const int DepartmentNumberLookupTableNameId = 2749;
        public const int VendorLookupTableNameId = 2760;
        public const int UserLookupTableNameId = 2759;
        public const int TechnicianLookupTableNameId = 2756;
        public const int ProductTypeLookupTableNameId = 2752;
        public const int MasterItemLookupTableNameId = 2746;
        public const int LocationLookupTableNameId = 2750;
        public const int AssetTypeLookupTableNameId = 2745;
        public const int NetworkLookupTableNameId = 2751;
        public const int WorkOrderTypeLookupTableNameId = 2762;
        public const int WorkOrderStatusLookupTableNameId = 3254;
        public const int PriorityLookupTableNameId = 2761;
        public const int CourseLookupTableNameId = 2747;
        public const int EmailMonitorAddressLookupTableNameId = 6053;
        public const int ChangeManagementPolicyLookupTableNameId = 7148;

        public const int SelectedItemNotInLookupTableCaptionId = 768;
        public const int SelectedItemNotInLookupTableMessageId = 769;

        /// <summary>
        /// Created on first use from the default localizer and then shared by every instance of
        /// every derived command.
        /// </summary>
        private static ILocalizer _localizer;
        private static ILocalizer Localizer
        {
            get
            {
                if (_localizer == null)
                {
                    _localizer = Localization.GetDefaultLocalizer();
                }
                return _localizer;
            }
        }
        #endregion localized stuff

        /// <summary>
        /// Stores into the inherited _data field, so this property and the command's data are the
        /// same value.
        /// </summary>
        public virtual object InfoObject
        {
            get { return _data; }
            set { _data = value; }
        }

        /// <summary>
        /// Likewise backed by the inherited _result field, so setting it sets the command result.
        /// </summary>
        public virtual object ModifiedInfoObject
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// Null means no entity id has been assigned.
        /// </summary>
        protected Nullable<int> _entityId = null;
        public Nullable<int> EntityId
        {
            get { return _entityId; }
            set { _entityId = value; }
        }

        protected OpenLookupTableEntityCommand(ApplicationModule module)
            : base(module)
        {
        }

        /// <summary>
        /// The caller passes one of the lookup table name ids above. The localized message is used
        /// as a format string with the item value as argument 0 and the table name as argument 1,
        /// then shown in an OK-only information dialog.
        /// </summary>
        public void DisplayItemNotInLookupTableMessage(string itemValue, int lookupTableNameId)
        {
            string caption = Localizer[SelectedItemNotInLookupTableCaptionId];
            string displayString = Localizer[SelectedItemNotInLookupTableMessageId];
            string lookupTableName = Localizer[lookupTableNameId];
            string message = string.Format(displayString, itemValue, lookupTableName);
            TDE.ShowDialog(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
