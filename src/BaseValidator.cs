using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text;
using System.Globalization;
using BrariVan.Utility.Common;

#pragma warning disable 0067

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Represents a <see cref="BaseValidator"/>. 
    /// </summary>
    public abstract class BaseValidator : Component
    {
        private const int DefaultErrorIconPadding = 2;

        /// <summary>
        /// Occurs after the validation completes
        /// </summary>
        public event EventHandler Validated;

        #region property private fields
        private Control _controlToValidate;
        private Control _controlToValidateContainer;
        private Control _errorProviderControl;
        private string _errorMessage;
        private BrariVanForm _parentBrariVanForm;

        private ControlValidationStatus _validationStatus;
        private string _flattenedTabIndex;
        #endregion

        #region property proxy methods
        private ErrorProvider ErrorProvider
        {
            get { return _parentBrariVanForm.ErrorProvider; }
        }

        private ErrorProvider WarningProvider
        {
            get { return _parentBrariVanForm.WarningProvider; }
        }

        private ErrorProvider InfoProvider
        {
            get { return _parentBrariVanForm.InfoProvider; }
        }
        #endregion

        #region property methods
        /// <summary>
        /// Gets the currently parent <see cref="BrariVanForm"/> of the <see cref="BaseValidator"/>.
        /// </summary>
        public BrariVanForm ParentBrariVanForm
        {
            get { return _parentBrariVanForm; }
        }

        /// <summary>
        /// Sets or returns the <see cref="Control"/> associated with <see cref="ErrorProvider"/> 
        /// that is used to display the <see cref="ErrorMessage"/>.
        /// </summary>
        public Control ErrorProviderControl
        {
            get { return _errorProviderControl; }
            set
            {
                _errorProviderControl = value;
                if (_errorProviderControl != null && !DesignMode)
                {
                    ErrorProvider.SetIconPadding(_errorProviderControl, DefaultErrorIconPadding);
                    WarningProvider.SetIconPadding(_errorProviderControl, DefaultErrorIconPadding);
                    InfoProvider.SetIconPadding(_errorProviderControl, DefaultErrorIconPadding);
                }
            }
        }

        /// <summary>
        /// Sets or returns the text for the error message.
        /// </summary>
        [Category("Appearance"), DefaultValue(""),
        Description("Sets or returns the text for the error message.")]
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }


        /// <summary>
        /// Sets or returns the input control to validate.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(null)]
        [Description("Sets or returns the input control to validate.")]
        [TypeConverter(typeof(ValidatableControlConverter))]
        public virtual Control ControlToValidate
        {
            get { return _controlToValidate; }
            set
            {
                if (_controlToValidate != null)
                {
                    _controlToValidate.Validating -= ControlToValidateValidating;
                }
                _controlToValidate = value;
                _errorProviderControl = value;
                if (_controlToValidate != null && !DesignMode)
                {
                    _controlToValidate.Validating += ControlToValidateValidating;
                }
            }
        }

        /// <summary>
        /// Returns the container (parent) of the input control to validate.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(null)]
        [Description("Returns the container (parent) of the input control to validate.")]
        public virtual Control ControlToValidateContainer
        {
            get
            {
                return (_controlToValidateContainer == null) && (ControlToValidate != null)
                    ? ControlToValidate.Parent : _controlToValidateContainer;
            }
            protected set { _controlToValidateContainer = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ControlValidationStatus ValidationStatus
        {
            get { return _validationStatus; }
            private set
            {
                if (_validationStatus != value)
                {
                    _validationStatus = value;
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public decimal FlattenedTabIndex
        {
            get
            {
                if (_flattenedTabIndex == null)
                {
                    StringBuilder builder = new StringBuilder();
                    for (Control control = _controlToValidate; control != null; control = control.Parent)
                    {
                        string tabIndex = control.TabIndex.ToString("D3", CultureInfo.InvariantCulture);
                        builder.Insert(0, tabIndex);
                    }
                    // pad with 0. so that cheap dumb string comparisons are accurate
                    builder.Insert(0, "0.");
                    _flattenedTabIndex = builder.ToString();
                }
                return decimal.Parse(_flattenedTabIndex, CultureInfo.InvariantCulture);
            }
        }
        #endregion

        #region constructors
        /// <summary>
        /// Constructs a <see cref="BaseValidator"/>
        /// </summary>
        /// <param name="parentBrariVanForm">Container in which it will be displayed.</param>
		protected BaseValidator(BrariVanForm parentBrariVanForm)
        {
            ValueUtility.AssertNotNullObject("parentBrariVanForm", parentBrariVanForm);
            _parentBrariVanForm = parentBrariVanForm;
        }
        #endregion

        #region internal and protected methods
        /// <summary>
        /// Sets the new padding in pixels for the icon displayed by this control.
        /// </summary>
        internal void SetIconPadding(int errorIconPadding)
        {
            ErrorProvider.SetIconPadding(_errorProviderControl, errorIconPadding);
            WarningProvider.SetIconPadding(_errorProviderControl, errorIconPadding);
            InfoProvider.SetIconPadding(_errorProviderControl, errorIconPadding);
        }

        internal void SetIconAlignment(ErrorIconAlignment alignment)
        {
            if (_errorProviderControl != null)
            {
            ErrorProvider.SetIconAlignment(_errorProviderControl, alignment);
            WarningProvider.SetIconAlignment(_errorProviderControl, alignment);
            InfoProvider.SetIconAlignment(_errorProviderControl, alignment);
        }
        }

        /// <summary>
        /// Causes us to get disconnected from controlToValidate events; called on
        ///  <see cref="BrariVanTabPage.Dispose"/> 
        /// </summary>
        internal void DisconnectValidation()
        {
            if (_controlToValidate != null)
            {
            _controlToValidate.Validating -= ControlToValidateValidating;
            ErrorProvider.SetError(_errorProviderControl, null);
            WarningProvider.SetError(_errorProviderControl, null);
            InfoProvider.SetError(_errorProviderControl, null);
        }
        }

        /// <summary>
        /// Derived classes override this method to perform the validation logic.
        /// When implementing this method, it is expected all logic will go here.
        /// </summary>
        /// <returns><see cref="ControlValidationStatus"/></returns>
        protected abstract ControlValidationStatus ValidateCore();

        /// <summary>
        /// Calls <see cref="ValidateCore"/> to actually perform the validation, then it sets
        /// the ErrorProvider to the right values (using ParentBrariVanForm.ErrorProvider) so that
        /// it displays the error icon and error message properly.
        /// </summary>
        public void Validate()
        {
            ValidationStatus = ValidateCore();
            if(ValidationStatus != ControlValidationStatus.OK)
            {
                UpdateErrorIconPadding();
            }
            ValidatorManager.UpdateErrorProvider(this);
            OnValidated(EventArgs.Empty);
        }
        #endregion

        #region object implementations
        /// <summary>
        /// Returns the <see cref="ErrorMessage"/>
        /// </summary>
        /// <returns>The string representation of this instance</returns>
        public override string ToString()
        {
            return ErrorMessage;
        }
        #endregion

        #region save keyboard and focus position
        private void UpdateErrorIconPadding()
        {
            //update icon padding based on client requirements
            if (_errorProviderControl != null && _errorProviderControl.Parent is BrariVanLabeledControl)
            {
                int dynamicIconPadding = ((BrariVanLabeledControl)(_errorProviderControl.Parent)).ErrorIconPadding;
                ErrorProvider.SetIconPadding(_errorProviderControl, dynamicIconPadding);
                WarningProvider.SetIconPadding(_errorProviderControl, dynamicIconPadding);
                InfoProvider.SetIconPadding(_errorProviderControl, dynamicIconPadding);
            }
        }

        /// <summary>
        /// This is INTERNAL USE ONLY: it represents what BrariVanTabPage needs to change the
        /// keyboard and focus position during validation.
        /// </summary>
        private void OnValidated(EventArgs e)
        {
            if (Validated != null)
            {
                Validated(this, e);
            }
        }

        private void ControlToValidateValidating(object sender, CancelEventArgs e)
        {
            BrariVanTabPage.EnsureParentTabPageIsLoaded(ControlToValidate);
            Validate();
            if (e.Cancel == false)
            {
                e.Cancel = ValidationStatus == ControlValidationStatus.Error;
            }
        }

        #endregion
    }
}
