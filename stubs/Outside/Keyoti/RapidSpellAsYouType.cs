// Stand-in for Keyoti RapidSpell (Keyoti.RapidSpell.RapidSpellAsYouType and RapidSpellAYTDialogCoupler):
// while CheckAsYouType is on, every text change of a box in TextComponents is checked, and a box holding
// words its engine lacks is marked with an error mark whose tip lists those words (in place of the maker's
// wavy underline). There is no suggestion menu here (the callers turn ContextMenuStripEnabled off).
// The coupler passes words the dialog adds or ignores to the as-you-type engine and rechecks the boxes.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Keyoti.RapidSpell
{
    public class RapidSpellAsYouType : Component
    {
        private readonly RapidSpellChecker _engine = new RapidSpellChecker();
        private readonly ErrorProvider _marks = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
        private IAYTTextBox[] _textComponents = new IAYTTextBox[0];
        private bool _checkAsYouType = true;

        public RapidSpellAsYouType()
        {
            ContextMenuStripEnabled = true;
        }

        public RapidSpellChecker RapidSpellChecker
        {
            get { return _engine; }
        }

        public bool ContextMenuStripEnabled { get; set; }
        public LanguageType GUILanguage { get; set; }
        public LanguageType LanguageParser { get; set; }

        public string UserDictionaryFile
        {
            get { return _engine.UserDictionaryFile; }
            set
            {
                _engine.UserDictionaryFile = value;
                CheckAll();
            }
        }

        public bool CheckAsYouType
        {
            get { return _checkAsYouType; }
            set
            {
                _checkAsYouType = value;
                CheckAll();
            }
        }

        /// <summary>The boxes to watch; each is a TextBoxBase.</summary>
        public IAYTTextBox[] TextComponents
        {
            get { return _textComponents; }
            set
            {
                foreach (TextBoxBase box in _textComponents)
                {
                    box.TextChanged -= BoxTextChanged;
                    if (!box.IsDisposed)
                        _marks.SetError(box, "");
                }
                _textComponents = value ?? new IAYTTextBox[0];
                foreach (TextBoxBase box in _textComponents)
                {
                    box.TextChanged += BoxTextChanged;
                }
                CheckAll();
            }
        }

        private void BoxTextChanged(object sender, EventArgs e)
        {
            Mark((TextBoxBase)sender);
        }

        internal void CheckAll()
        {
            foreach (TextBoxBase box in _textComponents)
            {
                Mark(box);
            }
        }

        private void Mark(TextBoxBase box)
        {
            if (box.IsDisposed)
                return;
            string words = _checkAsYouType ? string.Join(", ", _engine.FindErrors(box.Text)) : "";
            _marks.SetError(box, words.Length == 0 ? "" : "Not in dictionary: " + words);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _marks.Dispose();
            base.Dispose(disposing);
        }
    }

    public class RapidSpellAYTDialogCoupler : Component
    {
        private RapidSpellAsYouType _asYouType;
        private RapidSpellDialog _dialog;

        public RapidSpellAsYouType RapidSpellAsYouType
        {
            get { return _asYouType; }
            set { _asYouType = value; }
        }

        public RapidSpellDialog RapidSpellDialog
        {
            get { return _dialog; }
            set
            {
                if (_dialog != null)
                {
                    _dialog.WordAccepted -= DialogWordAccepted;
                    _dialog.SpellCheckFinished -= DialogSpellCheckFinished;
                }
                _dialog = value;
                if (_dialog != null)
                {
                    _dialog.WordAccepted += DialogWordAccepted;
                    _dialog.SpellCheckFinished += DialogSpellCheckFinished;
                }
            }
        }

        private void DialogWordAccepted(string word)
        {
            if (_asYouType != null)
                _asYouType.RapidSpellChecker.Learn(word);
        }

        private void DialogSpellCheckFinished(object sender, Event.SpellCheckEventArgs e)
        {
            if (_asYouType != null)
                _asYouType.CheckAll();
        }
    }
}
