using LicenseStore;

namespace BrariVan.Core.Licensing
{
    /// <summary>
    /// The licence installed for a product, as the licence store holds it.
    /// </summary>
    public sealed class License
    {
        private readonly string _product;

        public License(string product)
        {
            _product = product;
        }

        public bool IsItemLicensed(LicenseItemName item)
        {
            return InstalledLicenses.IsItemLicensed(_product, item.Name);
        }

        /// <summary>How many of the item the licence allows (0 when none).</summary>
        public int GetItemQuantity(LicenseItemName item)
        {
            return InstalledLicenses.GetItemQuantity(_product, item.Name);
        }
    }
}
