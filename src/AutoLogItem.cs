/*
 * Models change-log entries as AutoLogItem objects, and describes how entries should be built
 * through AutoLogItemConfiguration. An item carries an entry type, an action, an old and a new
 * value, and a presentation mode. A header item, built from a time and a principal name, also owns
 * a child AutoLogItemCollection for nested items. Presentation modes are combined and tested as
 * bit flags. Create uses them to return nothing for Ignore, an AutoLogItemHyperLink when the
 * Hyperlink flag is set, or a plain item otherwise.
 */
using System;
using System.Windows.Forms;

using BrariVan.Core.BOM;
using BrariVan.Core.Localization;

namespace BrariVan.Application.Framework.WinForms
{
    public class AutoLogItem
    {
        /// <summary>
        /// Child items. Only the header constructor creates this collection, so items from the
        /// other constructors have a null Items until it is assigned.
        /// </summary>
        private AutoLogItemCollection _items;
        /// <summary>
        /// Protected so AutoLogItemHyperLink can set it from its own constructor.
        /// </summary>
        protected int _itemId;
        private AutoLogPresentationMode _itemPresentationMode;
        private string _entryItemType;
        private AutoLogAction _action;
        private string _oldValue;
        private string _newValue;
		private string _metaString;
        private AutoLogItemType _type;
        private AutoLogItemConfiguration _configuration;
        private AutoLogEntryIdentifier _identifier;

        #region Accessors

        public int ItemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }
        
        public AutoLogPresentationMode PresentationMode
        {
            get { return _itemPresentationMode; }
            set { _itemPresentationMode = value; }
        }

        public string EntryItemType
        {
            get { return _entryItemType; }
            set { _entryItemType = value; }
        }
        
        public AutoLogAction Action
        {
            get { return _action; }
            set { _action = value; }
        }

        public virtual string OldValue
        {
            get { return _oldValue; }
            set 
            {
                if (value == null)
                {
                    _oldValue = null;
                    return;
                }

                _oldValue = value;
            }
        }
        
        public virtual string NewValue
        {
            get { return _newValue; }
            set 
            {
                if (value == null)
                {
                    _newValue = null;
                    return;
                }

                _newValue = value;
            }
        }


        public AutoLogItemCollection Items
        {
            get { return _items; }
            set { _items = value; }
        }

		public string MetaString
		{
            get { return _metaString; }
            set { _metaString = value; }
		}

        public AutoLogItemType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public AutoLogItemConfiguration Configuration
        {
            get { return _configuration; }
            set { _configuration = value; }
        }

		public AutoLogEntryIdentifier Identifier
		{
			get { return _identifier; }
			set { _identifier = value; }
		}

        #endregion

        #region Constructors

        /// <summary>
        /// Defaults used by Create: empty strings rather than null for the values and entry type,
        /// Inline mode, Init action and Attribute type.
        /// </summary>
        public AutoLogItem()
        {
            OldValue = "";
            NewValue = "";
            EntryItemType = "";
            PresentationMode = AutoLogPresentationMode.Inline;
            Action = AutoLogAction.Init; 
            _type = AutoLogItemType.Attribute;
        }
        
        public AutoLogItem(string entryItemType)
        {
            OldValue = "";
            NewValue = "";
            EntryItemType = entryItemType;
            PresentationMode = AutoLogPresentationMode.Inline;
            Action = AutoLogAction.Init;
            _type = AutoLogItemType.Attribute;
        }

        /// <summary>
        /// Builds a header item. The old value holds the creation time as text and the new value
        /// holds the principal name. Only this constructor allocates Items, so nested entries can
        /// be added under the header.
        /// </summary>
        public AutoLogItem(DateTime createdTime, string principalName)
        {
            OldValue = FormatDate(createdTime);
            NewValue = principalName;
            EntryItemType = "";
            PresentationMode = AutoLogPresentationMode.Header;
            Action = AutoLogAction.Init;
            _items = new AutoLogItemCollection();
            _type = AutoLogItemType.Attribute;
        }
        
        /// <summary>
        /// Without an explicit mode the item is shown as a Node. The old and new values are stored
        /// as given, null included.
        /// </summary>
        public AutoLogItem(string entryItemType, AutoLogAction action, string oldValue, string newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
            EntryItemType = entryItemType;
            Action = action;
            PresentationMode = AutoLogPresentationMode.Node;
            _type = AutoLogItemType.Attribute;
            
        }
        
        public AutoLogItem(string entryItemType, AutoLogAction action, string oldValue, string newValue, AutoLogPresentationMode presentation)
        {
            OldValue = oldValue;
            NewValue = newValue;
            EntryItemType = entryItemType;
            Action = action;
            PresentationMode = presentation;
            _type = AutoLogItemType.Attribute;
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Returns null when every Ignore bit is set, so callers must check the result. When the
        /// Hyperlink bits are present the item is an AutoLogItemHyperLink. Its constructor's Inline
        /// | Hyperlink mode is then replaced by the exact mode passed in. For example,
        /// Create(Inline | Hyperlink) yields a hyperlink item with that combined mode, while
        /// Create(Inline) yields a plain item.
        /// </summary>
        public static AutoLogItem Create(AutoLogPresentationMode presentationMode)
        {
            if(HasPresentationMode(presentationMode, AutoLogPresentationMode.Ignore))
                return null;
            
            AutoLogItem item;
            
            if(HasPresentationMode(presentationMode, AutoLogPresentationMode.Hyperlink))
                    item = new AutoLogItemHyperLink();
            else
                item = new AutoLogItem();

                item.PresentationMode = presentationMode; 
                item.Type = AutoLogItemType.Attribute;

            return item; 
        }

        #endregion

        #region Methods

        /// <summary>
        /// True only when all bits of mode are also set in PresentationMode. For a combined mode
        /// such as Inline | Hyperlink both flags must be present, while extra flags in
        /// PresentationMode do not matter.
        /// </summary>
        public bool HasPresentationMode(AutoLogPresentationMode mode)
        {
            return (this.PresentationMode & mode) == mode;
        }

        /// <summary>
        /// Same bit test as the instance overload, applied to a raw mode so Create can check flags
        /// before any item exists.
        /// </summary>
        public static bool HasPresentationMode(AutoLogPresentationMode mode, AutoLogPresentationMode mask)
        {
            return (mode & mask) == mask;
        }

        #endregion

        #region Private Methods

        private static string FormatDate(DateTime createdTime)
        {
            // Uses the current culture's default DateTime format, so the header text differs
            // between cultures.
            return createdTime.ToString();
        }

        #endregion
    }

    #region AutoLog Classes


	public class AutoLogItemCollection : BindingCollection<AutoLogItem>
	{
		public AutoLogItemCollection() 
			: base()
        {
		}
	}

    /// <summary>
    /// Holds the settings an item is built from. Every constructor sets Id and Activity to -1
    /// unless they are passed in, and Action keeps its default value unless a constructor receives
    /// one.
    /// </summary>
    public class AutoLogItemConfiguration
    {
        private string _metaString;
        private AutoLogPresentationMode _presentationMode;
        private AutoLogItemType _type;
        private int _id;
        private int _activity;
        private AutoLogAction _action;

        public string MetaString
        {
            get { return _metaString; }
            set { _metaString = value; }
        }

        public AutoLogPresentationMode PresentationMode
        {
            get { return _presentationMode; }
            set 
            { 
                // The OneToMany check runs after the assignment, so any mode set on a OneToMany
                // configuration is replaced by Node.
                _presentationMode = value;

                if(_type == AutoLogItemType.OneToMany)
                    _presentationMode = AutoLogPresentationMode.Node;
            }
        }

        public AutoLogItemType Type
        {
            get { return _type; }
            set 
            { 
                _type = value;

                // Switching to OneToMany also resets the stored mode to Node. Switching away from
                // it leaves the mode as it was.
                if(value == AutoLogItemType.OneToMany)
                    _presentationMode = AutoLogPresentationMode.Node;
            }
        }

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public AutoLogAction Action
        {
            get { return _action; }
            set { _action = value; }
        }

        public int Activity
        {
            get { return _activity; }
            set { _activity = value; }
        }

        /// <summary>
        /// Constructors assign fields directly, so the setters' OneToMany-to-Node rule is not
        /// applied to values passed here.
        /// </summary>
        public AutoLogItemConfiguration(string metaString)
        {
            _metaString = metaString;
            _presentationMode = AutoLogPresentationMode.Inline;
            _type = AutoLogItemType.Attribute;
            _id = -1;
            _activity = -1;
        }

        /// <summary>
        /// A configuration given an action defaults to Inline | Hyperlink, the same mode
        /// AutoLogItemHyperLink sets for itself.
        /// </summary>
        public AutoLogItemConfiguration(string metaString, AutoLogAction action)
        {
            _metaString = metaString;
            _presentationMode = AutoLogPresentationMode.Inline | AutoLogPresentationMode.Hyperlink;
            _type = AutoLogItemType.Attribute;
            _id = -1;
            _action = action;
            _activity = -1;
        }

        public AutoLogItemConfiguration(string metaString, AutoLogPresentationMode presentationMode)
        {
            _metaString = metaString;
            _presentationMode = presentationMode;
            _type = AutoLogItemType.Attribute;
            _id = -1;
            _activity = -1;
        }

        public AutoLogItemConfiguration(string metaString, AutoLogPresentationMode presentationMode, AutoLogItemType type)
        {
            _metaString = metaString;
            _type = type;
            _presentationMode = presentationMode;
            _id = -1;
            _activity = -1;
        }

        public AutoLogItemConfiguration(string metaString, AutoLogPresentationMode presentationMode, AutoLogItemType type, int id)
        {
            _metaString = metaString;
            _type = type;
            _presentationMode = presentationMode;
            _id = id;
            _activity = -1;
        }

        public AutoLogItemConfiguration(string metaString, AutoLogPresentationMode presentationMode, AutoLogItemType type, int id, int activity)
        {
            _metaString = metaString;
            _type = type;
            _presentationMode = presentationMode;
            _id = id;
            _activity = activity;
        }
    }

    public class AutoLogItemConfigurationCollection : BindingCollection<AutoLogItemConfiguration>
    {
        public AutoLogItemConfigurationCollection()
            : base()
        {
        }
    }

    /// <summary>
    /// Item variant that carries a link delegate and an item id. RecipientList is another name for
    /// NewValue, so setting one changes the other.
    /// </summary>
    public class AutoLogItemHyperLink : AutoLogItem
    {
        private AutoLogLinkDelegate _linkDelegate;

        public AutoLogLinkDelegate LinkDelegate
        {
            get { return _linkDelegate; }
            set { _linkDelegate = value; }
        }

        public string RecipientList
        {
            get { return this.NewValue; }
            set { this.NewValue = value; }
        }

        public AutoLogItemHyperLink() 
        {
            PresentationMode = AutoLogPresentationMode.Inline | AutoLogPresentationMode.Hyperlink;
        }

        /// <summary>
        /// Passes null old and new values, which the setters store as null, plus the combined
        /// Inline | Hyperlink mode. _itemId is written through the protected field because ItemId
        /// is not set here.
        /// </summary>
        public AutoLogItemHyperLink(string entryItemType, AutoLogAction action, AutoLogLinkDelegate linkDelegate, int itemId)
			: base(entryItemType, action, null, null, AutoLogPresentationMode.Inline | AutoLogPresentationMode.Hyperlink)
		{
            _itemId = itemId;
            _linkDelegate = linkDelegate;
        }
    }

    #endregion
}
