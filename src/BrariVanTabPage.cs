using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraTab;
using BrariVan.Application.Framework.WinForms.Properties;
using BrariVan.Core.Localization;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Derived from XtraTabPage, the BrariVanTabPage extends XtraTabPage in order to display a page tooltip and validate
    /// the data added to the pages.  Note that a BrariVanTabPage cannot directly contain controls, it is merely a container 
    /// for a single control.
    /// </summary>
    public class BrariVanTabPage : XtraTabPage, IMetadataLinkable, BrariVan.Utility.Common.IVersionable
    {
        /// <summary>
        /// Gets or sets the control to be displayed by this page.
        /// </summary>
        [Browsable      (false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Category        ("Behavior"),
        Description     ("Gets or sets the control to be displayed by this page.")]
        public Control PageContent
        {
            get
            {
                if (this.Controls.Count > 0)
                    return this.Controls[0];

                return null;
            }
            set
            {
                if (null != value)
                {
                    base.Controls.Clear();
                    base.Controls.Add(value);
                }
                else
                {
                    throw new ArgumentNullException("The control on a page cannot be null");
                }
            }
        }

        internal event EventHandler ValidationErrorIconChanged;
        
        const int TabPageAllMargin = 0;
        const int ErrorTooltipMetadataId = 446;
        const int WarningTooltipMetadataId = 7364;
        const int InfoTooltipMetadataId = 7365;
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool PageShowsInvalidIcon
        {
            get { return _pageShowsInvalidIcon; }
            set { _pageShowsInvalidIcon = value; }
        }
        bool _pageShowsInvalidIcon = true;

        /// <summary>
        /// Creates a tab page with the specified parameters.
        /// </summary>
        /// <param name="text">Text displayed on the tab page.</param>
        /// <param name="name">Name of the tab.  Must be unique.</param>
        /// <param name="control">UI control displayed on the tab page.</param>
        public BrariVanTabPage(string text, string name, Control control)
            : this(text, name, control, 0)
        {
        }

        public BrariVanTabPage(string text, string name, Control control, int version)
            : this()
        {
            // this is needed because by default windows forms containers don't draw a background in the designer.  HOWEVER, 
            // at run-time the panels are drawn a default one.  XTraTab pages are being treated as containers and the XTratTabControl
            // is not drawing the proper pages because of this.  The fix is to make all XTraPages container controls.
            this.SetStyle(ControlStyles.ContainerControl, true);

            // validate the input parameters
            if (null == text || text.Trim().Length == 0 ||
                null == name || name.Trim().Length == 0 ||
                null == control)
                throw new ArgumentException("Text, Name and control for a BrariVanTabPage must be valid values.");

            // this will persist the tab across user sessions
            base.Name = name;

            this.Text = text;

            Version = version;

            base.Controls.Add(control);
            this.PageContent.Margin  = new System.Windows.Forms.Padding(0);
            this.PageContent.Padding = new System.Windows.Forms.Padding(10, 10, 5, 10);
            this.PageContent.Dock    = DockStyle.Fill;
        }

        /// <summary>
        /// Creates a blank BrariVanTabPage.
        /// </summary>
        public BrariVanTabPage() : base()
        {
        }

        /// <summary>
        /// Validates any child content.
        /// </summary>
        /// <param name="e">Cancel Event.</param>
        protected override void OnValidating(CancelEventArgs e)
        {
            // the base implementation will cause the page to validate it's child controls, and
            // so that we don't have to call ValidateChildren() in each dialog to get the tab
            // page's children validated.
            base.OnValidating(e);

            ContainerControl contentContainer = this.PageContent as ContainerControl;
            if (contentContainer != null && contentContainer.IsHandleCreated)
            {
                // should we call Validate() instead?  Right now Validate doesn't do anything,
                // but if it ever does, that should validate ourselves but not our children
                contentContainer.ValidateChildren();
            }
        }

        protected override void SetVisibleCore(bool isVisible)
        {
            if (isVisible)
            {
                BrariVanForm form = FindForm() as BrariVanForm;
                bool isFirstTimeCreated = null != form && null != this.PageContent && !this.PageContent.IsHandleCreated;
                bool formerIsDirty = true; // avoid "possibly uninitialized variable" warning
                if (isFirstTimeCreated)
                {
                    // By setting ourselves dirty, we make sure that when the controls get defaulted, the 
                    // dirty flag won't get set to false.  However, since setting ourselves dirty will cause
                    // an auto-save even if nothing is dirty, we need to only do it the first time, which is 
                    // when the controls get created.
                    formerIsDirty = form.IsDirty;
                    UiUtils.LockWindowUpdate(form.Handle);
                }
                if (isFirstTimeCreated)
                {
                    try
                    {
                        base.SetVisibleCore(isVisible);
                        if (isFirstTimeCreated && this.PageContent.IsHandleCreated && (form is BrariVanDetailWindow))
                        {
                            ((BrariVanDetailWindow) form).SetControlDefaults(this.PageContent as IMetadataContainable);
                        }
                    }
                    finally
                    {
                        UiUtils.LockWindowUpdate(IntPtr.Zero);
                    }
                }
                else
                {
                    base.SetVisibleCore(isVisible);
                }

                if (isFirstTimeCreated)
                {
                    form.IsDirty = formerIsDirty;
                }
            }
            else
            {
                base.SetVisibleCore(isVisible);
            }
        }

        /// <summary>
        /// Sets error icons and tooltips
        /// </summary>
        internal void UpdateValidationIcon()
        {
            this.Image = null;
            this.Tooltip = string.Empty;
            BrariVanForm form = this.FindForm() as BrariVanForm;
            if (null != form)
            {
                ValidatorList validators = ValidatorManager.GetValidators(form, this, ValidationDepth.All);
                if (validators.Count > 0)
                {
                    validators.Sort(delegate(BaseValidator v1, BaseValidator v2)
                    {
                        return v1.ValidationStatus.CompareTo(v2.ValidationStatus);
                    });
                    BaseValidator lastValidator = validators[validators.Count - 1];
                    ILocalizer l = Localization.GetDefaultLocalizer();
                    switch (lastValidator.ValidationStatus) 
                    {
                        case ControlValidationStatus.OK:
                            break;
                        case ControlValidationStatus.Info:
                            this.Image = Resources.Info14x14;
                            this.Tooltip = l[InfoTooltipMetadataId];
                            break;
                        case ControlValidationStatus.Warning:
                            this.Image = Resources.Warning14x14;
                            this.Tooltip = l[WarningTooltipMetadataId];
                            break;
                        case ControlValidationStatus.Error:
                            this.Image = Resources.Error14x14;
                            this.Tooltip = l[ErrorTooltipMetadataId];
                            break;
                    }
                }
            }
            this.OnValidationErrorIconChanged();
        }

        protected virtual void OnValidationErrorIconChanged()
        {
            if (ValidationErrorIconChanged != null)
            {
                ValidationErrorIconChanged(this, EventArgs.Empty);
            }
        }

        #region IMetadataLinkable Members

        [ReadOnly(true), Browsable(false)]
        public virtual string Label
        {
            get
            {
                return this.Text;
            }
            set
            {
                this.Text = value;
            }
        }

        [ReadOnly(true), Browsable(false)]
        public virtual string Mask
        {
            get
            {
                return "Undefined";
            }
            set { }
        }

        [ReadOnly(true), Browsable(false)]
        public virtual string DataType
        {
            get
            {
                return  "Undefined";
            }
            set { }
        }

        [ReadOnly(true), Browsable(false)]
        public virtual string DefaultValue
        {
            get
            {
                return "Undefined"; 
            }
            set { }
        }

        [ReadOnly(true), Browsable(false)]
        public virtual int MaxFieldLength
        {
            get
            {
                // indicator to use dynamic type's max field length
                return -1; 
            }
            set { }
        }

        public virtual void SetToolTip(string toolTipText)
        {
        }

        public virtual void SetHelp(string helpText)
        {
        }

        string IMetadataLinkable.AccessibleDefaultActionDescription
        {
            get 
            {
                return base.AccessibleDefaultActionDescription;
            }
            set
            {
                base.AccessibleDefaultActionDescription = value;
            }
        }

        string IMetadataLinkable.AccessibleDescription
        {
            get
            {
                return base.AccessibleDescription;
            }
            set
            {
                base.AccessibleDescription = value;
            }
        }

        string IMetadataLinkable.AccessibleName
        {
            get
            {
                return base.AccessibleName;
            }
            set
            {
                base.AccessibleName = value;
            }
        }

        #endregion

        #region IVersionable Members

        System.IComparable BrariVan.Utility.Common.IVersionable.Version
        {
            get { return Version; }
        }

        private int _version = 0;
        [DefaultValue(0)]
        public int Version
        {
            get { return _version; }
            set { _version = value; }
        }

        #endregion
        
        /// <summary>
        /// If the given control's parent (or grandparent or great-grandparent, etc.) is a 
        /// BrariVanTabPage that has not yet been created,
        /// then briefly makes it visible so that it gets created.
        /// 
        /// This is useful because TabPages (derived from XtraTabPage) are weird in that 
        /// one can ask XtraTabPage.Controls.Contains(thisTemplateView) and the return
        /// is true, but the presence of the template view within the tab page doesn't
        /// mean that it'll ever get created.  Say you try to do a loop like:
        /// foreach (Control c in this.Controls){ 
        ///     IMetadata m = c as IMetadata;
        ///     if (m != null){ m.PopMetadata(); }
        /// }
        /// A call to PopMetadata() does nothing when the control doesn't have a handle.
        /// </summary>
        /// <param name="control"></param>
        public static void EnsureParentTabPageIsLoaded(Control control)
        {
            if (!control.Created)
            {
                Control parent = FindTopNonCreatedParent(control);
                if (parent is BrariVanTabPage && !GetAnyDisposingInHierarchy(control))
                {
                    parent.SuspendLayout();
                    try
                    {
                        parent.Visible = true;
                        parent.Visible = false;
                    }
                    finally
                    {
                        parent.ResumeLayout();
                    }
                }
            }
        }

        private static Control FindTopNonCreatedParent(Control control)
        {
            if (!control.Created)
            {
                for (Control parent = control; parent != null; parent = parent.Parent)
                {
                    Control grandpa = parent.Parent;
                    // Final check verifies that grandpa's hierarchy isn't broken.  If you call PopMetaData()
                    // before making all panels etc. visible, then your PopMetaData() call will walk through
                    // the parents, thinking that they are all created.  Wrong.
                    if (grandpa != null && grandpa.Created)
                    {
                        return parent;
                    }
                }
            }
            return null;
        }

        private static bool GetAnyDisposingInHierarchy(Control control)
        {
            for (Control crntNode = control; crntNode != null; crntNode = crntNode.Parent)
            {
                if (crntNode.Disposing)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
