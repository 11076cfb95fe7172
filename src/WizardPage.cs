/*
 * Holds one wizard page's navigation rules: the panel shown, its step group, title, subtitle and
 * footnote metadata ids, page type, enabled and visible buttons, and a map from decision names to
 * next page names. A page is built around an IWizardPanel or, from framework code, with none, and
 * LoadStepLogic fills the rules from an XML node. NextPage and Name read the panel when one is
 * attached and fall back to loaded data otherwise, so the same object can describe a page before
 * its panel exists.
 */
using System.Collections.Generic;
using System.Xml;
using System;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// A page of a wizard
    /// </summary>
    public class WizardPage
    {
        #region Const

        public const int NoStepGroup = -1;
        public const string NoDecision = "noDecision";

        private const string FirstPageString = "firstPage";
        private const string StepGroupNumberString = "stepGroup";
        private const string DecisionString = "decision";
        private const string NextPageString = "nextPage";
        private const string EnabledButtonsString = "enabledButtons";
        private const string VisibleButtonsString = "visibleButtons";

        private const string NameString = "name";
        private const string NoDecisionString = "noDecision";

        private const string LastPageString = "lastPage";
        private const string PageTypeString = "pageType";

        private const string TitleMetadataIdString = "titleMetadataId";
        private const string SubtitleMetadataIdString = "subtitleMetadataId";
        private const string FootNoteMetadataIdString = "footNoteMetadataId";
        #endregion Const

        #region Fields
        /// <summary>
        /// Name used while no panel is attached; the Name setter writes only here, so setting Name
        /// has no visible effect once a panel is attached.
        /// </summary>
        private string _unloadedPageName = string.Empty;
        /// <summary>
        /// Keys are decision names and values are next page names, filled only by
        /// LoadDecisionNextPageDictionary; a repeated decision name throws from Add.
        /// </summary>
        private Dictionary<string, string> _decisionNextPageDictionary = new Dictionary<string, string>(4);

        /// <summary>
        /// Both button sets start as Back, Next and Finish and are overwritten wholesale when
        /// LoadStepLogic reads the enabledButtons and visibleButtons attributes.
        /// </summary>
        private WizardButtons _visibleButtons = WizardButtons.Back | WizardButtons.Next | WizardButtons.Finish;
        private WizardButtons _enableButtons = WizardButtons.Back | WizardButtons.Next | WizardButtons.Finish;
        /// <summary>
        /// These ids stay 0 until LoadStepLogic runs; the subtitle and footnote ids are set only
        /// when the matching Display flag becomes true.
        /// </summary>
        private int _titleMetadataId;
        private int _subTitleMetadataId;
        private int _footNoteMetadataId;

        private bool _displaySubTitle;
        private bool _displayFootNote;

        private IWizardPanel _wizardPanel;
        private PageType _pageType;
        private int _stepGroupNumber;
        #endregion Fields

        #region Properties
        public PageType PageType
        {
            get
            {
                return _pageType;
            }
            set
            {
                _pageType = value;
            }
        }

        /// <summary>
        /// The wizard panel that belongs to this page
        /// </summary>
        public IWizardPanel WizardPanel
        {
            get
            {
                return _wizardPanel;
            }
            set
            {
                _wizardPanel = value;
            }
        }

        /// <summary>
        /// Returns the page that comes after this current page.
        /// If the current page is unloaded, it returns the first item in the _decisionNextPageDictionary.
        /// </summary>
        public string NextPage
        {
            get
            {
                // With a panel attached, the panel's current Decision selects the next page; a
                // decision missing from the map throws KeyNotFoundException.
                if (WizardPanel != null)
                    return _decisionNextPageDictionary[WizardPanel.Decision];

                else
                {
                    // Without a panel, the first value the dictionary enumerates is taken, and an
                    // empty string is returned when no decisions were loaded.
                    string nextPage = string.Empty;
                    foreach (string page in _decisionNextPageDictionary.Values)
                    {
                        nextPage = page;
                        break;
                    }
                    return nextPage;
                }
            }
        }

        /// <summary>
        /// The buttons that are visible to this page
        /// </summary>
        public WizardButtons VisibleButtons
        {
            get
            {
                return _visibleButtons;
            }
            set
            {
                _visibleButtons = value;
            }
        }

        /// <summary>
        /// The buttons that are enabled to this page
        /// </summary>
        public WizardButtons EnableButtons
        {
            get
            {
                return _enableButtons;
            }
            set
            {
                _enableButtons = value;
            }
        }

        /// <summary>
        /// The name of the page
        /// </summary>
        public string Name
        {
            get
            {
                // A live panel's name wins over the stored one.
                if (_wizardPanel != null)
                    return _wizardPanel.Name;
                else
                    return _unloadedPageName;
            }
            set
            {
                _unloadedPageName = value;
            }
        }

        public int TitleMetadataId
        {
            get
            {
                return _titleMetadataId;
            }
            set
            {
                _titleMetadataId = value;
            }
        }
        public int SubTitleMetadataId
        {
            get
            {
                return _subTitleMetadataId;
            }
            set
            {
                _subTitleMetadataId = value;
            }
        }
        public int FootNoteMetadataId
        {
            get
            {
                return _footNoteMetadataId;
            }
            set
            {
                _footNoteMetadataId = value;
            }
        }
        public bool DisplaySubTitle
        {
            get
            {
                return _displaySubTitle;
            }
            set
            {
                _displaySubTitle = value;
            }
        }
        public bool DisplayFootNote
        {
            get
            {
                return _displayFootNote;
            }
            set
            {
                _displayFootNote = value;
            }
        }
        public int StepGroupNumber
        {
            get
            {
                return _stepGroupNumber;
            }
            set
            {
                _stepGroupNumber = value;
            }
        }
        #endregion Properties

        /// <summary>
        /// Lets framework code create a page before any panel exists, so Name and NextPage answer
        /// from the loaded data.
        /// </summary>
        internal WizardPage()
        {
            WizardPanel = null;
        }

        /// <summary>
        /// Constructor to set the current panel of the object
        /// </summary>
        /// <param name="panel">The current Panel for the object</param>
        public WizardPage(IWizardPanel panel)
        {
            WizardPanel = panel;
        }

        /// <summary>
        /// Load this page's step logic from a wizard by parsing XmlNode
        /// 
        /// Set the Step Group that this page belongs to
        /// Set the title, subtitle and foot note metadata ids
        /// Set PageType of this page
        /// Set Enabled and Visible Buttons
        /// Add the destination page to each decision
        /// </summary>
        /// <param name="node" ></param>
        public void LoadStepLogic(XmlNode node)
        {
            // The stepGroup attribute and the titleMetadataId child must be present and numeric: a
            // missing one fails on null access, and Convert.ToInt32 throws FormatException on
            // non-numeric text.
            StepGroupNumber = Convert.ToInt32(node.Attributes[StepGroupNumberString].Value);
            TitleMetadataId = Convert.ToInt32(node.SelectSingleNode(TitleMetadataIdString).InnerText);
            XmlNode subT = node.SelectSingleNode(SubtitleMetadataIdString);
            // The subtitle element is optional; its presence alone turns DisplaySubTitle on.
            if (subT != null)
            {
                SubTitleMetadataId = Convert.ToInt32(subT.InnerText);
                DisplaySubTitle = true;
            }
            else
            {
                DisplaySubTitle = false;
            }

            // The footnote follows the same optional rule as the subtitle.
            XmlNode footNote = node.SelectSingleNode(FootNoteMetadataIdString);
            if (footNote != null)
            {
                FootNoteMetadataId = Convert.ToInt32(footNote.InnerText);
                DisplayFootNote = true;
            }
            else
            {
                DisplayFootNote = false;
            }

            LoadPageType(node.Attributes[PageTypeString]);
            // The enabledButtons and visibleButtons attributes must both exist, since LoadButtons
            // reads Value without a null check, and each replaces the defaults rather than adding
            // to them.
            LoadButtons(node.Attributes[EnabledButtonsString], ref _enableButtons);
            LoadButtons(node.Attributes[VisibleButtonsString], ref _visibleButtons);

            // Calling LoadStepLogic a second time on the same page re-adds the same decisions and
            // throws, because the map is never cleared.
            LoadDecisionNextPageDictionary(node);

        }

        private void LoadDecisionNextPageDictionary(XmlNode node)
        {
            XmlNodeList decisionList = node.SelectNodes(DecisionString);
            foreach (XmlNode decisionNode in decisionList)
            {
                // Every decision element needs both a name and a nextPage attribute.
                _decisionNextPageDictionary.Add(decisionNode.Attributes[NameString].Value, decisionNode.Attributes[NextPageString].Value);
            }
        }

        private void LoadButtons(XmlAttribute xmlAttribute, ref WizardButtons buttons)
        {
            // Each WizardButtons name found anywhere in the attribute text, by case-sensitive
            // substring search, is ORed in; for example the text "Back,Next" turns on the Back and
            // Next flags.
            string[] buttonNames = Enum.GetNames(typeof(WizardButtons));
            // Clearing to NoButton first makes the result depend only on the attribute text, not
            // on earlier values.
            buttons = WizardButtons.NoButton;
            for (int i = 0; i < buttonNames.Length; i++)
            {
                if (xmlAttribute.Value.IndexOf(buttonNames[i]) >= 0)
                {
                    buttons = buttons | (WizardButtons)Enum.Parse(typeof(WizardButtons), buttonNames[i]);
                }
            }
        }


        private void LoadPageType(XmlAttribute xmlAttribute)
        {
            // A missing pageType attribute, or any value other than LastPage or FirstPage compared
            // without regard to case, leaves the page as IntermidiatePage; "lastpage" therefore
            // maps to LastPage.
            if (xmlAttribute == null)
            {
                this.PageType = PageType.IntermidiatePage;
                return;
            }
            else if (string.Compare(xmlAttribute.Value, PageType.LastPage.ToString(), true) == 0)
            {
                this.PageType = PageType.LastPage;
                return;
            }
            else if (string.Compare(xmlAttribute.Value, PageType.FirstPage.ToString(), true) == 0)
            {
                this.PageType = PageType.FirstPage;
                return;
            }
            else
            {
                this.PageType = PageType.IntermidiatePage;
                return;
            }
        }

    }
}
