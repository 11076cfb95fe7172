/*
 * Gives each licensable key one shared instance; its Name, the enum member's name, is the string
 * the licence store is asked about, and GetLicenseItemName maps a key back to that instance.
 */
namespace BrariVan.Core.Licensing
{
    /// <summary>
    /// An item of the product that the licence grants (a feature) or counts (a quantity).
    /// </summary>
    public sealed class LicenseItemName
    {
        public static readonly LicenseItemName SpellChecking = new LicenseItemName(LicenseItemNameKey.SpellChecking);
        public static readonly LicenseItemName UserDefinedViewCount = new LicenseItemName(LicenseItemNameKey.UserDefinedViewCount);
        public static readonly LicenseItemName PublicGridViewCount = new LicenseItemName(LicenseItemNameKey.PublicGridViewCount);

        private readonly LicenseItemNameKey _key;

        private LicenseItemName(LicenseItemNameKey key)
        {
            _key = key;
        }

        public LicenseItemNameKey Key
        {
            get { return _key; }
        }

        /// <summary>The name the licence store knows the item by.</summary>
        public string Name
        {
            // Enum ToString gives the member name, e.g. "SpellChecking", so renaming a member
            // changes the name looked up in the store.
            get { return _key.ToString(); }
        }

        /// <summary>
        /// Any key other than the first two, including an int cast to a value outside the enum,
        /// returns PublicGridViewCount.
        /// </summary>
        public static LicenseItemName GetLicenseItemName(LicenseItemNameKey key)
        {
            switch (key)
            {
                case LicenseItemNameKey.SpellChecking:
                    return SpellChecking;
                case LicenseItemNameKey.UserDefinedViewCount:
                    return UserDefinedViewCount;
                default:
                    return PublicGridViewCount;
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
