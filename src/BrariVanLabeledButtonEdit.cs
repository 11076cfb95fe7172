/*
 * Wraps a DevExpress ButtonEdit as a labeled form field. The constructor hands the inner editor to
 * the base class through Control and subscribes to the inner editor's ButtonClick and
 * ButtonPressed events. Both events are raised again from this control, with this control as the
 * sender. Properties and MaxFieldLength go straight to the inner editor, and ClickEditButton
 * raises ButtonClick from code without a real click. ReadOnly switches the inner editor's Enabled
 * state, so typing and its buttons are blocked together.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace BrariVan.Application.Framework.WinForms
{
    public partial class BrariVanLabeledButtonEdit : BrariVanLabeledControl, IReadOnlyCapable
    {
        /// <summary>
        /// Backing field for ReadOnly; it is false until something sets it.
        /// </summary>
        private bool _readOnly;

        public BrariVanLabeledButtonEdit()
        {
            InitializeComponent();

            Control = innerButtonEdit;

            innerButtonEdit.ButtonClick += new ButtonPressedEventHandler(innerButtonEditButtonClick);
            innerButtonEdit.ButtonPressed += new ButtonPressedEventHandler(innerButtonEditButtonPressed);

        }

        private void innerButtonEditButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            RaiseButtonPressed(e);
        }

        /// <summary>
        /// Raises the press again with this control as the sender, and does nothing when no handler
        /// is attached. Overriding it lets a subclass change or suppress the forwarding.
        /// </summary>
        protected virtual void RaiseButtonPressed(ButtonPressedEventArgs e)
        {
            if (ButtonPressed != null)
            {
                ButtonPressed(this, e);
            }
        }

        private void innerButtonEditButtonClick(object sender, ButtonPressedEventArgs e)
        {
            RaiseButtonClick(e);
        }

        protected virtual void RaiseButtonClick(ButtonPressedEventArgs e)
        {
            if (ButtonClick != null)
            {
                ButtonClick(this, e);
            }
        }

        /// <summary>
        /// Content serialization makes the designer write the nested settings, such as the button
        /// list, instead of replacing the whole object.
        /// </summary>
        [Description("Button Properties")]
        [Category("Properties")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItemButtonEdit Properties
        {
            get { return innerButtonEdit.Properties; }
        }

        /// <summary>
        /// Raises ButtonClick for the button at buttonIndex without the inner editor receiving a
        /// click, so only this control's subscribers react. An index outside the Buttons collection
        /// fails in the indexer before any handler runs.
        /// </summary>
        public void ClickEditButton(int buttonIndex)
        {
            RaiseButtonClick(new ButtonPressedEventArgs(innerButtonEdit.Properties.Buttons[buttonIndex]));
        }

        [Category("Actions")]
        [Description("Occurs when the button in the inner ButtonEdit button is clicked")]
        public event EventHandler<ButtonPressedEventArgs> ButtonClick;

        [Category("Actions")]
        [Description("Occurs when the button in the inner ButtonEdit button is pressed")]
        public event EventHandler<ButtonPressedEventArgs> ButtonPressed;

        [ReadOnly(true)]
        [Browsable(false)]
        public override int MaxFieldLength
        {
            get { return innerButtonEdit.Properties.MaxLength; }
            set { innerButtonEdit.Properties.MaxLength = value; }
        }

        private void innerButtonEdit_EditValueChanged(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// This class never reads the flag; it only stores and returns it.
        /// </summary>
        private bool _inheritReadOnly = true;
        [Category("Behavior")]
        [DefaultValue(true)]
        [Description("If true, when the parent form is a BrariVanForm, the control's ReadOnly property will be set to true when the parent form's ReadOnly property is true.")]
        [Browsable(true)]
        public bool InheritReadOnly
        {
            get
            {
                return _inheritReadOnly;
            }
            set
            {
                _inheritReadOnly = value;
            }
        }


        [Category("Behavior")]
        [DefaultValue(false)]
        [Browsable(true)]
        public bool ReadOnly
        {
            get { return this._readOnly; }
            set
            {
                this._readOnly = value;
                // The field is stored first, so reading ReadOnly here already yields the new
                // value.
                innerButtonEdit.Enabled = !ReadOnly;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
