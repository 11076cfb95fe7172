/*
 * Provides one shared spell checker per process, wrapping the RapidSpell modal dialog and
 * as-you-type components. Active creates it lazily once client credentials exist and spell
 * checking is licensed. Construction takes the language from the default localizer's culture and
 * loads the language dictionary from configuration. It also copies the user's stored dictionary to
 * a temp file that both components use. Callers then run modal checks over text boxes or register
 * text boxes for as-you-type checking, tracked in one list. On application exit the temp user
 * dictionary is written back to configuration and then deleted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using System.IO;

using BrariVan.Application.Framework.AOM;

using Keyoti.RapidSpell;

using BrariVan.Core.Localization;
using BrariVan.Core.Configuration;
using BrariVan.Core.Licensing;
using BrariVan.Framework.ErrorHandling;
using BrariVan.Utility.Common.Logging;

using ConfigurationSection=BrariVan.Core.Configuration.ConfigurationSection;


namespace BrariVan.Application.Framework.WinForms
{
#region SpellChecker
	public sealed class SpellChecker
	{

		#region declarations

		/// <summary>
		/// Prefix for the user dictionary's configuration section and temp file; the client
		/// identifier is appended, so client 42 uses section UserDictionary.42.
		/// </summary>
		private const string userDictionary = "UserDictionary.";
        private const string AddInConfigurationNamespace = "BrariVan.Application.TechnicianClient.AddIn";
        private const string AdministrationAddInSectionName = "Administration";
        private const string SpellCheckerEnabledParamName = "SpellCheckerEnabled";

		/// <summary>
		/// The instance returned by Active; it stays null when unlicensed or when construction
		/// threw a SpellCheckException.
		/// </summary>
		private static SpellChecker _spellChecker = null;
		private static bool _checkOnSave = false;
		/// <summary>
		/// Static flag behind CheckAsYouType; the instance's initial as-you-type state comes from
		/// configuration instead.
		/// </summary>
		private static bool _checkAsYouType=false;

		private RapidSpellDialog _spellDialog;
		private RapidSpellAsYouType _spellAsYouType;
		private RapidSpellAYTDialogCoupler _spellCoupler;
		/// <summary>
		/// Read once from the session; it names the user dictionary section and temp file.
		/// </summary>
		private readonly int _clientIdentifier;
		private ILocalizer _localizer;
		/// <summary>
		/// Set before the license check, so creation is tried at most once: an unlicensed or failed
		/// start leaves Active returning null from then on.
		/// </summary>
		private static bool _initialized = false;

		#endregion

		#region Singleton Access

		public static SpellChecker Active
		{
			get
			{
				try
				{
					// While client credentials are null, the attempt is not marked, so a later
					// call can still create the instance.
					if( !_initialized && _spellChecker ==null && TDE.Session.ClientCredentials!=null )
					{
						_initialized = true;
						if(SpellChecker.IsLicensed)
						{
							_spellChecker = new SpellChecker();
						}
					}
				}
				catch(SpellCheckException exc)
				{
					// Only SpellCheckException is caught, for an unsupported language or missing
					// dictionary; the error is shown and null returned, while other exceptions
					// reach the caller.
					TDE.ShowErrorDialog(exc);
					_spellChecker=null;
				}
				
				return _spellChecker;
			}
		}
		#endregion


		#region constructors

		/// <summary>
		/// Order matters: the localizer must exist before CreateSpellComponents reads the localized
		/// titles, and both components must exist before language and dictionaries are applied to
		/// them.
		/// </summary>
		private SpellChecker()
		{
			_clientIdentifier = TDE.Session.ClientIdentifier;

			_localizer = Localization.GetDefaultLocalizer();
			CreateSpellComponents();
			HookCoupler();
			CultureInfo info=_localizer.CultureInfo;
			SetSpellingLanguage(info);
			LoadDictionaries(info.Name);
			InitializeFromConfiguration();
		}

		private void InitializeFromConfiguration()
		{
			// The configured value, or true when it cannot be read, sets the starting as-you-type
			// state.
			_spellAsYouType.CheckAsYouType = GetCheckAsYouTypeState();
		}

		#endregion constructors

		#region creation



	
		/// <summary>
		/// Creates the modal dialog, the as-you-type checker and the coupler that links them, and
		/// subscribes to the application exit events that save and then delete the temp user
		/// dictionary.
		/// </summary>
		private void CreateSpellComponents()
		{
			_spellDialog=new RapidSpellDialog();
			_spellDialog.Modal = true;
			_spellDialog.MinimizeBox = false;
			_spellDialog.FormBorderStyle = FormBorderStyle.FixedDialog;
			_spellDialog.IncludeUserDictionaryInSuggestions=true;
			_spellDialog.StartPosition = FormStartPosition.CenterScreen;
			
			_spellDialog.SpellCheckFinished+=new RapidSpellDialog.SpellCheckEventHandler( SpellDialogSpellCheckFinished) ;
			// The library's own finished box is off; SpellDialogSpellCheckFinished shows the
			// localized message instead.
			_spellDialog.ShowFinishedBoxAtEnd = false;

			_spellCheckCompleteTitle = _localizer.GetLabelLocalized(SpellCompleteTitleMetaDataId);
			_spellCheckCompleteMessage = _localizer.GetLabelLocalized(SpellCompleteMessageMetaDataId);
			TDE.ApplicationExited+= new EventHandler(ApplicationExited);
			TDE.ApplicationExiting+=new EventHandler<CancelableEventArgs>(ApplicationExiting);
			
			_spellAsYouType=new RapidSpellAsYouType();
			_spellAsYouType.ContextMenuStripEnabled = false;

			_spellCoupler=new RapidSpellAYTDialogCoupler();

		}
		#endregion	
		
		#region events	

		/// <summary>
		/// The completion message appears only when the user did not cancel the check.
		/// </summary>
		private void SpellDialogSpellCheckFinished(object sender, Keyoti.RapidSpell.Event.SpellCheckEventArgs e)
		{
			if(e.Cancelled)
				return;
			TDE.ShowDialog(_spellCheckCompleteMessage,_spellCheckCompleteTitle);
		}

		private int SpellCompleteTitleMetaDataId=6693;
		private int SpellCompleteMessageMetaDataId=6692;
		private string _spellCheckCompleteMessage="";
		private string _spellCheckCompleteTitle="";


		/// <summary>
		/// Copies the temp user dictionary, including words added during the session, into its
		/// configuration section and writes the section back. OpenOrCreate makes a missing file
		/// save as empty content. Errors are only logged, and this handler does not cancel the
		/// exit.
		/// </summary>
		private void ApplicationExiting(object sender, CancelableEventArgs e)
		{
			try
			{
				ConfigurationSection userDictionarySection = 
					GetDictionaryConfigurationSection(userDictionary + _clientIdentifier, true);
				if (userDictionarySection != null)
				{
					using (FileStream fileStream = new FileStream(UserDictionaryFile, FileMode.OpenOrCreate, FileAccess.Read))
					{
						byte[] contents = new byte[fileStream.Length];
						fileStream.Read(contents, 0, contents.Length);
						userDictionarySection.ConfigurationData.Content = contents;
						fileStream.Close();
					}

					using (Configuration configuration = ConfigurationFactory.GetInstance())
					{
						ConfigurationLocator locator = 
							ConfigurationLocatorFactory.GetUserDictionaryConfigurationLocator(userDictionary + _clientIdentifier);
						configuration.SetSection(locator, userDictionarySection);
					}
				}
			}
			catch(Exception exc)
			{
				ConfigurationLog.Error(exc, "Error saving SpellChecker's dictionary");
			}
		}

		/// <summary>
		/// Removes the temp copy after exit; its contents are saved to configuration by
		/// ApplicationExiting.
		/// </summary>
		private void ApplicationExited(object sender,EventArgs e)
		{
			if(File.Exists(UserDictionaryFile))
				File.Delete(UserDictionaryFile);
		}

		#endregion events

		#region setup

		/// <summary>
		/// Must run after CreateSpellComponents, since both fields are read here.
		/// </summary>
		private void HookCoupler()
		{
			_spellCoupler.RapidSpellAsYouType = _spellAsYouType;
			_spellCoupler.RapidSpellDialog = _spellDialog;
		}

		/// <summary>
		/// Looks up the root section by name through either the user-dictionary or the
		/// language-dictionary locator; callers treat a null result as not found.
		/// </summary>
		private static ConfigurationSection GetDictionaryConfigurationSection(string name, bool isUser)
		{
			ConfigurationLocator locator; 
			if(isUser)
			{
				locator = 
					ConfigurationLocatorFactory.GetUserDictionaryConfigurationLocator(name);
			}		
			else
			{
				locator = 
					ConfigurationLocatorFactory.GetDictionaryConfigurationLocator(name);
			}
			using (Configuration configuration = ConfigurationFactory.GetInstance())
			{
				ConfigurationSection section =
					configuration.GetRootSection(locator, ConfigurationContentType.String);
				return section;
			}
		}

		private void LoadDictionaries(string cultureName)
		{			
			LoadLanguageDictionary(cultureName);
			LoadUserDictionary();
		}

		/// <summary>
		/// Each component gets its own stream over the dictionary bytes, so reading by one does not
		/// move the other's position. A missing section or missing data throws DictionaryNotFound.
		/// </summary>
		private void LoadLanguageDictionary(string cultureName)
		{
			Stream dictionaryStream = null, dictionaryStreamAsYouType = null;
			ConfigurationSection configSection =
				GetDictionaryConfigurationSection(cultureName, false);
			if (configSection != null)
			{
				ConfigurationData configData = configSection.ConfigurationData;
				if (configData != null)
				{
					dictionaryStream = new MemoryStream(configData.Content);
					dictionaryStreamAsYouType = new MemoryStream(configData.Content);
				}
			}

			if (dictionaryStream == null)
			{
				throw new SpellCheckException(SpellCheckErrorCode.DictionaryNotFound);
			}

			dictionaryStream.Seek(0, SeekOrigin.Begin);
			dictionaryStreamAsYouType.Seek(0, SeekOrigin.Begin);

			_spellDialog.CheckerEngine.SetDictFileStream(dictionaryStream);
			_spellAsYouType.RapidSpellChecker.SetDictFileStream(dictionaryStreamAsYouType);
		}

		private string UserDictionaryName
		{
			get{return userDictionary + _clientIdentifier + ".dict";}
		}

		private string UserDictionaryFile
		{
			// For client 42 this is UserDictionary.42.dict in the user's temp folder.
			get{return Path.Combine(Path.GetTempPath(),UserDictionaryName);}
		}

		/// <summary>
		/// Writes the stored dictionary, or an empty file on first use, to the temp path because
		/// both components take a file path; they share that one file, so words added in either are
		/// saved together on exit.
		/// </summary>
		private void LoadUserDictionary()
		{			
			ConfigurationSection configSection =
				GetDictionaryConfigurationSection(userDictionary + _clientIdentifier, true);
			ConfigurationData configData = null;			
			if (configSection != null)
			{
				configData = configSection.ConfigurationData;			
			}
			if (configData != null)
			{
				File.WriteAllBytes(UserDictionaryFile, configData.Content);
			}
			else
			{
				File.Create(UserDictionaryFile).Close();    
			}	
			_spellDialog.UserDictionaryFile = UserDictionaryFile;
			_spellAsYouType.UserDictionaryFile = UserDictionaryFile;
		}


		private void SetSpellingLanguage(CultureInfo info)
		{
			// set selection to spell checker
			string language;
			// A specific culture uses its parent's English name: de-DE has parent de, English name
			// German, parsed as GERMAN. A neutral culture such as fr has the invariant parent and
			// uses its own name, FRENCH.
			if(info.Parent!=CultureInfo.InvariantCulture)
				language= info.Parent.EnglishName;
			else
				language=info.EnglishName;
			try
			{
				_spellDialog.GUILanguage=(LanguageType) Enum.Parse(typeof(LanguageType), language.ToUpper());
			}
			catch
			{
				// Any name with no matching LanguageType member ends here.
				throw new SpellCheckException(SpellCheckErrorCode.UnSupportedLanguage);
			}
			// The dialog's language then sets both components' GUI and parsing language.
			_spellAsYouType.GUILanguage = _spellDialog.GUILanguage;
			_spellDialog.LanguageParser = _spellDialog.GUILanguage;
			_spellAsYouType.LanguageParser = _spellAsYouType.GUILanguage;
		}

		#endregion setup


		#region private methods


		/// <summary>
		/// Depth-first; a text box's own children are not searched, and recursive false limits the
		/// search to direct children.
		/// </summary>
		private ArrayList GetSpellCheckableControls(Control parent, bool recursive)
		{
			ArrayList result = new ArrayList();
			foreach (Control currentControl in parent.Controls)
			{
				if (currentControl is TextBoxBase)
				{
					result.Add(currentControl);
				}
				else if (recursive)
				{
					ArrayList additionalResults = GetSpellCheckableControls(currentControl, recursive);
					result.AddRange(additionalResults);
				}
			}
			return result;
		}

		/// <summary>
		/// All controls registered for as-you-type checking; each entry must be both a Control and
		/// an IAYTTextBox, and the whole list is pushed to the library after every change.
		/// </summary>
		ArrayList _spellAsYouTypeControls = new ArrayList();

		/// <summary>
		/// Same walk as GetSpellCheckableControls, matching any control that implements
		/// IAYTTextBox.
		/// </summary>
		private ArrayList GetAsYouTypeSpellCheckableControls(Control parent, bool recursive)
		{
			ArrayList result = new ArrayList();
			foreach (Control currentControl in parent.Controls)
			{
				IAYTTextBox aytBox = currentControl as IAYTTextBox;
				if (aytBox != null)
				{
					result.Add(currentControl);
				}
				else if (recursive)
				{
					ArrayList additionalResults = 
						GetAsYouTypeSpellCheckableControls(currentControl, recursive);
					result.AddRange(additionalResults);
				}
			}
			return result;
		}

		/// <summary>
		/// Drops a disposed control and pushes the shorter list so the library no longer holds it;
		/// any exception here is ignored.
		/// </summary>
		private void AsYouTypeControlDisposed(object sender, EventArgs e)
		{
			try
			{
				_spellAsYouTypeControls.Remove(sender);
				SetAsYouTypeControls(_spellAsYouTypeControls);
			}
			catch (Exception)
			{
			}
		}

		private void SetAsYouTypeControls(ArrayList allControls)
		{
			IAYTTextBox[] allAYTTextBoxes = new IAYTTextBox[allControls.Count];
			foreach (Control control in allControls)
			{
				// Unhooking before hooking keeps exactly one Disposed handler per control even
				// though the list is pushed repeatedly.
				control.Disposed -= AsYouTypeControlDisposed;
				control.Disposed += AsYouTypeControlDisposed;
			}
			allControls.CopyTo(allAYTTextBoxes);
			if (allAYTTextBoxes != null)
			{
				_spellAsYouType.TextComponents = allAYTTextBoxes;
			}
		}

		#endregion private methods


		#region public properties

		public static bool CheckOnSave
		{
			get{return _checkOnSave;}
			set{_checkOnSave = value;}
		}

		/// <summary>
		/// The setter also updates the live instance if one exists; the getter returns only the
		/// static flag, which can differ from the configured starting state.
		/// </summary>
		public static bool CheckAsYouType
		{
			get{return _checkAsYouType;}
			set
			{
				_checkAsYouType = value;
				if (_spellChecker != null)
				{
					_spellChecker._spellAsYouType.CheckAsYouType = value;
				}
			}
		}

        /// <summary>
        /// Last value read by GetCheckAsYouTypeState; true until then.
        /// </summary>
        private static bool _isCheckAsYouTypeEnabled = true;


		/// <summary>
		/// A missing license or any error during the check counts as not licensed.
		/// </summary>
		public static bool IsLicensed
		{
			get
			{
				try
				{
					License license = TDE.Licensing.GetLicense();
					if (license != null)
					{
						return license.IsItemLicensed(LicenseItemName.SpellChecking);
					}
					return false;
				}
				catch
				{
					return false;
				}
			}
		}

		/// <summary>
		/// Reads SpellCheckerEnabled from the Administration subsection of the add-in
		/// configuration. Boolean.Parse accepts true or false in any casing; a missing section,
		/// missing value or other text lands in the catch, which logs and returns true.
		/// </summary>
		private static bool GetCheckAsYouTypeState()
		{
			try
			{
				Log.Debug("Reading spell checker configuration.");
				ConfigurationLocator locator =
					ConfigurationLocatorFactory.GetAddInConfigurationLocator(AddInConfigurationNamespace);
				using (Configuration configuration = ConfigurationFactory.GetInstance())
				{
					ConfigurationSection mapSection =
						configuration.GetRootSection(locator).GetSubsection(AdministrationAddInSectionName);
					string spellCheckerEnabledText = mapSection.GetStringParameterValue(SpellCheckerEnabledParamName);
					_isCheckAsYouTypeEnabled = Boolean.Parse(spellCheckerEnabledText);
					Log.Debug("spell checker enabled: " + _isCheckAsYouTypeEnabled);
				}
			}
			catch (Exception exc)
			{
				Log.Error(exc, "Error determining whether AsYouType spell checking is enabled/disabled in configuration. Enabling AsYouType spell checking by default");
				_isCheckAsYouTypeEnabled = true;
			}
			return _isCheckAsYouTypeEnabled;
		}
		#endregion public properties

		#region public methods

		/// <summary>
		/// A null parent does nothing; otherwise the found text boxes go to the array overload.
		/// </summary>
		public void CheckSpelling(Control parent, bool recursive)
		{
			if (parent != null)
			{
				ArrayList allControls = GetSpellCheckableControls(parent, recursive);
				TextBoxBase[] allTextBoxes = new TextBoxBase[allControls.Count];
				allControls.CopyTo(allTextBoxes);
				CheckSpelling(allTextBoxes);
			}
		}

		/// <summary>
		/// Null or empty input does nothing. A box listed twice makes the dictionary Add throw
		/// ArgumentException.
		/// </summary>
		public void CheckSpelling(TextBoxBase[] spellCheckControls)
		{
			// Check Spelling
			if (spellCheckControls != null &&
				spellCheckControls.Length > 0)
			{
				Dictionary<TextBoxBase, bool> hiddenSelection = new Dictionary<TextBoxBase, bool>();

				foreach(TextBoxBase tb in spellCheckControls)
				{
					// The focused box may hold text not yet pushed to its data source, so its
					// bindings are written before the dialog takes focus.
					if (tb.Focused)
					{
						foreach (Binding binding in tb.DataBindings)
						{
							binding.WriteValue();
						}
					}
					hiddenSelection.Add(tb, tb.HideSelection);
					// Keeps the highlighted word visible while focus is in the dialog; each box's
					// original setting is restored afterwards.
					tb.HideSelection = false;
				}
				
				_spellDialog.TextBoxBasesToCheck=null;
				_spellDialog.TextBoxBasesToCheck = spellCheckControls;
				
				// Subscribed only for the modal check and removed in finally, so repeated checks
				// do not stack handlers.
				_spellDialog.SpellCheckFinishedTextBox += new RapidSpellDialog.TextBoxSpellCheckEventHandler(_spellDialog_SpellCheckFinishedTextBox);
				try
				{
					_spellDialog.Check();
				}
				finally
				{
					_spellDialog.SpellCheckFinishedTextBox -= new RapidSpellDialog.TextBoxSpellCheckEventHandler(_spellDialog_SpellCheckFinishedTextBox);
				}

				foreach (TextBoxBase tb in hiddenSelection.Keys)
				{
					tb.HideSelection = hiddenSelection[tb];
				}
			}
		}

		/// <summary>
		/// Writes each box's bindings as the dialog finishes it, so corrections reach the data
		/// source; TextBoxIndex indexes the array passed to the dialog.
		/// </summary>
		void _spellDialog_SpellCheckFinishedTextBox(object sender, Keyoti.RapidSpell.Event.TextBoxSpellCheckEventArgs e)
		{
			foreach (Binding b in _spellDialog.TextBoxBasesToCheck[e.TextBoxIndex].DataBindings)
			{
				b.WriteValue();
			}
		}

		/// <summary>
		/// Appends without a duplicate check; every element must also be a Control, since
		/// SetAsYouTypeControls casts each entry.
		/// </summary>
		public void AddSpellAsITypeSupportTo(IAYTTextBox[] spellCheckControls)
		{
			if (spellCheckControls != null)
			{
				_spellAsYouTypeControls.AddRange(spellCheckControls);
				SetAsYouTypeControls(_spellAsYouTypeControls);
			}
		}

        /// <summary>
        /// gets the text boxes of the parent control and all it sub controls
        /// from each specified type and sets the as you type as enabled.
        /// </summary>
        /// <param name="parent">root parent control for the sub control to spell check</param>
        /// <param name="recursive">true to include all sub controls of the specified parent control</param>
        public void AddSpellAsITypeSupportTo(Control parent, bool recursive)
        {
            if (parent != null)
            {
                ArrayList allControls = GetAsYouTypeSpellCheckableControls(parent, recursive);
                _spellAsYouTypeControls.AddRange(allControls);
                SetAsYouTypeControls(_spellAsYouTypeControls);
            }
        }

        /// <summary>
        /// Removes the Spell as you type from the specified parent form
        /// </summary>
        /// <param name="parentForm">remove the specified parent control only if it is the toplevel control for the current control</param>
        public void RemoveSpellAsITypeSupportFrom(Form parentForm)
        {
            if (parentForm != null)
            {
            	// Walks backwards so RemoveAt does not shift entries still to be visited.
            	for (int index = _spellAsYouTypeControls.Count - 1; index > -1; index--)
                {
                    Control c = (Control)_spellAsYouTypeControls[index];
                    if (c.TopLevelControl == parentForm)
                    {
                        _spellAsYouTypeControls.RemoveAt(index);
                    }
                }
                SetAsYouTypeControls(_spellAsYouTypeControls);
            }
        }

		/// <summary>
		/// ArrayList.Remove drops only the first matching entry, so a box registered twice stays
		/// registered once.
		/// </summary>
		public void RemoveSpellAsITypeSupportFrom(IAYTTextBox[] spellCheckControls)
		{
			if (spellCheckControls != null)
			{
				foreach (IAYTTextBox spellCheckControl in spellCheckControls)
				{
					_spellAsYouTypeControls.Remove(spellCheckControl);
				}
				SetAsYouTypeControls(_spellAsYouTypeControls);
			}
		}
		#endregion public methods
	}
	#endregion SpellChecker
}
