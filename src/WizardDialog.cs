/*
 * Hosts a series of page panels in one dialog and moves between them according to an XML
 * description of the steps. Panels are registered by name, and ApplyStepLogic then applies each
 * XML page node to the entry with the same name in that dictionary. It also records the first and
 * last pages and collects the distinct step-group numbers used by the "Step x of y" label.
 * PreApplyMetadata runs AddingPages, ApplyStepLogic and then loads the first page, so panels and
 * StepsLogicXmlString must be ready before the metadata pass. Next follows each page's NextPage
 * name and pushes the page it leaves onto a history list, which Back pops.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using BrariVan.Core.BOM;
using BrariVan.Core.Security;
using BrariVan.Framework.ErrorHandling;
using BrariVan.Core.Localization;
using BrariVan.Application.Framework.AOM;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>BrariVan wizard class.</summary>
    public class WizardDialog : BrariVanDialog
    {
        //metadata ids
        const int StepOneOfMetadataId = 3580;

        /// <summary>
        /// Keyed by page name and holding both panel-backed pages and pages built only from XML;
        /// AddWizardPanel rejects a name that is already present, while an XML node with an
        /// existing name updates that entry.
        /// </summary>
        private Dictionary<string, WizardPage> _wizardPages;
        /// <summary>
        /// Names of the pages left through Next, oldest first; Back returns to the last entry and
        /// then removes it.
        /// </summary>
        private List<string> _runWizardPagesSequence;
        /// <summary>
        /// The page currently in stepPanel, whose panel events are subscribed; it is null until the
        /// first LoadWizardPage.
        /// </summary>
        private WizardPage _currentWizardStep;
        /// <summary>
        /// Distinct step-group numbers in order of first appearance in the XML; the capacity of 6
        /// is only a starting size.
        /// </summary>
        private List<int> _stepGroupsList = new List<int>(6);
        /// <summary>
        /// Set by ApplyStepLogic; if several nodes have PageType.FirstPage, the last one read wins.
        /// </summary>
        private WizardPage _firstWizardPage;
        private WizardPage _lastWizardPage;
        private string _stepsLogicXmlString;
        /// <summary>
        /// Attribute read from every page node to get its key in _wizardPages.
        /// </summary>
        private string NameString = "name";

        public string StepsLogicXmlString
        {
            get { return _stepsLogicXmlString; }
            set { _stepsLogicXmlString = value; }
        }

        /// <summary>
        /// Counts groups, not pages: pages in groups 1, 1, 2 and 3 give 3, and the value is 0
        /// before ApplyStepLogic runs.
        /// </summary>
        public int NumberOfSteps
        {
            get { return _stepGroupsList.Count; }
        }

        /// <summary>Constructor.</summary>
        public WizardDialog()
        {
            this.InitializeComponent();

            _wizardPages = new Dictionary<string, WizardPage>();
            _runWizardPagesSequence = new List<string>();
        }


        /// <summary>Add a wizard step to the wizard path.</summary>
        /// <param name="wizardPanel">A wizard panel control.</param>
        public virtual void AddWizardPanel(IWizardPanel wizardPanel)
        {
            // The duplicate check below uses the panel's Name, while the dictionary key is
            // wizardPage.Name.
            WizardPage wizardPage = new WizardPage(wizardPanel);

            if (_wizardPages.ContainsKey(wizardPanel.Name))
            {
                throw new Exception("Not unique wizard page name");
            }

            _wizardPages.Add(wizardPage.Name,wizardPage);
            wizardPanel.WizardMode = true;
        }

        /// <summary>
        /// Only the dictionary entry goes; the history list and the step groups keep any reference
        /// to that name.
        /// </summary>
        public virtual void RemoveWizardPanel(IWizardPanel wizardPanel)
        {
            _wizardPages.Remove(wizardPanel.Name);
        }

        /// <summary>Reads the logic for the wizard steps from an xml string which is set before the wizard is rendered (shown).</summary>
        public virtual void ApplyStepLogic()
        {
            // Null, empty or whitespace-only XML fails here with StepsLogicXmlNotSetError, before
            // any parsing.
            if (StepsLogicXmlString == null || string.IsNullOrEmpty(StepsLogicXmlString.Trim()))
            {
                throw new ApplicationErrorException(WinFormErrorCode.StepsLogicXmlNotSetError);
            }

            try
            {
                XmlDocument xmlStepLogic = new XmlDocument();
                // With no resolver, external DTDs and entities in the step XML are not fetched.
                xmlStepLogic.XmlResolver = null;
                xmlStepLogic.LoadXml(StepsLogicXmlString);

                // Matches only page elements that are direct children of the root element; deeper
                // page elements are skipped.
                XmlNodeList pages = xmlStepLogic.SelectNodes("*/page");

                foreach (XmlNode xmlNode in pages)
                {
                    // A node without the name attribute throws here, and the catch below reports
                    // it as StepLogicError.
                    string name = xmlNode.Attributes[NameString].Value;
                    // When the name is new, this entry gets only its name here, so
                    // FindNextAvailablePageToLoad passes through it if its WizardPanel is null.
                    WizardPage wizardPage = new WizardPage();

                    if (_wizardPages.ContainsKey(name))
                    {
                        wizardPage = _wizardPages[name];
                    }
                    else
                    {
                        wizardPage.Name = name;
                        _wizardPages.Add(name, wizardPage);
                    }

                    // Runs for both new and existing entries, so a registered panel's page takes
                    // its type, group and next page from the XML.
                    wizardPage.LoadStepLogic(xmlNode);

                    if (wizardPage.PageType == PageType.FirstPage)
                    {
                        _firstWizardPage = wizardPage;
                    }
                    else if(wizardPage.PageType == PageType.LastPage)
                    {
                        _lastWizardPage = wizardPage;
                    }

                    // A group of -1 keeps the page out of the count and hides the step label;
                    // groups 1, 2, 2, -1 and 3 give the list [1, 2, 3].
                    if ((wizardPage.StepGroupNumber != -1) && !_stepGroupsList.Contains(wizardPage.StepGroupNumber))
                    {
                        _stepGroupsList.Add(wizardPage.StepGroupNumber);
                    }
                }
            }
            catch (Exception e)
            {
                // Every failure inside the try, parse errors included, is rethrown with
                // StepLogicError and the full XML text.
                throw new ApplicationErrorException(e, WinFormErrorCode.StepLogicError, StepsLogicXmlString);
            }
        }

        /// <summary>
        /// Called first by PreApplyMetadata; the base does nothing, so a subclass overrides it to
        /// call AddWizardPanel for each of its panels.
        /// </summary>
        public virtual void AddingPages()
        {}

        protected virtual void LoadWizardPage(WizardPage page)
        {
            // Handlers come off the outgoing panel so that its late process events can no longer
            // change the buttons; reloading a page would otherwise subscribe twice.
            if (_currentWizardStep != null)
            {
                _currentWizardStep.WizardPanel.ProcessStopped -= new EventHandler<ProcessStopEventArgs>(this.PageProcessStopped);
                _currentWizardStep.WizardPanel.ProcessCanStart -= new EventHandler(this.PageProcessCanStart);
                _currentWizardStep.WizardPanel.ProcessCanNotStart -= new EventHandler(this.PageProcessCanNotStart);
            }
            this.SetLabelsMetadataIds(page);

            //clear the step panel
            stepPanel.Controls.Clear();

            // Every panel shown must be a UserControl, or this cast throws InvalidCastException.
            UserControl userControl = (UserControl)page.WizardPanel;

            //add the next step to the step panel
            stepPanel.Controls.Add(userControl);

            //configure the user control to fill the step panel with a padding
            userControl.Dock = DockStyle.Fill;
            userControl.Padding = new Padding(20, 10, 20, 10);

            //configure the buttons
            this.DisplayButtons(page.VisibleButtons);
            // Visibility is set before enabling; DisplayButtons hides Stop whenever Start is also
            // visible.
            this.EnableButtons(page.EnableButtons);

            // Only panels that are BrariVanPanel get their own metadata leaves applied.
            BrariVanPanel panel = page.WizardPanel as BrariVanPanel;
            if (panel != null)
            {
                this.ApplyMetadata(panel.MetadataIds);
            }

            // The new page becomes current only after its controls and buttons are set up, and its
            // events are wired last.
            _currentWizardStep = page;

            _currentWizardStep.WizardPanel.ProcessStopped += new EventHandler<ProcessStopEventArgs>(this.PageProcessStopped);
            _currentWizardStep.WizardPanel.ProcessCanStart += new EventHandler(this.PageProcessCanStart);
            _currentWizardStep.WizardPanel.ProcessCanNotStart += new EventHandler(this.PageProcessCanNotStart);
        }

        /// <summary>
        /// Order matters: ApplyStepLogic needs the pages registered by AddingPages, and it alone
        /// sets _firstWizardPage.
        /// </summary>
        protected override void PreApplyMetadata()
        {
            // Call to create the dictionary of wizard pages
            this.AddingPages();

            // Sets up the wizard pages
            this.ApplyStepLogic();

            // We always start with the first wizard page
            this.LoadWizardPage(_firstWizardPage);
        }

        protected override void PostApplyMetadata()
        {
            // The form's metadata pass gave stepNumber label 3580's raw text: the first page numbers it again.
            this.SetLabelsMetadataIds(_currentWizardStep);
        }

        //Methods to update the wizard buttons after a background process has completed 
        private void PageProcessStopped(object sender, ProcessStopEventArgs args)
        {
            startButton.Enabled = true;
            
            // Stop is hidden again only on pages that list it as visible, undoing what
            // startButton_Click showed.
            if( WizardButtons.Stop == (( WizardButtons.Stop) & (_currentWizardStep.VisibleButtons )))
            {
                stopButton.Enabled = false;
                stopButton.Visible = false;
            }

            // Next follows the page's visible flags, not its enable flags, and is shown only when
            // it is enabled.
            nextButton.Enabled = (WizardButtons.Next == (WizardButtons.Next & _currentWizardStep.VisibleButtons));
            nextButton.Visible = nextButton.Enabled;
            backButton.Enabled = true;
            finishButton.Enabled = true;
            skipButton.Enabled = true;
            // Skip stays hidden after every process, whatever the page's flags were.
            skipButton.Visible = false;

            // MoveToNextPage still calls the panel's NextPage, so the panel can cancel this
            // automatic move.
            if (args.MoveToNextPage)
            {
                MoveToNextPage(sender,args);
            }
        }

        private void PageProcessCanStart(object sender, EventArgs e)
        {
            startButton.Enabled = true;
        }

        private void PageProcessCanNotStart(object sender, EventArgs e)
        {
            startButton.Enabled = false;
        }

        /// <summary>
        /// Runs on every page load, and PostApplyMetadata runs it again for the current page.
        /// </summary>
        private void SetLabelsMetadataIds(WizardPage page)
        {
            if (page.DisplayFootNote)
            {
                footNoteLabel.Visible = true;
                this.ApplyMetadata(footNoteLabel, page.FootNoteMetadataId);
            }
            else
            {
                footNoteLabel.Visible = false;
            }

            if (page.DisplaySubTitle)
            {
                subTitleLabel.Visible = true;
                this.ApplyMetadata(subTitleLabel, page.SubTitleMetadataId);
            }
            else
            {
                subTitleLabel.Visible = false;
            }
            this.ApplyMetadata(titleLabel, page.TitleMetadataId);
                        
            // Pages in group -1 show no step label.
            if (page.StepGroupNumber == -1)
            {
                stepNumber.Visible = false;
            }
            else
            {
                stepNumber.Visible = true;
                // The number shown is the group value itself, not its position in _stepGroupsList:
                // group 2 of the groups [1, 2, 3] gives "Step 2 of 3:".
                stepNumber.Text = string.Format(Localizer.GetLabelLocalized(StepOneOfMetadataId, "Step {0} of {1}:"), page.StepGroupNumber, NumberOfSteps);
            }
        }

        private void EnableButtons(WizardButtons wizardButtons)
        {
            // Each button is enabled when its flag bit is set; for example, Back | Next enables
            // only those two.
            backButton.Enabled = (WizardButtons.Back == (wizardButtons & WizardButtons.Back));
            skipButton.Enabled = (WizardButtons.Skip == (wizardButtons & WizardButtons.Skip));
            startButton.Enabled = (WizardButtons.Start == (wizardButtons & WizardButtons.Start));
            stopButton.Enabled = (WizardButtons.Stop == (wizardButtons & WizardButtons.Stop));
            finishButton.Enabled = (WizardButtons.Finish == (wizardButtons & WizardButtons.Finish));
            nextButton.Enabled = (WizardButtons.Next == (wizardButtons & WizardButtons.Next));
            
        }

        private void DisplayButtons(WizardButtons wizardButtons)
        {
            backButton.Visible = (WizardButtons.Back == (wizardButtons & WizardButtons.Back));
            skipButton.Visible = (WizardButtons.Skip == (wizardButtons & WizardButtons.Skip));
            startButton.Visible = (WizardButtons.Start == (wizardButtons & WizardButtons.Start));
            stopButton.Visible = (WizardButtons.Stop == (wizardButtons & WizardButtons.Stop));
            finishButton.Visible = (WizardButtons.Finish == (wizardButtons & WizardButtons.Finish));
            nextButton.Visible = (WizardButtons.Next == (wizardButtons & WizardButtons.Next));

            // A page load never shows Start and Stop together; Stop appears once startButton_Click
            // runs.
            if ((stopButton.Visible) && (startButton.Visible))
            {
                stopButton.Visible = false; 
            }
        }

        /// <summary>
        /// Follows NextPage names recursively until it reaches an entry with a panel. A name
        /// missing from _wizardPages throws KeyNotFoundException, and an empty NextPage throws
        /// NextStepError with the page's name.
        /// </summary>
        private WizardPage FindNextAvailablePageToLoad(WizardPage currentWizardPage)
        {
            if (!string.IsNullOrEmpty(currentWizardPage.NextPage))
            {
                WizardPage nextWizardPage = _wizardPages[currentWizardPage.NextPage];
                if (nextWizardPage.WizardPanel == null)
                {
                    //The next page is a branch condition not an explicit wizard page
                    return FindNextAvailablePageToLoad(nextWizardPage);
                }
                else
                {
                    return nextWizardPage;
                }
            }
            else
            {
                throw new ApplicationErrorException(WinFormErrorCode.NextStepError, currentWizardPage.Name);
            }

        }

        private void MoveToNextPage(object sender, EventArgs e)
        {
            CancelEventArgs args = new CancelEventArgs();
            // The panel can veto leaving the page by setting Cancel, and then nothing is recorded.
            _currentWizardStep.WizardPanel.NextPage(sender, args);

            if (args.Cancel)
            {
                return;
            }

            // The name is pushed before the next page is found, so it stays in the history even if
            // the lookup below throws.
            _runWizardPagesSequence.Add(_currentWizardStep.Name); // Collect all the visited pages for back button navegation
            
            if (!string.IsNullOrEmpty(_currentWizardStep.NextPage))
            {
                this.LoadWizardPage(FindNextAvailablePageToLoad(_currentWizardStep));
            }
            else
            {
                throw new ApplicationErrorException(WinFormErrorCode.NextStepError, _currentWizardStep.Name);
            }
        }


        /// <summary>
        /// skipButton is wired to this handler too, so Skip advances exactly as Next does.
        /// </summary>
        private void nextButton_Click(object sender, EventArgs e)
        {
            this.MoveToNextPage(sender, e);
        }

        private void backButton_Click(object sender, EventArgs e)
        {
            CancelEventArgs args = new CancelEventArgs();
            // The panel can veto going back.
            _currentWizardStep.WizardPanel.PreviousPage(sender, args);

            if (args.Cancel)
            {
                return;
            }

            // Takes the most recently left page; with an empty history the index is -1 and
            // ArgumentOutOfRangeException is thrown.
            WizardPage wizardPage = _wizardPages[_runWizardPagesSequence[_runWizardPagesSequence.Count - 1]];
            this.LoadWizardPage(wizardPage);
            // The entry is removed only after that page has loaded.
            _runWizardPagesSequence.RemoveAt(_runWizardPagesSequence.Count - 1); // Once moved back remove the wizard page from the chain
        }

        /// <summary>
        /// While a process runs, every navigation button is disabled and only Stop stays usable
        /// (when the page lists it). PageProcessStopped and PageProcessCanStart re-enable the
        /// buttons.
        /// </summary>
        private void startButton_Click(object sender, EventArgs e)
        {
            // if there's a stop process button
            if (WizardButtons.Stop == (( WizardButtons.Stop) & (_currentWizardStep.VisibleButtons )))
            {
                stopButton.Visible = true;
                stopButton.Enabled = true;
            }
            startButton.Enabled = false;
            nextButton.Enabled = false;
            backButton.Enabled = false;
            finishButton.Enabled = false;
            skipButton.Enabled = false;

            CancelEventArgs args = new CancelEventArgs();
            _currentWizardStep.WizardPanel.StartProcess(sender, args);
        }

        private void stopButton_Click(object sender, EventArgs e)
        {
            CancelEventArgs args = new CancelEventArgs();
            _currentWizardStep.WizardPanel.StopProcess(sender, args);
        }

        private void finishButton_Click(object sender, EventArgs e)
        {
            CancelEventArgs args = new CancelEventArgs();
            // The designer gives finishButton DialogResult.OK, so the click closes a modal dialog.
            // Resetting the result to None when the panel cancels keeps the dialog open.
            _currentWizardStep.WizardPanel.FinishWizard(sender, args);
            if (args.Cancel)
            {
                this.DialogResult = DialogResult.None;
            }      
        }

        private void helpButton_Click(object sender, EventArgs e)
        {
            CancelEventArgs args = new CancelEventArgs();
            // Help is handled entirely by the current panel.
            _currentWizardStep.WizardPanel.Help(sender, args);
        }

        private void flowLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {

        }

        #region Windows Form Designer generated code

        private BrariVanLabel subTitleLabel;
        private BrariVanLabel footNoteLabel;
        /// <summary>
        /// Its designer text is replaced by SetLabelsMetadataIds on every page load.
        /// </summary>
        private BrariVanLabel stepNumber;
        private BrariVanLabel titleLabel;
        private BrariVanButton helpButton;
        private BrariVanButton finishButton;
        private BrariVanButton skipButton;
        private BrariVanButton nextButton;
        private BrariVanButton backButton;
        private BrariVanButton stopButton;
        private BrariVanButton startButton;
        private Panel buttonPanel;
        private Panel bottomLinePanel;
        private FlowLayoutPanel flowLayoutPanel1;
        private Panel titlePanel;
        private Panel topLinePanel;
        private TableLayoutPanel tableLayoutPanel1;
        private PictureBox wizardPictureBox;
        private TableLayoutPanel pagetableLayoutPanel;
        /// <summary>
        /// Holds only the current page's panel; LoadWizardPage clears it before adding the next
        /// one.
        /// </summary>
        private Panel stepPanel;

        /// <summary>Clean up any resources being used.</summary>
        protected override void Dispose(Boolean disposing)
        {
            // components is released only when the runtime disposes managed resources and
            // something has assigned it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>Required method for Designer support - do not modify the contents of this method with the code editor.</summary>
        private void InitializeComponent()
        {
            this.subTitleLabel = new BrariVanLabel();
            this.footNoteLabel = new BrariVanLabel();
            this.stepNumber = new BrariVanLabel();
            this.titleLabel = new BrariVanLabel();
            this.helpButton = new BrariVanButton();
            this.finishButton = new BrariVanButton();
            this.skipButton = new BrariVanButton();
            this.nextButton = new BrariVanButton();
            this.backButton = new BrariVanButton();
            this.stopButton = new BrariVanButton();
            this.startButton = new BrariVanButton();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.bottomLinePanel = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.titlePanel = new System.Windows.Forms.Panel();
            this.topLinePanel = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.wizardPictureBox = new System.Windows.Forms.PictureBox();
            this.pagetableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.stepPanel = new System.Windows.Forms.Panel();
            this.buttonPanel.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.titlePanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wizardPictureBox)).BeginInit();
            this.pagetableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // subTitleLabel
            // 
            this.subTitleLabel.AutoSize = true;
            this.subTitleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.subTitleLabel.IsRequired = false;
            this.subTitleLabel.Location = new System.Drawing.Point(5, 5);
            this.subTitleLabel.Margin = new System.Windows.Forms.Padding(5);
            this.subTitleLabel.Name = "subTitleLabel";
            this.subTitleLabel.Size = new System.Drawing.Size(622, 13);
            this.subTitleLabel.TabIndex = 0;
            this.subTitleLabel.Text = "This wizard will guide you through the configuraiton process.  ";
            // 
            // footNoteLabel
            // 
            this.footNoteLabel.AutoSize = true;
            this.footNoteLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.footNoteLabel.IsRequired = false;
            this.footNoteLabel.Location = new System.Drawing.Point(5, 323);
            this.footNoteLabel.Margin = new System.Windows.Forms.Padding(5);
            this.footNoteLabel.Name = "footNoteLabel";
            this.footNoteLabel.Size = new System.Drawing.Size(622, 13);
            this.footNoteLabel.TabIndex = 1;
            this.footNoteLabel.Text = "Click Finish to exit the wizard.  ";
            // 
            // stepNumber
            // 
            this.stepNumber.AutoSize = true;
            this.stepNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stepNumber.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.stepNumber.IsRequired = false;
            this.stepNumber.Location = new System.Drawing.Point(10, 10);
            this.stepNumber.Margin = new System.Windows.Forms.Padding(0);
            this.stepNumber.Name = "stepNumber";
            this.stepNumber.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.stepNumber.Size = new System.Drawing.Size(106, 20);
            this.stepNumber.TabIndex = 0;
            this.stepNumber.Text = "Step 1 of 1:";
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.titleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titleLabel.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.titleLabel.IsRequired = false;
            this.titleLabel.Location = new System.Drawing.Point(126, 10);
            this.titleLabel.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(445, 52);
            this.titleLabel.TabIndex = 1;
            this.titleLabel.Text = "Welcome to the BrariVan! Configuration Wizard";
            // 
            // helpButton
            // 
            this.helpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.helpButton.Location = new System.Drawing.Point(10, 10);
            this.helpButton.Margin = new System.Windows.Forms.Padding(10, 10, 0, 10);
            this.helpButton.Name = "helpButton";
            this.helpButton.Size = new System.Drawing.Size(75, 23);
            this.helpButton.TabIndex = 4;
            this.helpButton.Text = "Help";
            this.helpButton.UseVisualStyleBackColor = true;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            // 
            // finishButton
            // 
            this.finishButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.finishButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.finishButton.Location = new System.Drawing.Point(393, 0);
            this.finishButton.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.finishButton.Name = "finishButton";
            this.finishButton.Size = new System.Drawing.Size(75, 23);
            this.finishButton.TabIndex = 2;
            this.finishButton.Text = "Finish";
            this.finishButton.UseVisualStyleBackColor = true;
            this.finishButton.Click += new System.EventHandler(this.finishButton_Click);
            // 
            // skipButton
            // 
            this.skipButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.skipButton.Location = new System.Drawing.Point(308, 0);
            this.skipButton.Margin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.skipButton.Name = "skipButton";
            this.skipButton.Size = new System.Drawing.Size(75, 23);
            this.skipButton.TabIndex = 5;
            this.skipButton.Text = "Skip";
            this.skipButton.UseVisualStyleBackColor = true;
            this.skipButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // nextButton
            // 
            this.nextButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nextButton.Location = new System.Drawing.Point(231, 0);
            this.nextButton.Margin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(75, 23);
            this.nextButton.TabIndex = 4;
            this.nextButton.Text = "Next >";
            this.nextButton.UseVisualStyleBackColor = true;
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // backButton
            // 
            this.backButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.backButton.Location = new System.Drawing.Point(154, 0);
            this.backButton.Margin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(75, 23);
            this.backButton.TabIndex = 3;
            this.backButton.Text = "< Back";
            this.backButton.UseVisualStyleBackColor = true;
            this.backButton.Click += new System.EventHandler(this.backButton_Click);
            // 
            // stopButton
            // 
            this.stopButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.stopButton.Location = new System.Drawing.Point(77, 0);
            this.stopButton.Margin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.stopButton.Name = "stopButton";
            this.stopButton.Size = new System.Drawing.Size(75, 23);
            this.stopButton.TabIndex = 1;
            this.stopButton.Text = "Stop";
            this.stopButton.UseVisualStyleBackColor = true;
            this.stopButton.Click += new System.EventHandler(this.stopButton_Click);
            // 
            // startButton
            // 
            this.startButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.startButton.Location = new System.Drawing.Point(0, 0);
            this.startButton.Margin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.startButton.Name = "startButton";
            this.startButton.Size = new System.Drawing.Size(75, 23);
            this.startButton.TabIndex = 0;
            this.startButton.Text = "Start";
            this.startButton.UseVisualStyleBackColor = true;
            this.startButton.Click += new System.EventHandler(this.startButton_Click);
            // 
            // buttonPanel
            // 
            this.buttonPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonPanel.Controls.Add(this.bottomLinePanel);
            this.buttonPanel.Controls.Add(this.helpButton);
            this.buttonPanel.Controls.Add(this.flowLayoutPanel1);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonPanel.Location = new System.Drawing.Point(0, 403);
            this.buttonPanel.Margin = new System.Windows.Forms.Padding(0);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(632, 43);
            this.buttonPanel.TabIndex = 0;
            // 
            // bottomLinePanel
            // 
            this.bottomLinePanel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.bottomLinePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.bottomLinePanel.Location = new System.Drawing.Point(0, 0);
            this.bottomLinePanel.Name = "bottomLinePanel";
            this.bottomLinePanel.Size = new System.Drawing.Size(632, 1);
            this.bottomLinePanel.TabIndex = 5;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.finishButton);
            this.flowLayoutPanel1.Controls.Add(this.skipButton);
            this.flowLayoutPanel1.Controls.Add(this.nextButton);
            this.flowLayoutPanel1.Controls.Add(this.backButton);
            this.flowLayoutPanel1.Controls.Add(this.stopButton);
            this.flowLayoutPanel1.Controls.Add(this.startButton);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(154, 10);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 10, 10, 10);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(468, 23);
            this.flowLayoutPanel1.TabIndex = 3;
            this.flowLayoutPanel1.WrapContents = false;
            this.flowLayoutPanel1.Paint += new System.Windows.Forms.PaintEventHandler(this.flowLayoutPanel1_Paint);
            // 
            // titlePanel
            // 
            this.titlePanel.Controls.Add(this.topLinePanel);
            this.titlePanel.Controls.Add(this.tableLayoutPanel1);
            this.titlePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.titlePanel.Location = new System.Drawing.Point(0, 0);
            this.titlePanel.Name = "titlePanel";
            this.titlePanel.Size = new System.Drawing.Size(632, 62);
            this.titlePanel.TabIndex = 1;
            // 
            // topLinePanel
            // 
            this.topLinePanel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.topLinePanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.topLinePanel.Location = new System.Drawing.Point(0, 61);
            this.topLinePanel.Name = "topLinePanel";
            this.topLinePanel.Size = new System.Drawing.Size(632, 1);
            this.topLinePanel.TabIndex = 3;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.stepNumber, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.titleLabel, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.wizardPictureBox, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(632, 62);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // wizardPictureBox
            // 
            this.wizardPictureBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.wizardPictureBox.Image = ((System.Drawing.Image)(BrariVan.Application.Framework.WinForms.Properties.Resources.Wizard));
            this.wizardPictureBox.Location = new System.Drawing.Point(571, 11);
            this.wizardPictureBox.Margin = new System.Windows.Forms.Padding(0);
            this.wizardPictureBox.Name = "wizardPictureBox";
            this.wizardPictureBox.Size = new System.Drawing.Size(51, 50);
            this.wizardPictureBox.TabIndex = 2;
            this.wizardPictureBox.TabStop = false;
            // 
            // pagetableLayoutPanel
            // 
            this.pagetableLayoutPanel.ColumnCount = 1;
            this.pagetableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pagetableLayoutPanel.Controls.Add(this.subTitleLabel, 0, 0);
            this.pagetableLayoutPanel.Controls.Add(this.footNoteLabel, 0, 2);
            this.pagetableLayoutPanel.Controls.Add(this.stepPanel, 0, 1);
            this.pagetableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pagetableLayoutPanel.Location = new System.Drawing.Point(0, 62);
            this.pagetableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.pagetableLayoutPanel.Name = "pagetableLayoutPanel";
            this.pagetableLayoutPanel.RowCount = 3;
            this.pagetableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pagetableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pagetableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pagetableLayoutPanel.Size = new System.Drawing.Size(632, 341);
            this.pagetableLayoutPanel.TabIndex = 2;
            // 
            // stepPanel
            // 
            this.stepPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stepPanel.Location = new System.Drawing.Point(0, 23);
            this.stepPanel.Margin = new System.Windows.Forms.Padding(0);
            this.stepPanel.Name = "stepPanel";
            this.stepPanel.Size = new System.Drawing.Size(632, 295);
            this.stepPanel.TabIndex = 2;
            // 
            // WizardDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(632, 446);
            this.Controls.Add(this.pagetableLayoutPanel);
            this.Controls.Add(this.titlePanel);
            this.Controls.Add(this.buttonPanel);
            MetadataLeaf item26 = new MetadataLeaf();
            item26.ComponentName = "subTitleLabel";
            item26.Id = -1;
            item26.ThisComponent = this.subTitleLabel;
            MetadataLeaf item27 = new MetadataLeaf();
            item27.ComponentName = "footNoteLabel";
            item27.Id = -1;
            item27.ThisComponent = this.footNoteLabel;
            MetadataLeaf item28 = new MetadataLeaf();
            item28.ComponentName = "stepNumber";
            item28.Id = 3580;
            item28.ThisComponent = this.stepNumber;
            MetadataLeaf item29 = new MetadataLeaf();
            item29.ComponentName = "titleLabel";
            item29.Id = -1;
            item29.ThisComponent = this.titleLabel;
            MetadataLeaf item30 = new MetadataLeaf();
            item30.ComponentName = "helpButton";
            item30.Id = 3565;
            item30.ThisComponent = this.helpButton;
            MetadataLeaf item31 = new MetadataLeaf();
            item31.ComponentName = "finishButton";
            item31.Id = 3571;
            item31.ThisComponent = this.finishButton;
            MetadataLeaf item32 = new MetadataLeaf();
            item32.ComponentName = "skipButton";
            item32.Id = 3566;
            item32.ThisComponent = this.skipButton;
            MetadataLeaf item33 = new MetadataLeaf();
            item33.ComponentName = "nextButton";
            item33.Id = 3568;
            item33.ThisComponent = this.nextButton;
            MetadataLeaf item34 = new MetadataLeaf();
            item34.ComponentName = "backButton";
            item34.Id = 3567;
            item34.ThisComponent = this.backButton;
            MetadataLeaf item35 = new MetadataLeaf();
            item35.ComponentName = "stopButton";
            item35.Id = 3570;
            item35.ThisComponent = this.stopButton;
            MetadataLeaf item36 = new MetadataLeaf();
            item36.ComponentName = "startButton";
            item36.Id = 3569;
            item36.ThisComponent = this.startButton;
            this.MetadataIds.Add(item26);
            this.MetadataIds.Add(item27);
            this.MetadataIds.Add(item28);
            this.MetadataIds.Add(item29);
            this.MetadataIds.Add(item30);
            this.MetadataIds.Add(item31);
            this.MetadataIds.Add(item32);
            this.MetadataIds.Add(item33);
            this.MetadataIds.Add(item34);
            this.MetadataIds.Add(item35);
            this.MetadataIds.Add(item36);
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "WizardDialog";
            this.Text = "WizardDialog";
            this.buttonPanel.ResumeLayout(false);
            this.buttonPanel.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.titlePanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wizardPictureBox)).EndInit();
            this.pagetableLayoutPanel.ResumeLayout(false);
            this.pagetableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        private IContainer components = null;

        #endregion
    }
}
