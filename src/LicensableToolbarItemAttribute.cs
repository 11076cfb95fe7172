/*
 * Declares an attribute that tags a field with one LicenseItemNameKey, given at construction and
 * readable or replaceable afterward.
 */
using System;
using BrariVan.Core.Licensing;

namespace BrariVan.Application.Framework.WinForms
{

    /// <summary>
    /// Only fields may carry it; AllowMultiple defaults to false, so each field takes at most one.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class LicensableToolbarItemAttribute : Attribute
    {
        private LicenseItemNameKey licenseItemNameKey;

        public LicenseItemNameKey LicenseItemNameKey
        {
            get { return licenseItemNameKey; }
            set { licenseItemNameKey = value; }
        }

        public LicensableToolbarItemAttribute(LicenseItemNameKey licenseItemNameKey)
        {
            this.LicenseItemNameKey = licenseItemNameKey;
        }
    }
}
