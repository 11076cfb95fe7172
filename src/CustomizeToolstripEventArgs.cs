/*
 * Event data for customizing a BrariVanToolStrip. The base class hands the handler the strip being
 * customized. The derived class also lets the handler answer with the toolstrip items the
 * customizer should offer. Both constructors are internal, so these objects can only be created
 * inside this assembly, not by the code that subscribes to the events.
 */
namespace BrariVan.Application.Framework.WinForms
{   
    /// <summary>
    /// Generic event arguments for BrariVanToolstrip customization. These events pass a reference to the toolstrip itself,
    /// though the items associated with the toolstrip should be retrieved from the BrariVanToolStrip object (this is due to a limitation
    /// in WinForms - once a ToolStripItem is added to a ToolStrip, it cannot be removed).       
    /// </summary>
    public class CustomizeToolStripEventArgs : System.EventArgs
    {
        /// <summary>
        /// Set once in the constructor and exposed read-only through Strip, so a handler cannot
        /// point the event at another strip.
        /// </summary>
        private BrariVanToolStrip affectedStrip;

        /// <summary>
        /// Dummy constructor is internal so these eventargs are only built internally
        /// </summary>
        /// <param name="in_affectedStrip">The strip we want to customize.</param>
        internal CustomizeToolStripEventArgs(BrariVanToolStrip in_affectedStrip)
        {
            affectedStrip = in_affectedStrip;
        }

        /// <summary>
        /// Gets a reference to the toolstrip this event relates to.
        /// </summary>
        public BrariVanToolStrip Strip
        {
            get { return affectedStrip; }
        }        
    }

    /// <summary>
    /// These are event arguments for the method to create available buttons in the BrariVanToolStrip customizer. These
    /// event arguments differ in that the return value AvailableItems must be set to the items that are available for the developer to customize. If this property
    /// is null, the standard command bar items in the sample customizer will be returned instead (currently: Cut, Copy, Paste, Undo, Redo, Translate).
    /// </summary>
    public class CustomizeToolStripAvailableEventArgs : CustomizeToolStripEventArgs
    {
        /// <summary>
        /// Null until a handler assigns it. The setter stores the array reference itself, so later
        /// changes to that array's elements are visible through AvailableItems.
        /// </summary>
        private System.Windows.Forms.ToolStripItem[] availableItems;

        /// <summary>
        /// /dummy constructor is internal so these eventargs are only built internally
        /// </summary>
        /// <param name="in_affectedStrip">The strip we want to customize.</param>
        internal CustomizeToolStripAvailableEventArgs(BrariVanToolStrip in_affectedStrip): base(in_affectedStrip)
        {
        }

        /// <summary>
        /// AvailableItems is a ToolStripItem array which contains all buttons and controls which the developer wishes the user to be able to edit within the toolstrip
        /// by using the sample customizer. If this property is null, the sample customizer will show as with the default four command bar options.
        /// </summary>
        public System.Windows.Forms.ToolStripItem[] AvailableItems
        {
            get { return availableItems; }
            set { availableItems = value; }
        }
    }
}
