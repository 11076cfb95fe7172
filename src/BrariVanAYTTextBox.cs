/*
 * A spell-checking text box built on RapidSpell's AYTTextBox that fits into BrariVan forms. Every
 * text change, while CausesDirty is on, sets IsDirty on the BrariVanForm at the top of its control
 * tree. Ctrl+A selects all the text, and a linefeed key press is passed on through
 * SpecialKeyPress. Mouse enter and leave both call UiUtils.InvalidateTextBox, and IReadOnlyCapable
 * reads and writes the inherited ReadOnly directly.
 */
using System;
using System.Windows.Forms;

namespace BrariVan.Application.Framework.WinForms
{
    public class BrariVanAYTTextBox : Keyoti.RapidSpell.AYTTextBox, IReadOnlyCapable
    {
        #region private variables
        /// <summary>
        /// Starts true to match DefaultValue(true), so a new box marks its form dirty unless
        /// CausesDirty is turned off.
        /// </summary>
        private bool _causesDirty = true;
        private bool _inheritReadOnly = true;
        #endregion
        #region ctor
        public BrariVanAYTTextBox()
        {
            InitializeComponent();

            ShowCutCopyPasteContextMenu = true;
        }
        #endregion

        #region ctor
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {

            this.SuspendLayout();
            this.ResumeLayout(false);
        }
        #endregion

        #region public properties

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.Category("Behavior")]
        public bool CausesDirty
        {
            get { return _causesDirty; }
            set { _causesDirty = value; }
        }
        #endregion

        #region events
        protected override void OnTextChanged(EventArgs e)
        {
            // The form is marked dirty before base.OnTextChanged raises TextChanged, so handlers
            // already see IsDirty set.
            if (_causesDirty)
            {
                DirtyParentForm();
            }

            base.OnTextChanged(e);
        }
        private void DirtyParentForm()
        {
            // TopLevelControl is null while the box has no parent. The cast is null when the top
            // control is not a BrariVanForm, and in both cases no flag is set.
            BrariVanForm tif = this.TopLevelControl as BrariVanForm;

            if (tif != null)
            {
                tif.IsDirty = true;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.A)
            {
                SelectAll();
                // Handled is set before the base call, so the base class and KeyDown subscribers
                // both see the key as handled.
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }
        #endregion


        #region implement the key press event scheme our siblings are using
        public event KeyPressEventHandler SpecialKeyPress;

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Plain Enter gives '\r', so only a linefeed character, as Ctrl+Enter produces, raises
            // SpecialKeyPress. The same args then go to the base, so a handler can set Handled.
            if (e.KeyChar == '\n' && SpecialKeyPress != null)
                SpecialKeyPress(this, e);
            base.OnKeyPress(e);
        }
        #endregion 

        #region ReadOnly support
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("If true, when the parent form is a BrariVanForm, the control's ReadOnly property will be set to true when the parent form's ReadOnly property is true.")]
        [System.ComponentModel.Category("Behavior")]
        [System.ComponentModel.DefaultValue(true)]
        public bool InheritReadOnly
        {
            get { return _inheritReadOnly; }
            set { _inheritReadOnly = value; }
        }
        
        #endregion

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            UiUtils.InvalidateTextBox(this);
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            UiUtils.InvalidateTextBox(this);
        }


        #region IReadOnlyCapable Members

        bool IReadOnlyCapable.ReadOnly
        {
            get
            {
                return base.ReadOnly;
            }
            set
            {
                // The explicit interface member forwards to the base text box's ReadOnly, so no
                // separate flag has to be kept in sync.
                base.ReadOnly = value;
            }
        }

        #endregion
    }
}
