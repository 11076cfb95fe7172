namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Holds the metadata ids used by a UserLookup dialog: the form title,
    /// description, text box caption, buttons and the duplicate value error.
    /// </summary>
    public class UserLookupMetadataHelper
    {
		public int FormTitleId;
		public int DescriptionId;
		public int TextBoxCaptionId;
		public int HelpButtonId;
		public int CancelButtonId;
		public int AcceptButtonId;
        public int DuplicateErrorId;

		public UserLookupMetadataHelper(int formTitleId, int descriptionId, int textBoxCaptionId, int helpButtonId, int cancelButtonId, int acceptButtonId, int duplicateErrorId)
        {
			this.FormTitleId = formTitleId;
			this.DescriptionId = descriptionId;
			this.TextBoxCaptionId = textBoxCaptionId;
			this.HelpButtonId = helpButtonId;
			this.CancelButtonId = cancelButtonId;
			this.AcceptButtonId = acceptButtonId;
            this.DuplicateErrorId = duplicateErrorId;
        }
    }
}
