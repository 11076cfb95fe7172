namespace BrariVan.Application.Framework.AOM
{
    /// <summary>
    /// Metadata ids (labels, help) of the controls of the entity and module search dialogs.
    /// </summary>
    public class EntitySearchMetadata
    {
        public int FormId { get; set; }
        public int DescriptionLabelId { get; set; }
        public int SearchTextBoxId { get; set; }
        public int SearchInComboBoxId { get; set; }
        public int SearchButtonId { get; set; }
        public int NewButtinId { get; set; }
        public int GridLabelId { get; set; }
        public int GridViewComboBoxId { get; set; }
        public int HelpButtonId { get; set; }
        public int AcceptButtonIdForEntitySearch { get; set; }
        public int AcceptButtonIdForModuleSearch { get; set; }
        public int CancelButtonId { get; set; }
    }
}
