/*
 * Gathers a new work order's title, kind, assignee and priority over three pages and inserts the
 * work order on Finish. StepLogic tells the WizardDialog base the page order. The kind page's
 * Decision, "corrective" or "preventive", picks the next page, so a preventive order goes straight
 * to the summary. Each page is a nested UserControl that implements IWizardPanel. The summary page
 * holds the wizard and calls SaveWorkOrder from FinishWizard, which sets WorkOrderId. Title and
 * Corrective read the kind page's controls at the moment they are called.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Core.DataAccess;

namespace BrariVan.Example.WorkOrders
{
    /// <summary>
    /// The "New work order" wizard: the kind and title, then who and which priority (corrective work
    /// orders only: the step logic skips that page for preventive ones), then a summary whose Finish
    /// saves the work order.
    /// </summary>
    public class NewWorkOrderWizard : WizardDialog
    {
        /// <summary>
        /// Page names must match the pages' Name values, and the decision names on kindPage must
        /// match the strings KindPage.Decision returns, or the step logic cannot route between
        /// pages.
        /// </summary>
        private const string StepLogic =
            "<wizard>" +
            "<page name='kindPage' stepGroup='1' pageType='FirstPage' enabledButtons='Next' visibleButtons='Back,Next,Help'>" +
            "<titleMetadataId>90251</titleMetadataId><decision name='corrective' nextPage='detailsPage'/>" +
            "<decision name='preventive' nextPage='summaryPage'/></page>" +
            "<page name='detailsPage' stepGroup='2' enabledButtons='Back,Next' visibleButtons='Back,Next,Help'>" +
            "<titleMetadataId>90252</titleMetadataId><decision name='noDecision' nextPage='summaryPage'/></page>" +
            "<page name='summaryPage' stepGroup='3' pageType='LastPage' enabledButtons='Back,Finish' visibleButtons='Back,Finish,Help'>" +
            "<titleMetadataId>90253</titleMetadataId></page>" +
            "</wizard>";

        private readonly KindPage _kindPage = new KindPage();
        private readonly DetailsPage _detailsPage = new DetailsPage();
        /// <summary>
        /// Assigned in the constructor because SummaryPage needs this wizard, and a field
        /// initializer cannot use this.
        /// </summary>
        private readonly SummaryPage _summaryPage;

        public NewWorkOrderWizard()
        {
            _summaryPage = new SummaryPage(this);
            Name = "NewWorkOrderWizard";
            Text = "New work order";
        }

        /// <summary>The id of the work order Finish saved; 0 until then.</summary>
        public int WorkOrderId { get; private set; }

        /// <summary>
        /// All three panels are added before StepsLogicXmlString, whose XML refers to them by name.
        /// </summary>
        public override void AddingPages()
        {
            AddWizardPanel(_kindPage);
            AddWizardPanel(_detailsPage);
            AddWizardPanel(_summaryPage);
            StepsLogicXmlString = StepLogic;
        }

        private string Title
        {
            get { return _kindPage.TitleBox.Text; }
        }

        private bool Corrective
        {
            get { return _kindPage.Decision == "corrective"; }
        }

        private void SaveWorkOrder()
        {
            using (DBSession session = DBSession.OpenNew(TDE.Credentials).Connect())
            {
                // A preventive order stores priority 1 and no assignee, whatever the details page
                // holds; e.g. corrective "Pump", priority 4, assignee "tech1" inserts "Corrective:
                // Pump", 4, "tech1". The value ExecuteInsert returns becomes WorkOrderId.
                WorkOrderId = session.ExecuteInsert("INSERT INTO workorder (title, priority, assignedto) VALUES (@p0, @p1, @p2)",
                    (Corrective ? "Corrective: " : "Preventive: ") + Title,
                    Corrective ? (int)_detailsPage.Priority.Value : 1,
                    Corrective ? _detailsPage.AssignedTo.Text : null);
            }
        }

        /// <summary>A page of the wizard: a user control that moves on unless a rule of its own refuses.</summary>
        public class Page : UserControl, IWizardPanel
        {
            /// <summary>
            /// The default for pages with a single way forward; only KindPage overrides it.
            /// </summary>
            public virtual string Decision
            {
                get { return WizardPage.NoDecision; }
            }

            public bool WizardMode { get; set; }

            /// <summary>
            /// Virtual so that a page can refuse to move on by setting e.Cancel; KindPage does
            /// this.
            /// </summary>
            public virtual void NextPage(object sender, CancelEventArgs e)
            {
            }

            public void PreviousPage(object sender, CancelEventArgs e)
            {
            }

            public void StartProcess(object sender, CancelEventArgs e)
            {
            }

            public void StopProcess(object sender, CancelEventArgs e)
            {
            }

            public virtual void FinishWizard(object sender, CancelEventArgs e)
            {
            }

            /// <summary>
            /// Assumes the hosting form is a BrariVanForm; any other form makes the cast throw.
            /// </summary>
            public void Help(object sender, CancelEventArgs e)
            {
                ((BrariVanForm)FindForm()).Help(25);
            }

            /// <summary>
            /// The accessors drop every handler, so these events are never raised.
            /// </summary>
            public event EventHandler<ProcessStopEventArgs> ProcessStopped { add { } remove { } }

            public event EventHandler ProcessCanStart { add { } remove { } }

            public event EventHandler ProcessCanNotStart { add { } remove { } }

            /// <summary>
            /// Each row docks at the top and is brought to the front, so it docks after earlier
            /// rows and appears below them, in the order the rows were added. The field is returned
            /// so the caller can reach its row through Parent.
            /// </summary>
            protected Control AddRow(string caption, Control field)
            {
                FlowLayoutPanel row = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
                row.Controls.Add(new Label { Text = caption, AutoSize = true });
                row.Controls.Add(field);
                Controls.Add(row);
                row.BringToFront();
                return field;
            }
        }

        public class KindPage : Page
        {
            public readonly TextBox TitleBox = new TextBox { Width = 300 };
            public readonly RadioButton CorrectiveButton = new RadioButton { Text = "Corrective", Checked = true, AutoSize = true };
            public readonly RadioButton PreventiveButton = new RadioButton { Text = "Preventive", AutoSize = true };

            public KindPage()
            {
                Name = "kindPage";
                AddRow("Title (required):", TitleBox);
                // PreventiveButton joins CorrectiveButton's row, and sharing a container makes the
                // two radio buttons exclusive.
                AddRow("Kind:", CorrectiveButton).Parent.Controls.Add(PreventiveButton);
            }

            public override string Decision
            {
                // CorrectiveButton starts checked, so the decision is "corrective" until
                // Preventive is picked.
                get { return PreventiveButton.Checked ? "preventive" : "corrective"; }
            }

            public override void NextPage(object sender, CancelEventArgs e)
            {
                // Trim makes a title of only spaces count as empty; e.Cancel keeps the wizard on
                // this page.
                if (TitleBox.Text.Trim().Length == 0)
                {
                    e.Cancel = true;
                    TDE.ShowDialog("Enter the work order's title.", "New work order", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        public class DetailsPage : Page
        {
            public readonly TextBox AssignedTo = new TextBox { Width = 200 };
            /// <summary>
            /// The range is 1 to 5 with a default of 3; SaveWorkOrder casts the decimal Value to
            /// int.
            /// </summary>
            public readonly NumericUpDown Priority = new NumericUpDown { Minimum = 1, Maximum = 5, Value = 3 };

            public DetailsPage()
            {
                Name = "detailsPage";
                AddRow("Assigned to:", AssignedTo);
                AddRow("Priority:", Priority);
            }
        }

        public class SummaryPage : Page
        {
            private readonly NewWorkOrderWizard _wizard;
            private readonly Label _summary = new Label { Dock = DockStyle.Fill };

            public SummaryPage(NewWorkOrderWizard wizard)
            {
                _wizard = wizard;
                Name = "summaryPage";
                Controls.Add(_summary);
                // The text uses the wizard's Title and kind as they are whenever the page's Parent
                // changes.
                ParentChanged += (s, e) => _summary.Text = "Click Finish to save the " +
                    (_wizard.Corrective ? "corrective" : "preventive") + " work order \"" + _wizard.Title + "\".";
            }

            public override void FinishWizard(object sender, CancelEventArgs e)
            {
                // Nothing here sets e.Cancel, so an exception from the insert passes to the
                // caller.
                _wizard.SaveWorkOrder();
            }
        }
    }
}
