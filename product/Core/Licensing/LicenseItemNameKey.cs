namespace BrariVan.Core.Licensing
{
    /// <summary>
    /// The licensable items, as a constant an attribute can carry (see LicenseItemName).
    /// </summary>
    public enum LicenseItemNameKey
    {
        SpellChecking,
        UserDefinedViewCount,
        PublicGridViewCount
    }
}
