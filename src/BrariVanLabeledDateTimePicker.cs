/*
 * Wraps a DevExpress DateEdit as a labeled form field. Every text change sets IsDirty on a parent
 * BrariVanForm, and every DateTime change calls OnControlDirtied. When EditMask is g, a key pressed
 * in an empty editor fills in the current moment, and a date picked from the popup keeps the
 * current time of day. SetDefault fills a blank editor with the current time plus DefaultValue
 * minutes and pushes the result through an EditValue binding.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.ComponentModel;
using BrariVan.Utility.Common;

namespace BrariVan.Application.Framework.WinForms
{
    public partial class BrariVanLabeledDateTimePicker : BrariVanLabeledControl, IReadOnlyCapable, IDefaultValue
    {
        private string _defaultValue;
        
        private bool _readOnly;

        public BrariVanLabeledDateTimePicker()
        {
            InitializeComponent();
            Control = dateEdit;

            this.dateEdit.TextChanged += new EventHandler(dateEdit_TextChanged);

        }

        void dateEdit_TextChanged(object sender, EventArgs e)
        {
            // ParentForm is null when the control is not on a form, and the cast gives null for
            // any other form type; in either case nothing is marked. The event fires for every
            // text change, including changes made from code.
            BrariVanForm brariVanForm = this.ParentForm as BrariVanForm;
            
            if (brariVanForm != null)
                brariVanForm.IsDirty = true;
        }

        void dateEdit_DateTimeChanged(object sender, EventArgs e)
        {
               OnControlDirtied();
        }

        private void dateEdit_KeyDown(object sender, KeyEventArgs e)
        {
            // Set to now if the edit is currently empty

            if (IsDisplayingTime() && string.IsNullOrEmpty(this.dateEdit.Text))
            {
                // The check runs on every key press, so the first key pressed in an empty editor
                // fills in the current date and time.
                this.dateEdit.DateTime = DateTime.Now;
            }
        }

        // When the pop up calendar closes, if we're displaying times, use the time that we're
        // currently running at, rather than the first moment of the day.

        private void dateEdit_CloseUp(object sender, CloseUpEventArgs e)
        {
            // Don't set the date if the button user closed the pop up (e.g. pressed escape)

            if (IsDisplayingTime() &&
                e.CloseMode != PopupCloseMode.Cancel &&
            (e.Value != null && e.Value != DBNull.Value))
            {
                // Keeps the picked day and replaces its midnight with the current time of day:
                // picking a day while the clock reads 14:05:30 gives that day at 14:05:30. Null
                // and DBNull are skipped because the DateTime cast would throw on them.
                e.Value = ((DateTime)e.Value).Date + DateTime.Now.TimeOfDay;
            }
        }

        private bool IsDisplayingTime()
        {
            // Time mode means only an EditMask of g or G; any other mask counts as date-only.
            return !string.IsNullOrEmpty(EditMask) && EditMask.ToLower().Equals("g");
        }

        #region PROPERTIES

        [Browsable(true)]
        public DateEdit DateEdit
        {
            get { return this.dateEdit; }
        }

        [Browsable(true)]
        public DateTime DateTime 
        {
            get 
            {
                return this.dateEdit.DateTime;
            }

            set
            {
                this.dateEdit.DateTime = value;
            }
        }

        [Browsable(true)]
        public string DisplayFormatString
        {
            get 
            {
                return this.dateEdit.Properties.DisplayFormat.FormatString;
            }

            set
            {
                this.dateEdit.Properties.DisplayFormat.FormatString = value;
            }
        }

        [Browsable(true)]
        public string EditFormatString
        {
            get
            {
                return this.dateEdit.Properties.EditFormat.FormatString;
            }

            set
            {
                this.dateEdit.Properties.EditFormat.FormatString = value;
            }
        }

        [Browsable(true)]
        public string EditMask
        {
            get { return this.dateEdit.Properties.EditMask; }
            set { this.dateEdit.Properties.EditMask = value; }
        }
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

        [Browsable(true)]
        [Category("Behavior")]
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return this._readOnly; }
            set
            {
                this._readOnly = value;
                dateEdit.Enabled = !this.ReadOnly;
                dateEdit.ForeColor = SystemColors.WindowText;
            }
        }
        public override string DefaultValue
        {
            get
            {
                return _defaultValue;
            }
            set
            {
                _defaultValue = value;
            }
        }

        /// <summary>
        /// Write-only. It adds value minutes to the current time, so 30 at 09:00 gives 09:30 and a
        /// negative value gives an earlier time. A result outside the DateTime range makes
        /// AddMinutes throw.
        /// </summary>
        private int DefaultDate
        {
            set { 
                //allow default date to be in minutes ahead of the current time
                DateTime d = DateTime.Now;
                d = d.AddMinutes(value);
                dateEdit.DateTime = d;
            }
        }
        
        #endregion

        #region OVERRIDES

        public override void SetDefault()
        { 
            int i;
            // A field is filled only when it is blank and DefaultValue parses as a whole number;
            // text such as 1.5 or abc leaves the field untouched.
            if (ValueUtility.IsEmptyOrNullString(Text) && !ValueUtility.IsEmptyOrNullString(DefaultValue) && int.TryParse(DefaultValue, out i))
            {
                DefaultDate = i;
                // Writing the binding pushes the new date into the bound data source at once. With
                // no binding on EditValue the indexer returns null, and only the editor changes.
                System.Windows.Forms.Binding b = DataBindings["EditValue"];
                if (b != null)
                {
                    b.WriteValue();
                }
            }
        }

        #endregion
          
    }
}
