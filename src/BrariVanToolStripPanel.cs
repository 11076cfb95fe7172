#region File Description
/* @file
 * BrariVanToolStripPanel.cs
 * 
 */
#endregion File Description

using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using BrariVan.Core.Security;
using BrariVan.Core.Licensing;

namespace BrariVan.Application.Framework.WinForms
{
    public class BrariVanToolStripPanel : BrariVanPanel
    {
        /// <summary>
        /// The ToolStrip property is marked virtual in order to allow derived BrariVanToolStripPanel to
        /// intercept the call and return its derived BrariVanToolStrip&lt;multiformat&gt;.
        /// The base panel has no toolstrip.
        /// </summary>
        public virtual BrariVanToolStrip ToolStrip
        {
            get
            {
                return null;
            }
        }

        protected bool IsMetadataApplied;

        /// <summary>
        /// Determines whether this toolstrip is authorized on the parent form.
        /// </summary>
        protected internal virtual bool IsAuthorized()
        {
            return true;
        }

        /// <summary>
        /// Determines whether the user has the right to customize this toolstrip.
        /// </summary>
        protected internal virtual bool CanCustomize()
        {
            return true;
        }

        protected internal virtual void ApplyMetadata()
        {

        }

        protected internal virtual Dictionary<ToolStripItem, LicenseItemName> GetLicensableToolbarItems()
        {
            var licensableToolbarItems = new Dictionary<ToolStripItem, LicenseItemName>();

            // Iterate through all non-public fields.
            foreach (FieldInfo fieldInfo in this.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.GetField))
            {
                // If the toolstrip item.
                if (fieldInfo.FieldType.IsSubclassOf(typeof(ToolStripItem)))
                {
                    // Get all attributes.
                    var attributes = fieldInfo.GetCustomAttributes(typeof(LicensableToolbarItemAttribute), false);

                    // If the field is decorated with the LicensableToolbarItem attribute.
                    if (attributes.Length == 1)
                    {
                        // Get the license key and add it to a dictionary for making licensing decisions.
                        var control = (ToolStripItem)fieldInfo.GetValue(this);
                        var licenseItemName = LicenseItemName.GetLicenseItemName(((LicensableToolbarItemAttribute)attributes[0]).LicenseItemNameKey);
                        licensableToolbarItems.Add(control, licenseItemName);
                    }
                }
            }

            return licensableToolbarItems;
        }
    }      
}
