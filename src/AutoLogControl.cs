/*
 * Shows a change log as a one-column tree. Entries set through DataSource are grouped by creation
 * time into header nodes, and each entry becomes one or more child lines worded by localized
 * format strings. Rendering goes through Reload, which rebuilds only when data or configuration is
 * marked dirty and layout is not suspended. A rebuild refreshes the configuration lookups, turns
 * entries into AutoLogItem groups, then appends tree nodes in unbound mode. Configuration entries,
 * keyed by upper-case "TABLE.COLUMN" plus an optional activity number, pick each item's
 * presentation mode, action and format, and hyperlink items get a clickable child node that raises
 * HyperLinkClicked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using BrariVan.Application.Framework.WinForms.Common;
using BrariVan.Core.BOM;
using BrariVan.Core.Localization;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Data;
using DevExpress.XtraTreeList.Nodes;

namespace BrariVan.Application.Framework.WinForms
{
    public class AutoLogControl : BrariVanPanel
    {
        /// <summary>
        /// Joins an integer and its display text, so 7 and "Open" become "7 - Open"; used for
        /// AppendId integer values that carry a convenience string.
        /// </summary>
        private const string AppendIdFormat = "{0} - {1}";

        #region Metadata
        /// <summary>
        /// Localizer metadata ids for labels and format patterns. Attribute, collection and node
        /// patterns are filled by String.Format with entry type, old value and new value as {0},
        /// {1} and {2}.
        /// </summary>
        private const int BooleanTrueId = 591;
        private const int BooleanFalseId = 592;
        /// <summary>
        /// Returned when no format fits an action or a meta string is empty; it is still handed to
        /// the localizer as an id.
        /// </summary>
        private const int FormatNotAvailable = -1;
        private const int ClickHereLabelId = 1425;
        private const int HeaderFormatId = 1426;

        //Node
        private const int FormatNewValueNodeId = 1427;
        /// <summary>
        /// The old and new value formats fill {0} with one value for the extra lines under a Node
        /// item; the add, delete and change formats build that item's first line.
        /// </summary>
        private const int FormatOldValueNodeId = 1428;
        private const int FormatAddNodeId = 1429;
        private const int FormatDeleteNodeId = 1430;
        private const int FormatChangeNodeId = 1431;
        //Inline
        private const int FormatCreateAttributeId = 1433;
        private const int FormatDeleteAttributeId = 1434;
        private const int FormatSetAttributeId = 1435;
        private const int FormatChangeAttributeId = 1436;
        private const int FormatChangeToEmptyAttributeId = 1437;
        private const int FormatAddCollectionId = 1438;
        private const int FormatDeleteCollectionId = 1439;
        private const int FormatUpdateCollectionId = 1440;
        private const int FormatSendAttributeId = 1441;
        #endregion

        /// <summary>
        /// Bold header font, built once from the first header cell font and reused until the handle
        /// is destroyed.
        /// </summary>
        private Font _nodeFont;
        private AutoLogEntryCollection _entries;
        private AutoLogItemCollection _items;
        private AutoLogItemConfigurationCollection _configuration;
        /// <summary>
        /// Built from _configuration by ProcessConfiguration, keyed by upper-case meta string with
        /// the activity number appended when one is set.
        /// </summary>
        private Dictionary<string, AutoLogItemConfiguration> _configurationDic;
        private StringCollection _hiddenFields;
        /// <summary>
        /// Hidden meta strings as keys with null values; StringDictionary keys ignore case, so
        /// "order.status" also hides "ORDER.STATUS".
        /// </summary>
        private StringDictionary _hiddenFieldsDic;

        /// <summary>
        /// Set whenever data or configuration changes; Reload clears it only after a rebuild, so
        /// repeated calls do no extra work.
        /// </summary>
        private bool _needReload;

        private ILocalizer _localizer;

        private IContainer components;
        private BrariVanTreeList treeList;
        private TreeListColumn treeListColumnLog;
        private RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit;
        private RepositoryItemMemoEdit repositoryItemMemoEdit;

        #region Properties

        [AttributeProvider(typeof(IListSource))]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("Data")]
        [Browsable(true)]
        [DefaultValue("")]
        public object DataSource
        {
            get { return _entries; }
            set
            {
                // Any other value, including null, clears the entries, so the next rebuild shows
                // an empty tree.
                if (value is AutoLogEntryCollection)
                {
                    _entries = value as AutoLogEntryCollection;
                    _needReload = true;
                }
                else
                {
                    _entries = null;
                    _needReload = true;
                }

                // In the designer the tree is left untouched; at run time the rebuild may still
                // wait if layout is suspended.
                if (!DesignMode)
                    Reload();
            }
        }

        private ILocalizer Localizer
        {
            get
            {
                // Resolved on first use and cached for the lifetime of the control.
                if (_localizer == null)
                    _localizer = Localization.GetDefaultLocalizer();
                return _localizer;
            }
        }

        protected AutoLogItemConfigurationCollection Configuration
        {
            get { return _configuration; }
            set { _configuration = value; }
        }

        /// <summary>
        /// Edits to this collection are read on the next rebuild; they do not trigger one.
        /// </summary>
        public StringCollection HiddenFields
        {
            get { return _hiddenFields; }
            set { _hiddenFields = value; }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised only when a handler is attached and a hyperlink node is clicked.
        /// </summary>
        [Category("AutoLog")]
        public event EventHandler<AutoLogHyperLinkEventArgs> HyperLinkClicked;

        #endregion

        #region Constructors

        /// <summary>
        /// The collections are created before InitializeComponent so configuration and hidden-field
        /// lookups can be built on the first reload.
        /// </summary>
        public AutoLogControl()
            : base()
        {
            _configuration = new AutoLogItemConfigurationCollection();
            _hiddenFields = new StringCollection();

            InitializeComponent();
            this.HandleDestroyed += new EventHandler(AutoLogControl_HandleDestroyed);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// False between SuspendLayout and ResumeLayout. While false, Reload returns without
        /// clearing _needReload, so the pending rebuild runs on resume.
        /// </summary>
        private bool _allowReload = true;
        /// <summary>
        /// These methods hide the base ones instead of overriding them, so the reload gate applies
        /// only to calls made through an AutoLogControl reference.
        /// </summary>
        public void SuspendLayout()
        {
            base.SuspendLayout();
            _allowReload = false;
        }

        public void ResumeLayout()
        {
            base.ResumeLayout();
            _allowReload = true;
            if (_needReload)
                Reload();
        }

        public void ResumeLayout(bool performLayout)
        {
            base.ResumeLayout(performLayout);
            _allowReload = true;
            if (_needReload)
                Reload();
        }

        /// <summary>
        /// Runs only when allowed and dirty. ProcessItems runs before the flag is cleared, so the
        /// flag stays set if the rebuild throws.
        /// </summary>
        public void Reload()
        {
            if (!_allowReload)
                return;
            if (!_needReload)
                return;

            ProcessItems();
            _needReload = false;
        }

        /// <summary>
        /// Every overload ends here. The item is appended, marked dirty and applied at once unless
        /// layout is suspended, so adding several items outside a SuspendLayout/ResumeLayout pair
        /// rebuilds the tree each time.
        /// </summary>
        public void AddConfigurationItem(AutoLogItemConfiguration item)
        {
            Configuration.Add(item);
            _needReload = true;
            Reload();
        }

        public void AddConfigurationItem(string metaString, AutoLogPresentationMode presentationMode)
        {
            AddConfigurationItem(new AutoLogItemConfiguration(metaString, presentationMode));
        }

        public void AddConfigurationItem(string metaString, AutoLogPresentationMode presentationMode, AutoLogItemType type)
        {
            AddConfigurationItem(new AutoLogItemConfiguration(metaString, presentationMode, type));
        }

        public void AddConfigurationItem(string metaString, AutoLogPresentationMode presentationMode, AutoLogItemType type, int order)
        {
            AddConfigurationItem(new AutoLogItemConfiguration(metaString, presentationMode, type, order));
        }

        /// <summary>
        /// Builds an Attribute-type configuration tied to an activity, with formatMetadataId passed
        /// to the configuration constructor.
        /// </summary>
        public void AddConfigurationItem(string metaString, AutoLogPresentationMode presentationMode, int activityId, int formatMetadataId)
        {
            AddConfigurationItem(new AutoLogItemConfiguration(metaString, presentationMode, AutoLogItemType.Attribute, formatMetadataId, activityId));
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Releases the cached header font; GetNodeFont builds a new one if the control paints
        /// again.
        /// </summary>
        private void AutoLogControl_HandleDestroyed(object sender, EventArgs e)
        {
            if (_nodeFont != null)
                _nodeFont.Dispose();
            _nodeFont = null;
        }

        /// <summary>
        /// Rebinding detaches any data source from the tree list and runs a pending reload. If
        /// nothing is dirty, the existing nodes stay.
        /// </summary>
        protected override void BindPanelToData()
        {
            InitializeTreeList();
        }

        #endregion

        #region Private Methods

        protected void InitializeTreeList()
        {
            treeList.DataSource = null;
            Reload();
        }

        /// <summary>
        /// Level-0 nodes are the time-group headers created by ProcessItem, so only they get menu
        /// bar colours and the enlarged bold font.
        /// </summary>
        private void treeList_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            if (e.Node.Level == 0)
            {
                e.Appearance.BackColor = SystemColors.MenuBar;
                e.Appearance.ForeColor = SystemColors.WindowText;
                e.Appearance.Font = GetNodeFont(e.Appearance.Font);
            }
        }

        /// <summary>
        /// Adds 2 in the incoming font's unit, so an 8.25 pt cell font gives a 10.25 pt bold
        /// header. Later calls ignore the argument and return the cached font.
        /// </summary>
        private Font GetNodeFont(Font font)
        {
            if (_nodeFont == null)
                _nodeFont = new Font(font.FontFamily, font.Size + 2, FontStyle.Bold, font.Unit);
            return _nodeFont;
        }

        /// <summary>
        /// Only the "click here" child nodes carry an AutoLogItemHyperLink tag. They get the
        /// hyperlink editor, and every other cell keeps the column's memo editor.
        /// </summary>
        private void treeList_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            if (!(e.Node.Tag is AutoLogItemHyperLink))
                return;

            AutoLogItemHyperLink item = (AutoLogItemHyperLink)e.Node.Tag;
            if (item == null)
                return;

            e.RepositoryItem = repositoryItemHyperLinkEdit;
        }

        /// <summary>
        /// The clicked link is read from the focused node. The event carries the item's meta string
        /// and ItemId, which for hyperlinks is the new integer value when one exists.
        /// </summary>
        private void hyperLinkEdit_OpenLink(object sender, OpenLinkEventArgs e)
        {
            TreeListNode node = treeList.FocusedNode;
            if (node.Tag == null || !(node.Tag is AutoLogItemHyperLink))
                return;

            AutoLogItemHyperLink item = (node.Tag as AutoLogItemHyperLink);
            if (HyperLinkClicked != null && item != null)
            {
                AutoLogHyperLinkEventArgs args = new AutoLogHyperLinkEventArgs(item.MetaString, item.ItemId);
                HyperLinkClicked(this, args);
            }
        }

        /// <summary>
        /// Editors open only on hyperlink nodes, so ordinary memo lines stay read-only while links
        /// remain clickable.
        /// </summary>
        private void treeList_ShowingEditor(object sender, CancelEventArgs e)
        {
            TreeListNode node = treeList.FocusedNode;
            e.Cancel = node.Tag == null || !(node.Tag is AutoLogItemHyperLink);
        }

        /// <summary>
        /// Groups entries into parent items by exact CreatedTime ticks. A group starts whenever an
        /// entry's time differs from the previous kept entry, so equal times that are not adjacent
        /// form separate groups. Null input returns null.
        /// </summary>
        private AutoLogItemCollection PreProcessEntries(AutoLogEntryCollection entries)
        {
            // -1 means "no group yet"; DateTime ticks are not negative, so it cannot match a real
            // time.
            long lastId = -1;

            AutoLogItemCollection result = new AutoLogItemCollection();
            AutoLogItem currentParent = null;

            if (entries == null)
                return null;

            foreach (AutoLogEntry entry in entries)
            {
                // Hidden fields are matched on the upper-case TABLE.COLUMN string. Skipped entries
                // neither start nor end a group.
                if (entry == null || _hiddenFieldsDic.ContainsKey(GetEntryMetaString(entry)))
                    continue;

                long newId = entry.CreatedTime.Ticks;

                if (lastId == -1 || lastId != newId)
                {
                    currentParent = new AutoLogItem(entry.CreatedTime, entry.PrincipalName);
                    result.Add(currentParent);
                    lastId = newId;
                }

                if (currentParent != null)
                {
                    AutoLogItem item = CreateEntryItem(entry);
                    if (item != null)
                    {
                        // Items without a configuration, or with Id -1, keep arrival order, except
                        // that Parent items go to the front. This lets BuildItemNode register
                        // Parent nodes before the children attach. Configured items are placed by
                        // FindIndex.
                        if (item.Configuration == null || item.Configuration.Id == -1)
                        {
                            if (item.HasPresentationMode(AutoLogPresentationMode.Parent))
                                currentParent.Items.Insert(0, item);
                            else
                                currentParent.Items.Add(item);
                        }
                        else
                        {
                            currentParent.Items.Insert(FindIndex(currentParent.Items, item), item);
                        }

                        // A primary-key item flags its whole group, which ProcessItems draws last.
                        // The Init action makes the item render with the create-attribute format.
                        if (item.HasPresentationMode(AutoLogPresentationMode.PrimaryKey))
                        {
                            currentParent.PresentationMode |= AutoLogPresentationMode.PrimaryKey;
                            item.Action = AutoLogAction.Init;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the slot before the first item with the same ItemId whose configuration Id is -1
        /// or greater than the new item's, or the end if none. Example: same-id items with Ids 3
        /// and -1 plus a new Id 5 give index 1, for an order of 3, 5, -1. Items without
        /// configuration are counted but never stop the scan.
        /// </summary>
        private int FindIndex(AutoLogItemCollection items, AutoLogItem item)
        {
            int pos = item.Configuration.Id;
            int id = item.ItemId;
            int index = 0;

            foreach (AutoLogItem it in items)
            {
                if (it.Configuration != null && it.ItemId == id && (it.Configuration.Id == -1 || it.Configuration.Id > pos))
                    break;
                index++;
            }
            return index;
        }

        /// <summary>
        /// Configuration is rebuilt first because PreProcessEntries and CreateEntryItem read
        /// _hiddenFieldsDic and _configurationDic.
        /// </summary>
        private void ProcessItems()
        {
            ProcessConfiguration();

            treeList.Nodes.Clear();

            _items = PreProcessEntries(_entries);
            if (_items != null)
            {
                // Groups flagged PrimaryKey are held back and drawn after all others. If several
                // are flagged, only the last one seen is kept here and drawn.
                AutoLogItem primaryKeyItem = null;

                // Unbound load batches node creation. The finally block ends it even if building a
                // node throws, so the tree list does not stay in load mode.
                treeList.BeginUnboundLoad();
                try
                {
                    foreach (AutoLogItem item in _items)
                    {
                        if (item.HasPresentationMode(AutoLogPresentationMode.PrimaryKey))
                            primaryKeyItem = item;
                        else
                            ProcessItem(item);
                    }

                    if (primaryKeyItem != null)
                        ProcessItem(primaryKeyItem);
                }
                finally
                {
                    treeList.EndUnboundLoad();
                }
            }
        }

        /// <summary>
        /// Empty groups get no header. The header text is the header format filled with the group's
        /// OldValue and NewValue as {0} and {1}. parentDic is per group, so Parent nodes only
        /// collect children from the same time group.
        /// </summary>
        private void ProcessItem(AutoLogItem parentItem)
        {
            if (parentItem == null || parentItem.Items == null || parentItem.Items.Count == 0)
                return;

            TreeListNode header = CreateNode(
                String.Format(GetMetadataString(HeaderFormatId), parentItem.OldValue, parentItem.NewValue), null);

            Dictionary<int, TreeListNode> parentDic = new Dictionary<int, TreeListNode>();

            foreach (AutoLogItem item in parentItem.Items)
            {
                BuildItemNode(header, item, parentDic);
            }

            header.HasChildren = true;
            header.Expanded = true;
        }

        /// <summary>
        /// A later configuration with the same key replaces an earlier one. Example: "Order.Status"
        /// with activity 12 is stored as "ORDER.STATUS12", and with activity -1 as "ORDER.STATUS".
        /// Both lookups are rebuilt on every reload in which _configuration is set.
        /// </summary>
        private void ProcessConfiguration()
        {
            if (_configuration == null)
                return;

            _configurationDic = new Dictionary<string, AutoLogItemConfiguration>(_configuration.Count);

            string id;
            foreach (AutoLogItemConfiguration config in _configuration)
            {
                if (config == null)
                    continue;

                id = config.MetaString.ToUpper();
                if (config.Activity != -1)
                    id += config.Activity;

                _configurationDic[id] = config;
            }

            _hiddenFieldsDic = new StringDictionary();
            foreach (string hiddenField in _hiddenFields)
            {
                _hiddenFieldsDic[hiddenField] = null;
            }
        }

        private TreeListNode CreateNode(string nodeText, TreeListNode parentNode)
        {
            TreeListNode result = treeList.AppendNode(new object[] { nodeText }, parentNode);
            return result;
        }

        /// <summary>
        /// A hyperlink item becomes two nodes: its text, expanded, and a child showing the
        /// click-here label. That child's Tag makes it the only editable, clickable cell.
        /// </summary>
        private TreeListNode CreateNode(string nodeText, TreeListNode parentNode, AutoLogItemHyperLink hyperItem)
        {
            TreeListNode result = treeList.AppendNode(new object[] { nodeText }, parentNode);
            TreeListNode child = treeList.AppendNode(new object[] { GetMetadataString(ClickHereLabelId) }, result);
            child.Tag = hyperItem;
            result.HasChildren = true;
            result.Expanded = true;

            return result;
        }

        /// <summary>
        /// Hyperlink items use only their first text line.
        /// </summary>
        private void BuildItemNode(TreeListNode header, AutoLogItem item, Dictionary<int, TreeListNode> parentDic)
        {
            StringCollection itemNodes = GetItemNodes(item);
            if (itemNodes == null || itemNodes.Count == 0)
                return;

            if (item.HasPresentationMode(AutoLogPresentationMode.Hyperlink))
            {
                AutoLogItemHyperLink hyperItem = (AutoLogItemHyperLink)item;
                CreateNode(itemNodes[0], header, hyperItem);
                return;
            }

            // This key ties child items to a Parent node in the same group. It is the hash of the
            // primary-key table name plus the item id.
            int id = item.Identifier.PkTableName.GetHashCode() + item.ItemId;
            TreeListNode parent = null;
            TreeListNode node;
            foreach (string str in itemNodes)
            {
                // The first line decides placement. Parent items, and items with no registered
                // Parent, go under the header; others go under their Parent node. Later lines nest
                // under the item's first node.
                if (parent == null)
                {
                    if (item.HasPresentationMode(AutoLogPresentationMode.Parent) || !parentDic.TryGetValue(id, out node))
                        node = header;
                    parent = CreateNode(str, node);

                    // A Parent item registers its node and draws only its first line. A later
                    // Parent with the same key replaces the registration.
                    if (item.HasPresentationMode(AutoLogPresentationMode.Parent))
                    {
                        parentDic[id] = parent;
                        break;
                    }
                }
                else
                    CreateNode(str, parent);
            }
        }

        /// <summary>
        /// A Node item becomes a first line plus value lines chosen by action. An Update without
        /// IgnoreOld yields three lines (description, old value, new value), and with IgnoreOld it
        /// yields the description and the bare new value. Init adds nothing, and Delete adds only
        /// the old value. Inline items are one line.
        /// </summary>
        private StringCollection GetItemNodes(AutoLogItem item)
        {
            StringCollection result = new StringCollection();
            string baseString = GetItemAsString(item);
                        
            if (item.HasPresentationMode(AutoLogPresentationMode.Node))
            {
                if (item.HasPresentationMode(AutoLogPresentationMode.AppendId))
                    baseString += String.Format(" [{0}]", item.ItemId);

                result.Add(baseString);
                switch (item.Action)
                {
                    case AutoLogAction.Init:
                        break;
                    case AutoLogAction.Add:
                        if (item.HasPresentationMode(AutoLogPresentationMode.IgnoreOld))
                            result.Add(item.NewValue);
                        else
                            result.Add(String.Format(GetMetadataString(FormatNewValueNodeId), item.NewValue));
                        break;
                    case AutoLogAction.Update:
                        if (item.HasPresentationMode(AutoLogPresentationMode.IgnoreOld))
                            result.Add(item.NewValue);
                        else
                        {
                            result.Add(String.Format(GetMetadataString(FormatOldValueNodeId), item.OldValue));
                            result.Add(String.Format(GetMetadataString(FormatNewValueNodeId), item.NewValue));
                        }

                        break;
                    case AutoLogAction.Delete:
                        if (!item.HasPresentationMode(AutoLogPresentationMode.IgnoreOld))
                            result.Add(String.Format(GetMetadataString(FormatOldValueNodeId), item.OldValue));

                        break;
                }
            }
            else
                result.Add(baseString);

            return result;
        }

        /// <summary>
        /// Init and Send use fixed formats whatever the presentation mode; other actions go through
        /// GetFormat.
        /// </summary>
        private string GetItemAsString(AutoLogItem item)
        {
            bool toNode = item.HasPresentationMode(AutoLogPresentationMode.Node);
            int format;
            switch (item.Action)
            {
                case AutoLogAction.Init:
                    format = FormatCreateAttributeId;
                    break;
                case AutoLogAction.Send:
                    format = FormatSendAttributeId;
                    break;
                default:
                    format = GetFormat(toNode, item);
                    break;
            }

            string itemAsString = String.Format(GetMetadataString(format), item.EntryItemType, item.OldValue, item.NewValue);
            return itemAsString;
        }

        /// <summary>
        /// Builds one display item from an entry. Returns null when an IgnoreOld configuration
        /// hides a delete, or when AutoLogItem.Create yields no item for the mode.
        /// </summary>
        private AutoLogItem CreateEntryItem(AutoLogEntry entry)
        {
            string metaString = GetEntryMetaString(entry);
            AutoLogItemConfiguration settings = GetItemConfig(metaString, entry.ActivitySystemResourceId);

            if (settings != null && AutoLogItem.HasPresentationMode(settings.PresentationMode, AutoLogPresentationMode.IgnoreOld))
                if (entry.InsertUpdateDeleteCode == InsertUpdateDeleteCodeType.Delete)
                    return null;

            AutoLogItem result = AutoLogItem.Create(GetPresentationMode(settings));
            if (result == null)
                return result;

            #region Get and Set configuration

            result.Identifier = entry.Identifier;
            result.Configuration = settings;
            result.MetaString = settings == null ? metaString : settings.MetaString;

            // Codes other than these three leave Action as set when the item was created.
            switch (entry.InsertUpdateDeleteCode)
            {
                case InsertUpdateDeleteCodeType.Delete:
                    result.Action = AutoLogAction.Delete;
                    break;
                case InsertUpdateDeleteCodeType.Insert:
                    result.Action = AutoLogAction.Add;
                    break;
                case InsertUpdateDeleteCodeType.Update:
                    result.Action = AutoLogAction.Update;
                    break;
            }
            // A configured action other than Unknown overrides the one derived from the
            // insert/update/delete code.
            if (result.Configuration != null)
            {
                if (result.Configuration.Action != AutoLogAction.Unknown)
                    result.Action = result.Configuration.Action;

                result.Type = result.Configuration.Type;
            }

            #endregion

            #region ItemId

            // Hyperlink items point at a referenced row: the new integer value when present,
            // otherwise the entry's primary key cast to int.
            if (result is AutoLogItemHyperLink)
                result.ItemId = entry.IntValueNew.HasValue ? (int)entry.IntValueNew : (int)entry.PkValue;
            else
                result.ItemId = entry.PkValue;
            
            #endregion

            #region EntryItemType
                        
            // Uses the entry's own meta string, not the configured one assigned above.
            result.EntryItemType = GetEntryType(metaString);

            #endregion

            #region Process values

            // Data types not listed here leave OldValue and NewValue unset.
            switch (entry.DbChangeLogDataType)
            {
                case DbChangeLogDataType.DateTime:
                    result.OldValue = FormatDate(entry.DateValueOld);
                    result.NewValue = FormatDate(entry.DateValueNew);
                    break;
                case DbChangeLogDataType.Int:
                    // A convenience value carries display text for an integer; with AppendId the
                    // number is put in front of that text through AppendIdFormat.
                    if (entry.HasConvenienceValue)
                    {
                        if (result.HasPresentationMode(AutoLogPresentationMode.AppendId))
                        {
                            result.OldValue = String.Format(AppendIdFormat, entry.IntValueOld, entry.StringValueOld);
                            result.NewValue = String.Format(AppendIdFormat, entry.IntValueNew, entry.StringValueNew);
                        }
                        else
                        {
                            result.OldValue = entry.StringValueOld;
                            result.NewValue = entry.StringValueNew;
                        }
                    }
                    else if (result.HasPresentationMode(AutoLogPresentationMode.Boolean))
                    {
                        result.OldValue = GetBooleanString(entry.IntValueOld);
                        result.NewValue = GetBooleanString(entry.IntValueNew);
                    }
                    else
                    {
                        result.OldValue = (entry.IntValueOld == null) ? null : entry.IntValueOld.ToString();
                        result.NewValue = (entry.IntValueNew == null) ? null : entry.IntValueNew.ToString();
                    }
                    break;
                case DbChangeLogDataType.String:
                    result.OldValue = entry.StringValueOld;
                    result.NewValue = entry.StringValueNew;
                    break;
                case DbChangeLogDataType.Text:
                    result.OldValue = entry.TextValueOld;
                    result.NewValue = entry.TextValueNew;
                    break;
            }

            // IgnoreOld wins over every branch above. For inline attributes it also makes an
            // update pick the set format, because the old value is now empty.
            if (result.HasPresentationMode(AutoLogPresentationMode.IgnoreOld))
                result.OldValue = null;

            #endregion

            return result;
        }

        /// <summary>
        /// The activity-specific configuration is tried first, then the plain meta string. Example:
        /// "ORDER.STATUS" with activity 12 tries "ORDER.STATUS12" before "ORDER.STATUS".
        /// </summary>
        private AutoLogItemConfiguration GetItemConfig(string metaString, int? activityId)
        {
            AutoLogItemConfiguration settings = null;

            if (activityId != null)
                _configurationDic.TryGetValue(metaString + ((int)activityId), out settings);

            if (settings == null)
                _configurationDic.TryGetValue(metaString, out settings);

            return settings;
        }

        /// <summary>
        /// Years below 2, such as DateTime.MinValue, count as no date and return null. Other dates
        /// use the current culture's default format.
        /// </summary>
        private string FormatDate(DateTime dateValue)
        {
            if (dateValue.Year < 2)
                return null;
            return dateValue.ToString();
        }

        /// <summary>
        /// Null stays null, and any nonzero value reads as true: 0 shows the false label, and 1 or
        /// -1 shows the true label.
        /// </summary>
        private string GetBooleanString(int? value)
        {
            if (value == null)
                return null;
            return GetMetadataString(value.Value != 0 ? BooleanTrueId : BooleanFalseId);
        }

        /// <summary>
        /// No configuration means Inline. A OneToOne item is always shown as a Node, whatever mode
        /// was configured.
        /// </summary>
        private AutoLogPresentationMode GetPresentationMode(AutoLogItemConfiguration config)
        {
            if (config == null)
                return AutoLogPresentationMode.Inline;
            if (config.Type == AutoLogItemType.OneToOne)
                return AutoLogPresentationMode.Node;
            else
                return config.PresentationMode;
        }

        /// <summary>
        /// Looks up a localized name under an id derived from the meta string. If the localizer has
        /// none, the raw upper-case meta string is shown.
        /// </summary>
        private string GetEntryType(string metaString)
        {
            int id = BuildMetaDataId(metaString);
            if (Localizer.IsValidMetadataId(id))
                return GetMetadataString(id);
            else
                return metaString;
        }

        private string GetMetadataString(int metaDataId)
        {
            return Localizer.GetLocalizedString(metaDataId);
        }

        /// <summary>
        /// Derives a non-positive id from the string's hash: a hash of 12345 gives -12345, while
        /// -42 and 0 stay as they are. Null or empty gives FormatNotAvailable.
        /// </summary>
        private int BuildMetaDataId(string metaString)
        {
            if (!String.IsNullOrEmpty(metaString))
            {
                int result = metaString.GetHashCode();
                if (result > 0)
                    result = -result;

                return result;
            }

            return FormatNotAvailable;
        }

        private string GetEntryMetaString(AutoLogEntry entry)
        {
            return BuildMetaString(entry.Identifier.TableName, entry.Identifier.ColumnName);
        }

        /// <summary>
        /// Joins table and column with a dot and upper-cases the result, so "Order" and "Status"
        /// give "ORDER.STATUS". Without a table only the column is used, and an empty result is
        /// returned unchanged.
        /// </summary>
        private static string BuildMetaString(string tablename, string columnName)
        {
            string result;
            if (!String.IsNullOrEmpty(tablename))
                result = tablename + "." + columnName;
            else
                result = columnName;

            if (!String.IsNullOrEmpty(result))
                return result.ToUpper();
            return result;
        }

        /// <summary>
        /// Node items use the node formats by action. Inline items are split into attribute and
        /// collection formats by item type.
        /// </summary>
        private int GetFormat(bool isNode, AutoLogItem item)
        {
            if (isNode)
                return GetNodeFormat(item.Action);
            return GetInlineFormat(item);
        }

        private int GetInlineFormat(AutoLogItem item)
        {
            if (item.Type == AutoLogItemType.Attribute)
                return GetAttributeFormat(item);
            else
                return GetCollectionFormat(item.Action);
        }

        /// <summary>
        /// Actions other than add, delete and update return FormatNotAvailable; GetNodeFormat
        /// follows the same rule.
        /// </summary>
        private int GetCollectionFormat(AutoLogAction action)
        {
            int result = FormatNotAvailable;

            switch (action)
            {
                case AutoLogAction.Add:
                    result = FormatAddCollectionId;
                    break;
                case AutoLogAction.Delete:
                    result = FormatDeleteCollectionId;
                    break;
                case AutoLogAction.Update:
                    result = FormatUpdateCollectionId;
                    break;
            }

            return result;
        }

        /// <summary>
        /// FormatProvided items use their configuration Id directly as the format's metadata id.
        /// For updates, an empty old value reads as a set and an empty new value as a change to
        /// empty: old "" and new "5" picks the set format, while old "5" and new "" picks the
        /// change-to-empty format.
        /// </summary>
        private int GetAttributeFormat(AutoLogItem item)
        {
            if (item.HasPresentationMode(AutoLogPresentationMode.FormatProvided))
                return item.Configuration.Id;

            int result = FormatNotAvailable;

            switch (item.Action)
            {
                case AutoLogAction.Add:
                    result = FormatSetAttributeId;
                    break;
                case AutoLogAction.Delete:
                    result = FormatDeleteAttributeId;
                    break;
                case AutoLogAction.Update:
                    if (String.IsNullOrEmpty(item.OldValue))
                        result = FormatSetAttributeId;
                    else if (String.IsNullOrEmpty(item.NewValue))
                        result = FormatChangeToEmptyAttributeId;
                    else
                        result = FormatChangeAttributeId;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Same action mapping as collections, but with the node formats.
        /// </summary>
        private int GetNodeFormat(AutoLogAction action)
        {
            int result = FormatNotAvailable;

            switch (action)
            {
                case AutoLogAction.Add:
                    result = FormatAddNodeId;
                    break;
                case AutoLogAction.Delete:
                    result = FormatDeleteNodeId;
                    break;
                case AutoLogAction.Update:
                    result = FormatChangeNodeId;
                    break;
            }

            return result;
        }

        #endregion

        #region Metadata
        private void ConsolidateMetadataIds()
        {
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer component container before the base panel cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: one borderless, word-wrapping column edited by the memo editor, with no
        /// headers, grid lines, indicator or root lines. The hyperlink editor opens on a single
        /// click and is attached per node by treeList_CustomNodeCellEdit. SuspendLayout and
        /// ResumeLayout here call this class's own versions, and since nothing is dirty yet, no
        /// reload runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.treeList = new BrariVanTreeList();
            this.treeListColumnLog = new TreeListColumn();
            this.repositoryItemMemoEdit = new RepositoryItemMemoEdit();
            this.repositoryItemHyperLinkEdit = new RepositoryItemHyperLinkEdit();
            ((ISupportInitialize)(this.treeList)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemMemoEdit)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemHyperLinkEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // treeList
            // 
            this.treeList.Columns.AddRange(new TreeListColumn[] { this.treeListColumnLog });
            this.treeList.Dock = DockStyle.Fill;
            this.treeList.Location = new Point(0, 0);
            this.treeList.Name = "treeList";
            this.treeList.OptionsBehavior.AllowExpandOnDblClick = false;
            this.treeList.OptionsBehavior.AutoChangeParent = false;
            this.treeList.OptionsBehavior.ImmediateEditor = false;
            this.treeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeList.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.treeList.OptionsView.ShowColumns = false;
            this.treeList.OptionsView.ShowHorzLines = false;
            this.treeList.OptionsView.ShowIndicator = false;
            this.treeList.OptionsView.ShowRoot = false;
            this.treeList.OptionsView.ShowVertLines = false;
            this.treeList.RepositoryItems.AddRange(new RepositoryItem[] { this.repositoryItemHyperLinkEdit, this.repositoryItemMemoEdit });
            this.treeList.ShowButtonMode = ShowButtonModeEnum.Default;
            this.treeList.Size = new Size(415, 467);
            this.treeList.TabIndex = 0;
            this.treeList.TreeLineStyle = LineStyle.Percent50;
            this.treeList.NodeCellStyle += new GetCustomNodeCellStyleEventHandler(this.treeList_NodeCellStyle);
            this.treeList.CustomNodeCellEdit += new GetCustomNodeCellEditEventHandler(this.treeList_CustomNodeCellEdit);
            this.treeList.ShowingEditor += new CancelEventHandler(this.treeList_ShowingEditor);
            // 
            // treeListColumnLog
            // 
            this.treeListColumnLog.AllNodesSummary = true;
            this.treeListColumnLog.AppearanceCell.Options.UseTextOptions = true;
            this.treeListColumnLog.AppearanceCell.TextOptions.Trimming = Trimming.EllipsisWord;
            this.treeListColumnLog.AppearanceCell.TextOptions.WordWrap = WordWrap.Wrap;
            this.treeListColumnLog.ColumnEdit = this.repositoryItemMemoEdit;
            this.treeListColumnLog.Name = "treeListColumnLog";
            this.treeListColumnLog.VisibleIndex = 0;
            // 
            // repositoryItemMemoEdit
            // 
            this.repositoryItemMemoEdit.BorderStyle = BorderStyles.NoBorder;
            this.repositoryItemMemoEdit.Name = "repositoryItemMemoEdit";
            // 
            // repositoryItemHyperLinkEdit
            // 
            this.repositoryItemHyperLinkEdit.AutoHeight = false;
            this.repositoryItemHyperLinkEdit.BorderStyle = BorderStyles.NoBorder;
            this.repositoryItemHyperLinkEdit.Name = "repositoryItemHyperLinkEdit";
            this.repositoryItemHyperLinkEdit.SingleClick = true;
            this.repositoryItemHyperLinkEdit.OpenLink += new OpenLinkEventHandler(this.hyperLinkEdit_OpenLink);
            // 
            // AutoLogControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.treeList);
            this.Name = "AutoLogControl";
            this.Size = new Size(415, 467);
            ConsolidateMetadataIds();
            ((ISupportInitialize)(this.treeList)).EndInit();
            ((ISupportInitialize)(this.repositoryItemMemoEdit)).EndInit();
            ((ISupportInitialize)(this.repositoryItemHyperLinkEdit)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
