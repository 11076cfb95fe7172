// Stand-in for the licence store: where the licence installed for a product says which of its items are
// licensed and in what quantity. No licence is installed here and none can be (there is no way to add
// one), so the store refuses every item and every quantity is 0.
using System;
using System.Collections.Generic;

namespace LicenseStore
{
    public static class InstalledLicenses
    {
        // Licensed quantity by "product/item"; empty: nothing is installed.
        private static readonly Dictionary<string, int> Items = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

        public static bool IsItemLicensed(string product, string item)
        {
            return Items.ContainsKey(product + "/" + item);
        }

        /// <summary>The quantity licensed for the item (0 when it is not licensed).</summary>
        public static int GetItemQuantity(string product, string item)
        {
            int quantity;
            return Items.TryGetValue(product + "/" + item, out quantity) ? quantity : 0;
        }
    }
}
