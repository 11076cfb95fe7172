namespace BrariVan.Core.Localization
{
    /// <summary>
    /// The texts shown with a field of the user interface (label, tooltip, help, accessibility texts, mask)
    /// and the field's metadata (its data rules).
    /// </summary>
    public class LocalizedMetadata
    {
        public int MetadataId { get; set; }

        /// <summary>The field's rules (type, default value, length, validations).</summary>
        public BrariVan.Core.BOM.Metadata.Metadata Metadata { get; set; }

        public string Label { get; set; }

        public string Tooltip { get; set; }

        public string Help { get; set; }

        public string AccessibleName { get; set; }

        public string AccessibleDefaultActionDescription { get; set; }

        public string Mask { get; set; }
    }
}
