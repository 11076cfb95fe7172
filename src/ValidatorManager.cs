/*
 * Keeps a static registry of validators for each BrariVanForm and turns their statuses into visible
 * markers. Register and RegisterCustomValidator add validators, unwrapping BrariVanLabeledControl
 * so the inner control is checked. GetValidators returns a form's list, optionally filtered to a
 * container. UpdateErrorProvider clears the three providers on a validator's control, shows the
 * message of the highest status among all validators on that control, and refreshes the enclosing
 * tab page's icon. UnRegister drops validators and removes a form's entry once it has none.
 */
namespace BrariVan.Application.Framework.WinForms
{
    using BrariVan.Utility.Common;

    /// <summary>
    /// This class is a utility that register validators.
    /// </summary>
    public static class ValidatorManager
    {
        /// <summary>
        /// Register <see cref="BaseValidator"/> to the forms.
        /// </summary>
        /// <param name="validator">The validator to register.</param>
        /// <param name="controlToValidate">The control to validate.</param>
        public static void Register(BaseValidator validator, System.Windows.Forms.Control controlToValidate)
        {
            // The validator is filed under its own ParentBrariVanForm before its control is set, so
            // the form key comes from the validator, not from the control passed in.
            Register(validator, validator.ParentBrariVanForm);
            if (controlToValidate is BrariVanLabeledControl)
            {
                // For a labeled wrapper the inner editing control is validated, and the wrapper's
                // error icon alignment and padding are copied so the icon sits where the wrapper
                // places it.
                BrariVanLabeledControl editingControl = (BrariVanLabeledControl)controlToValidate;
                validator.ControlToValidate = editingControl.Control;
                validator.SetIconAlignment(editingControl.ErrorIconAlignment);
                validator.SetIconPadding(editingControl.ErrorIconPadding);
            }
            else
            {
                validator.ControlToValidate = controlToValidate;
            }                                    
        }

        /// <summary>
        /// Register <see cref="BaseValidator"/> to the forms.
        /// </summary>
        /// <param name="validator">The validator to register.</param>
        /// <param name="hostingForm">The hosting form of the validator.</param>
        internal static void Register(BaseValidator validator, BrariVanForm hostingForm)
        {
            // A form's list is created on its first registration. List.Add does not check for
            // duplicates, so registering the same validator twice stores it twice.
            if (_validators.ContainsKey(hostingForm) == false)
            {
                _validators.Add(hostingForm, new ValidatorList());
            }

            ValidatorList validatorsForCurrentForm = _validators[hostingForm];
            validatorsForCurrentForm.Add(validator);            
        }

        /// <summary>
        ///  Registers a validator and configures it on the specified hosting form.
        /// </summary>
        /// <param name="hostingForm">The hosting form where we want the validator to be registered.</param>
        /// <param name="control">The control to which the validator will hook on.</param>
        /// <param name="errorMessageMetadataId">The error message the validator will throw.</param>
        /// <param name="validatingEventHandler">The validating event handler that will proceed the validation logic.</param>
        /// <returns>The registered CustomValidator.</returns>
        public static CustomValidator RegisterCustomValidator(BrariVanForm hostingForm, 
            System.Windows.Forms.Control control, 
            int errorMessageMetadataId,
            CustomValidator.ValidatingEventHandler validatingEventHandler)
        {
            System.Windows.Forms.Control controlToValidate = control;
            if (control is BrariVanLabeledControl)
            {
                // Same unwrapping as Register, done before construction because CustomValidator
                // takes its control in the constructor.
                controlToValidate = ((BrariVanLabeledControl)control).Control;
            }

            CustomValidator validator = new CustomValidator(hostingForm, controlToValidate);    
            // A value of -1 skips the localized lookup and leaves ErrorMessage untouched.
            if (errorMessageMetadataId != -1)
            {
                validator.ErrorMessage = BrariVan.Core.Localization.Localization.GetDefaultLocalizer().GetLabelLocalized(errorMessageMetadataId);
            }
            // A null handler still registers the validator, which then returns the enum's default
            // status on every run because nothing sets it.
            if (validatingEventHandler != null)
            {
                validator.Validating += validatingEventHandler;
            }
            Register(validator, hostingForm);
            return validator;
        }

        /// <summary>
        /// Removes the validator from the forms' list.
        /// </summary>
        /// <param name="validator">The BaseValidator to remove.</param>
        /// <param name="hostingForm">The hosting form of the validator.</param>
        public static void UnRegister(BaseValidator validator, BrariVanForm hostingForm)
        {            
            // The form must already be registered, since the dictionary indexer throws
            // KeyNotFoundException for an unknown form.
            ValidatorList validatorsForCurrentForm = _validators[hostingForm];
            // The validator is disconnected and removed before UpdateErrorProvider runs, so the
            // control's markers are recomputed from the validators that remain. If none remain,
            // the control is left cleared.
            validator.DisconnectValidation();
            validatorsForCurrentForm.Remove(validator);
            UpdateErrorProvider(validator);

            // Dropping the empty list makes GetValidators fall back to a fresh empty list for this
            // form.
            if (validatorsForCurrentForm.Count == 0)
            {
                _validators.Remove(hostingForm);
            }
        }

        /// <summary>
        /// Removes all validators from the list with the specified form instance.
        /// </summary>
        /// <param name="hostingForm">The hosting BrariVanForm instance.</param>
        public static void UnRegister(BrariVanForm hostingForm)
        {
            // An unknown form is ignored, so calling this again for the same form does nothing.
            if (_validators.ContainsKey(hostingForm))
            {                
                ValidatorList validatorsForCurrentForm = _validators[hostingForm];
                validatorsForCurrentForm.Clear();
                _validators.Remove(hostingForm);
            }
        }

        /// <summary>
        /// Gets the list of validators for the hosting form.
        /// </summary>
        /// <param name="hostingForm">The host form of the validators.</param>
        /// <returns>The list of validators.</returns>
        public static ValidatorList GetValidators(BrariVanForm hostingForm)
        {
            ValidatorList validators;
            // A registered form gets its live list, so adding to or removing from it changes the
            // registry. An unregistered form gets a new empty list that is not stored.
            if (_validators.ContainsKey(hostingForm))
            {
                validators = _validators[hostingForm];
            }
            else
            {
                validators = new ValidatorList(); 
            }
            return validators;
        }
        
        /// <summary>
        /// Gets the list of validators for the form matching the specified container.
        /// </summary>
        /// <param name="hostingForm">The host form of the validators.</param>
        /// <param name="container">The container for which we want the validators.</param>
        /// <param name="validationDepth">The validation depth.</param>
        /// <returns>The list of validators.</returns>
        public static ValidatorList GetValidators(BrariVanForm hostingForm, System.Windows.Forms.Control container, ValidationDepth validationDepth)
        {
            ValidatorList validators = GetValidators(hostingForm);
            ValidatorList selectedValidators = new ValidatorList();

            foreach (BaseValidator validator in validators)
            {
                // Validators whose control doesn't sit under container at the requested depth are
                // skipped. The result is a new list, so changing it leaves the registry alone.
                if (IsParent(container, validator.ControlToValidate, validationDepth))
                {
                    selectedValidators.Add(validator);
                }
            }
            
            return selectedValidators;
        }

        /// <summary>
        /// Updates the form's errorprovider.
        /// </summary>
        /// <param name="validator">The validator.</param>
        public static void UpdateErrorProvider(BaseValidator validator)
        {
            ValueUtility.AssertNotNullObject("validator", validator);
            // All three providers are cleared first so a marker from an earlier status doesn't
            // linger, for example when a Warning becomes OK.
            validator.ParentBrariVanForm.ErrorProvider.SetError(validator.ErrorProviderControl, null);
            validator.ParentBrariVanForm.WarningProvider.SetError(validator.ErrorProviderControl, null);
            validator.ParentBrariVanForm.InfoProvider.SetError(validator.ErrorProviderControl, null);

            // Every validator on the same control is gathered, because several checks (say,
            // required and range) can share one control while only one marker is shown for it.
            System.Collections.Generic.List<BaseValidator> foundValidator = 
            GetValidators(validator.ParentBrariVanForm).FindAll(
                delegate(BaseValidator v) { return v.ControlToValidate == validator.ControlToValidate; });

            if (foundValidator.Count > 0)
            {
                // Sorting ascending by the enum's underlying value puts the highest status last,
                // and that validator's message is the one shown. Among equal statuses the chosen
                // message is not fixed, because List.Sort is not stable.
                foundValidator.Sort(delegate(BaseValidator v1, BaseValidator v2) { return v1.ValidationStatus.CompareTo(v2.ValidationStatus); });
                BaseValidator lastValidator = foundValidator[foundValidator.Count - 1];
                switch (lastValidator.ValidationStatus)
                {
                // OK shows nothing, since the providers were already cleared above.
                case ControlValidationStatus.OK:
                    break;                    
                case ControlValidationStatus.Error:
                    validator.ParentBrariVanForm.ErrorProvider.SetError(validator.ErrorProviderControl, lastValidator.ErrorMessage);
                    break;
                case ControlValidationStatus.Warning:
                    validator.ParentBrariVanForm.WarningProvider.SetError(validator.ErrorProviderControl, lastValidator.ErrorMessage);
                    break;
                case ControlValidationStatus.Info:
                    validator.ParentBrariVanForm.InfoProvider.SetError(validator.ErrorProviderControl, lastValidator.ErrorMessage);
                    break;
                default:
                    break;
                }
            }
                        
            // Runs even when no validator remains on the control, so the tab page recalculates its
            // icon after an UnRegister as well.
            BrariVanTabPage tabPage = UiUtils.FindParent<BrariVanTabPage>(validator.ControlToValidate);
            if (tabPage != null)
            {
                tabPage.UpdateValidationIcon();
            }            
        }

        /// <summary>
        /// Indicates if there's warning in this form or if there's information to show in this form.
        /// </summary>
        /// <param name="hostingForm">The hosting brarivanform to validate.</param>
        /// <returns>
        ///  True if there is warning messages in the form.
        /// </returns>
        public static bool FormHasWarnings(BrariVanForm hostingForm)
        {
            ValueUtility.AssertNotNullObject("hostingForm", hostingForm);

            ValidatorList validators = GetValidators(hostingForm);
            // Only Warning counts: a form whose validators report only Error, Info or OK returns
            // false.
            BaseValidator warning = validators.Find(delegate(BaseValidator validator) { return validator.ValidationStatus == ControlValidationStatus.Warning; });
            return warning != null;
        }        
        
        /// <summary>
        /// Indicates if the child is nested inside the container, if the control is an indirect or direct child.
        /// </summary>
        /// <param name="parent">The container of the child.</param>
        /// <param name="child">The tested child.</param>
        /// <param name="validationDepth">The validation depth.</param>
        /// <returns>True if it is a nested child.</returns>
        private static bool IsParent(System.Windows.Forms.Control parent, System.Windows.Forms.Control child, ValidationDepth validationDepth)
        {
            // ContainerOnly depth accepts only a direct child. A text box in a panel on a tab page is not
            // a child of the tab page at this depth.
            if (validationDepth == ValidationDepth.ContainerOnly)
            {
                return child.Parent == parent;
            }

            // Every other depth walks up the Parent chain starting at child itself. At these
            // depths the text box in that panel does match the tab page, and a container equal to
            // the control matches too.
            for (System.Windows.Forms.Control c = child; c != null; c = c.Parent)
            {
                if (c == parent)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Static and shared by every form. An entry, and the form that keys it, stays referenced
        /// here until UnRegister removes it.
        /// </summary>
        private static System.Collections.Generic.Dictionary<BrariVanForm, ValidatorList> _validators = new System.Collections.Generic.Dictionary<BrariVanForm, ValidatorList>();
    }
}
