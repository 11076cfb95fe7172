/*
 * Design-time component that tidies the layout of the form or user control being designed.
 * FormatTableLayoutUserControl first collects every TableLayoutPanel reachable through group boxes
 * and scrollable controls and hands each one to a single, lazily created
 * TableLayoutPanelOrganizer. It then walks the root's direct children in vertical order, recursing
 * into group boxes, and passes each recognised container to a ContainerFormatter along with the
 * container formatted just above it. The root comes from the designer host and is cached, and
 * IsSettingTabIndexes is copied into every organizer and formatter before it runs. Any failure is
 * caught and shown in a dialog rather than thrown to the designer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// The designer type is named by string, so this assembly needs no compile-time reference to
    /// the design assembly.
    /// </summary>
    [Designer("BrariVan.Application.Framework.WinForms.TableLayoutOrganizerDesigner, BrariVan.Application.Framework.WinForms.Design", typeof(IDesigner))]
    public class TableLayoutOrganizer : Component
    {
        #region Private Fields

        /// <summary>
        /// Thrown when the method is called outside design mode, then caught by the outer handler,
        /// so the user sees it as a dialog rather than as an exception.
        /// </summary>
        private const string cannotInvokeIfNotInDesignMode = "The TableLayoutOrganizer FormatTableLayoutUserControl() method\nmay only be invoked while in design mode.\n\nStopping.";
        private const string noTableLayoutsFound = "No TableLayoutPanels could be found.\n\nStopping.";
        private TableLayoutPanelOrganizer _tableLayoutPanelFormatter;
        /// <summary>
        /// Defaults to true. It is copied into the panel organizer, which leaves every TabIndex
        /// alone when it is false, and into each container formatter.
        /// </summary>
        private bool _isSettingTabIndexes = true;
        private bool? _isHostingControlContainerAForm;
        private ContainerControl _hostingContainerControl;
        private IContainer components;

        #endregion

        #region Public Properties

        public bool IsSettingTabIndexes
        {
            get { return _isSettingTabIndexes; }
            set { _isSettingTabIndexes = value; }
        }

        /// <summary>
        /// Null only before the first read. The getter fills it in and caches the result, so a
        /// missing (null) root gives false, and that false is kept for later reads as well.
        /// </summary>
        public bool? IsHostingControlContainerAForm
        {
            get
            {
                if (!_isHostingControlContainerAForm.HasValue)
                {
                    _isHostingControlContainerAForm = HostingContainerControl is Form;
                }
                return _isHostingControlContainerAForm;
            }
        }

        [Browsable(false)]
        public ContainerControl HostingContainerControl
        {
            get
            {
                // Looked up only in design mode, through IDesignerHost. The root is cached once it
                // is found. Outside design mode, or when there is no host or the root is not a
                // ContainerControl, this returns null and the lookup is retried on the next read.
                if (_hostingContainerControl == null && DesignMode)
                {
                    IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
                    if (host != null)
                    {
                        _hostingContainerControl = host.RootComponent as ContainerControl;
                    }
                }
                return _hostingContainerControl;
            }
        }

        private TableLayoutPanelOrganizer TableLayoutPanelFormatter
        {
            get
            {
                // One organizer is reused for every panel. Its target and tab-index flag are
                // reassigned before each panel in FormatTableLayoutPanel.
                if (_tableLayoutPanelFormatter == null)
                {
                    _tableLayoutPanelFormatter = new TableLayoutPanelOrganizer();
                }
                return _tableLayoutPanelFormatter;
            }
        }

        #endregion

        #region Constructors

        public TableLayoutOrganizer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// When a container is given, the component adds itself to it, so it is disposed along with
        /// the designer's components.
        /// </summary>
        public TableLayoutOrganizer(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }
            InitializeComponent();
        }

        #endregion

        #region Public Methods

        public void FormatTableLayoutUserControl()
        {
            try
            {
                // Run-time calls are rejected. The exception is caught by the outer handler and
                // shown as a dialog.
                if (!DesignMode)
                {
                    throw new InvalidOperationException(cannotInvokeIfNotInDesignMode);
                }

                // Panels are formatted before the container pass, so the containers are positioned
                // around panels whose rows, columns and margins are already set. If no panel
                // exists, nothing else is changed.
                if (!FindAndFormatAllTableLayoutPanels())
                {
                    TDE.ShowDialog(noTableLayoutsFound, "Table Layout", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                try
                {
                    // Suspending the root's layout batches all the moves and resizes below. The
                    // finally block resumes it with an immediate layout even if formatting throws.
                    HostingContainerControl.SuspendLayout();

                    if (HostingContainerControl is Form)
                    {
                        (HostingContainerControl as Form).Padding = TableLayoutOrganizerConfiguration.FormPadding;
                    }

                    FormatTopLevelContainers(HostingContainerControl);

                    if (HostingContainerControl is UserControl)
                    {
                        //THIS FIXES A WEIRD PROBLEM: While the form being designed is a UserControl, the UserControl's Height
                        //is set to the Form's height when the UserControl is not the selected tab of a TabControl; but when the
                        //UserControl is the selected tab of a TabControl, we assume the UserControl takes the entire space of
                        //the TabControl.
                        SetControlHeight(HostingContainerControl);
                    }

                }
                catch (Exception)
                {
                    // Rethrows unchanged once finally has resumed layout, so the outer catch can
                    // report it.
                    throw;
                }
                finally
                {
                    HostingContainerControl.ResumeLayout(true);
                }
            }
            catch (Exception ex)
            {
                // The dialog text includes both the short message and the full exception text with
                // its stack trace.
                string message = string.Format("The TableLayoutOrganizer caught the following unhandled exception:\n\nMessage: {0}\n\nException: {1}", ex.Message, ex.ToString());
                TDE.ShowDialog(message, "Table Layout Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private bool FindAndFormatAllTableLayoutPanels()
        {
            // A count of zero makes the caller show the no-panels dialog and stop.
            ArrayList tableLayoutPanelList = FindAllTableLayoutPanelsWithinControl(HostingContainerControl);

            if (tableLayoutPanelList.Count == 0)
            {
                return false;
            }

            foreach (TableLayoutPanel tableLayoutPanel in tableLayoutPanelList)
            {
                FormatTableLayoutPanel(tableLayoutPanel);
            }

            return true;
        }

        /// <summary>
        /// Depth-first search over the children. A TableLayoutPanel is collected but not searched
        /// inside, so panels nested within a panel are not returned. Group boxes and every other
        /// ScrollableControl are searched; the TableLayoutPanel test comes first even though that
        /// type is itself scrollable. A null container gives an empty list.
        /// </summary>
        public ArrayList FindAllTableLayoutPanelsWithinControl(Control controlContainer)
        {
            ArrayList result = new ArrayList();

            if (controlContainer != null)
            {
                foreach (Control control in controlContainer.Controls)
                {
                    if (control is TableLayoutPanel)
                    {
                        result.Add(control);
                    }
                    else if (control is GroupBox || control is ScrollableControl)
                    {
                        ArrayList foundTableLayoutPanelsInGroupBox = FindAllTableLayoutPanelsWithinControl(control);
                        result.AddRange(foundTableLayoutPanelsInGroupBox);
                    }
                }
            }

            return result;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Formats one level of children from top to bottom. Each group box is formatted inside
        /// first and, like every other type on the configuration list, is then given to a
        /// formatter. ControlIndex and IsBottommostControl count every child in the sorted list,
        /// formatted or not. theAboveControl advances only past formatted controls, so any unlisted
        /// children between two containers are passed over.
        /// </summary>
        private void FormatTopLevelContainers(Control topLevelContainer)
        {
            // we need to sort the controls by position
            // we have to do this since LayoutEngine
            // moves the controls in such a way that we can not rely
            // on the containers child control collections to provide the controls in order.
            SortedList<int, Control> controlsIndexedByVerticalPosition = GetControlsSortedByVerticalPosition(topLevelContainer);
            Control theAboveControl = null;

            // all top level containers need to be positioned at their correct location
            foreach (Control control in controlsIndexedByVerticalPosition.Values)
            {
                bool isGroupBox = control is GroupBox;

                if (isGroupBox)
                {
                    FormatTopLevelContainers(control);
                }

                if (IsFormattableTopLevelContainerControl(control))
                {
                    // IndexOfValue searches linearly and returns the control's rank in vertical
                    // order, not its key.
                    int controlIndex = controlsIndexedByVerticalPosition.IndexOfValue(control);
                    bool isBottommostControl = controlIndex == controlsIndexedByVerticalPosition.Count - 1;
                    ContainerFormatter formatter = ContainerFormatterFactory.CreateContainerFormatter(control);

                    formatter.ControlIndex = controlIndex;
                    formatter.IsBottommostControl = isBottommostControl;
                    formatter.TheAboveControl = theAboveControl;
                    formatter.IsSettingTabIndex = IsSettingTabIndexes;
                    formatter.FormatAsContainer();

                    theAboveControl = control;
                }
            }
        }

        private bool IsFormattableTopLevelContainerControl(Control control)
        {
            return TableLayoutOrganizerHelper.IsFormattableTopLevelContainerControl(control);
        }

        /// <summary>
        /// Keys are each child's Y coordinate, and a tie is pushed down one pixel at a time until a
        /// free key is found. Example: children at Y 10, 10 and 11 get keys 10, 11 and 12, in
        /// collection order. The keys are used only for ordering; the controls are not moved.
        /// </summary>
        private static SortedList<int, Control> GetControlsSortedByVerticalPosition(Control container)
        {
            SortedList<int, Control> result = new SortedList<int, Control>();
            foreach (Control control in container.Controls)
            {
                int verticalPosition = control.Location.Y;
                while (result.ContainsKey(verticalPosition))
                {
                    verticalPosition++;
                }
                result.Add(verticalPosition, control);
            }
            return result;
        }

        private void FormatTableLayoutPanel(TableLayoutPanel tableLayoutPanel)
        {
            // The shared organizer is retargeted and its flag refreshed on each call, so no state
            // from the previous panel is reused.
            TableLayoutPanelFormatter.TargetTableLayoutPanel = tableLayoutPanel;
            TableLayoutPanelFormatter.IsSettingTabIndexes = _isSettingTabIndexes;
            TableLayoutPanelFormatter.FormatTableLayoutPanel();
        }

        /// <summary>
        /// Adds up each child's height plus its top and bottom margins, then the parent's vertical
        /// padding. Example: children 100 and 50 tall, with bottom margins 15 and 0, inside padding
        /// of 10 and 10 give 115 + 50 + 20 = 185.
        /// </summary>
        private static void SetControlHeight(Control parentControl)
        {
            int controlHeight = 0;
            foreach (Control childControl in parentControl.Controls)
            {
                controlHeight += childControl.Height + childControl.Margin.Top + childControl.Margin.Bottom;
            }
            parentControl.Height = controlHeight + parentControl.Padding.Top + parentControl.Padding.Bottom;
        }

        #endregion

        #region Component Methods

        /// <summary>
        /// Disposes the container created in InitializeComponent together with the base component.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
