namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// A component whose label gets a mnemonic no other component of the form uses (buttons, check boxes).
    /// </summary>
    public interface IUniqueMnemonicsCapable
    {
        string Label { get; set; }
    }
}
