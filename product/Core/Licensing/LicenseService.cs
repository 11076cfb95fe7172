namespace BrariVan.Core.Licensing
{
    /// <summary>
    /// Answers licensing questions for the running product (TDE.Licensing) from its installed licence.
    /// </summary>
    public sealed class LicenseService
    {
        private readonly License _license;

        public LicenseService(string product)
        {
            _license = new License(product);
        }

        public License GetLicense()
        {
            return _license;
        }

        public bool IsItemLicensed(LicenseItemName item)
        {
            return _license.IsItemLicensed(item);
        }

        public int GetItemQuantity(LicenseItemName item)
        {
            return _license.GetItemQuantity(item);
        }
    }
}
