namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Implements that a control can implement a reusable mnemonic
    /// </summary>
    /// <remarks>Mnemonics are used to quickly select a button or tab page on a container control. 
    /// They are also known as 'accelerators'.  <br />
    /// This interface combines the metadata controls (well actually it doesn't know about the metadata controls, it is implemented by all
    /// UI framework controls) with a control that can have a mnemonic assigned to it.  Basically, it counts the number of items on a 
    /// container control and prioritizes them and adds a letter to that item in order of priority.  It is designed to be used to assign
    /// labels on every control that has a label<br />
    /// Buttons, tab pages and toolstrip items can have mnememonics assigned to them.
    /// </remarks>
    public interface IReusableMnemonicsCapable : IMetadataLinkable
    {
        /// <summary>
        /// Returns whether a particular control can have a dynamic accelerator assigned to it
        /// </summary>
        /// <remarks>
        /// This is used so that you can assign an accelerator to a toolstrip item and a label (or button) on a parent container control
        /// and have them not conflict.<br />
        /// 
        /// For example the toolstrip save accelerator could be Ctrl+S but the save button can have the 'S'
        /// as the mnemonic assigned</remarks>
        bool AllowDynamicAccelerator { get; }
    }
}
