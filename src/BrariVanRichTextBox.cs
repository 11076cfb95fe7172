/*
 * Wraps a borderless RichTextBox inside a bordered panel, so it can be used as a text field on
 * BrariVanForm screens. Typing in the inner box marks the parent BrariVanForm dirty when
 * CausesDirty is set. The control's own TextChanged event is raised only during validation. A
 * custom context menu supplies Cut, Copy, Paste, Delete and Select All, enabling each item from
 * the clipboard, the selection and the read-only state each time the menu opens. Several metadata
 * properties (Label, Mask, DataType, MaxFieldLength) return fixed values and ignore assignments,
 * while DefaultValue and Text both read and write the inner box's text.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Core.Localization;

namespace BrariVan.Application.Framework.WinForms
{
    public partial class BrariVanRichTextBox : UserControl, IMetadataLinkable, IReadOnlyCapable
    {
        #region Declarations

        /// <summary>
        /// When false, edits in the inner box leave the parent form's IsDirty flag untouched;
        /// OnControlDirtied checks it on every text change.
        /// </summary>
        private bool _causesDirty = true;
        /// <summary>
        /// Exposed as InheritReadOnly; this class only stores it, and nothing in this class reads
        /// it to set ReadOnly.
        /// </summary>
        private bool _inheritReadOnly = true;

        #endregion

        #region Constructor

        public BrariVanRichTextBox()
        {
            InitializeComponent();
        }

        #endregion

        #region Public

        [DefaultValue(true)]
        [Category("Behavior")]
        [Browsable(true)]
        public bool CausesDirty
        {
            get { return _causesDirty; }
            set { _causesDirty = value; }
        }

        /// <summary>
        /// The getter always returns the fixed string "Undefined" and the setter discards its
        /// value, so assigning a label has no visible effect.
        /// </summary>
        [ReadOnly(true)]
        [Browsable(false)]
        public virtual string Label
        {
            get
            {
                return "Undefined";
            }
            set
            {
            }
        }

        #endregion

        #region Event Propagation

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The menu captions set in the designer stay in place unless TDE.IsRunning is true;
            // only then are they replaced with labels looked up by id from the default localizer.
            if (TDE.IsRunning)
            {
                ILocalizer globalLocalizer = Localization.GetDefaultLocalizer();
                copyToolStripMenuItem.Text = globalLocalizer.GetLabelLocalized(7404);
                cutToolStripMenuItem.Text = globalLocalizer.GetLabelLocalized(7403);
                pasteToolStripMenuItem.Text = globalLocalizer.GetLabelLocalized(7405);
                deleteToolStripMenuItem.Text = globalLocalizer.GetLabelLocalized(7406);
                selectAllToolStripMenuItem.Text = globalLocalizer.GetLabelLocalized(7407);
            }

        }

        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            // Raises this control's TextChanged with empty args. The inner box's TextChanged
            // handler only dirties the form, so listeners on this control are notified here, once
            // per validation, not on every keystroke.
            OnTextChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Reads and writes the inner RichTextBox's text directly; base.Text is never set, so
        /// assigning Text does not raise this control's TextChanged.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [Bindable(true)]
        public override string Text
        {
            get
            {
                return richTextBox.Text;
            }
            set
            {
                richTextBox.Text = value;
            }
        }

        [Browsable(false)]
        public RichTextBox TextBox
        {
            get { return richTextBox; }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        public virtual string Mask
        {
            get
            {
                return "Undefined";
            }
            set
            {
            }
        }

        [ReadOnly(true)]
        [Browsable(false)]
        public virtual string DataType
        {
            get
            {
                return "Undefined";
            }
            set
            {
            }
        }

        /// <summary>
        /// Another name for Text: reading returns the current contents and writing replaces them,
        /// which also fires the inner TextChanged and can dirty the form.
        /// </summary>
        [ReadOnly(true)]
        [Browsable(false)]
        public virtual string DefaultValue
        {
            get
            {
                return Text;
            }
            set
            {
                Text = value;
            }
        }

        /// <summary>
        /// Always -1 whatever is assigned.
        /// </summary>
        [ReadOnly(true)]
        [Browsable(false)]
        public virtual int MaxFieldLength
        {
            get
            {
                return -1;
            }
            set
            {
            }
        }

        public virtual void SetToolTip(string toolTipText)
        {
            
        }

        public virtual void SetHelp(string helpText)
        {
            
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Every change to the inner text, including changes made through Text, DefaultValue, Cut,
        /// Paste or Delete, goes through here.
        /// </summary>
        private void richTextBox_TextChanged(object sender, EventArgs e)
        {
            OnControlDirtied();
        }

        private void richTextBox_Enter(object sender, EventArgs e)
        {
            // Collapses the selection to a caret after the last character on focus, e.g. text
            // "abc" gives Select(3, 0), so entering the box does not leave any text selected.
            int length = this.richTextBox.Text.Length;
            this.richTextBox.Select(length, 0);
        }

        private void richTextBoxContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            IDataObject data = Clipboard.GetDataObject();
            // Paste needs text on the clipboard and an editable, enabled box; a null data object
            // from the clipboard leaves Paste disabled instead of throwing.
            pasteToolStripMenuItem.Enabled = ((data != null) && data.GetDataPresent(DataFormats.Text)) && !richTextBox.ReadOnly && richTextBox.Enabled;
            cutToolStripMenuItem.Enabled = richTextBox.SelectionLength > 0 && !richTextBox.ReadOnly && richTextBox.Enabled;
            deleteToolStripMenuItem.Enabled = richTextBox.SelectionLength > 0 && !richTextBox.ReadOnly && richTextBox.Enabled;
            // Copy checks only for a selection, so it remains available when the box is read-only
            // or disabled.
            copyToolStripMenuItem.Enabled = richTextBox.SelectionLength > 0;
        }

        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            richTextBox.Cut();
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            richTextBox.Copy();
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            richTextBox.Paste();
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clears the selection without touching the clipboard; the resulting TextChanged marks
            // the form dirty like any other edit.
            richTextBox.SelectedText = string.Empty;
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            richTextBox.SelectAll();
        } 
        #endregion

        #region Protected Methods
        private void OnControlDirtied()
        {
            if (_causesDirty)
            {
                DirtyParentForm();
            }
        }

        private void DirtyParentForm()
        {
            // ParentForm is null, or of another Form type, when the control is not hosted on a
            // BrariVanForm; in that case nothing is marked dirty.
            BrariVanForm brariVanForm = ParentForm as BrariVanForm;
            if (brariVanForm != null)
            {
                brariVanForm.IsDirty = true;
            }
        }
        #endregion

        #region IReadOnlyCapable implementation

        [Category("Behavior"), DefaultValue(true)]
        [Description("If true, when the parent form is a BrariVanForm, the control's ReadOnly property will be set to true when the parent form's ReadOnly property is true.")]
        [Browsable(true)]
        public bool InheritReadOnly
        {
            get { return _inheritReadOnly; }
            set { _inheritReadOnly = value; }
        }

        /// <summary>
        /// Passes straight through to the inner RichTextBox, so the context menu's Opening handler
        /// sees the same value.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get
            {
                return richTextBox.ReadOnly;
            }
            set
            {
                richTextBox.ReadOnly = value;
            }
        }

        #endregion
        #region IMetadataLinkable Members

        /// <summary>
        /// The three IMetadataLinkable members forward to this control's own accessibility
        /// properties and keep no separate state.
        /// </summary>
        string IMetadataLinkable.AccessibleDefaultActionDescription
        {
            get
            {
                return this.AccessibleDefaultActionDescription;

            }
            set
            {
                this.AccessibleDefaultActionDescription = value;
            }
        }

        string IMetadataLinkable.AccessibleDescription
        {
            get
            {
                return this.AccessibleDescription;
            }
            set
            {
                this.AccessibleDescription = value;
            }
        }

        string IMetadataLinkable.AccessibleName
        {
            get
            {
                return this.AccessibleName;
            }
            set
            {
                this.AccessibleName = value;
            }
        } 
        #endregion

    }
}
