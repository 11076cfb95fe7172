// Stand-in for Keyoti RapidSpell (Keyoti.RapidSpell.RapidSpellDialog): checks the text boxes it is given
// one after the other; for each word its engine lacks it selects the word in the box and asks, in a small
// modal form, whether to ignore it, ignore it everywhere, add it to the user dictionary, change it (to a
// typed word or one of the suggestions) or stop. The form is always modal here.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Keyoti.RapidSpell.Event;

namespace Keyoti.RapidSpell
{
    /// <summary>
    /// Modal, GUILanguage and LanguageParser are stored but never read in this stub: the form is
    /// always shown with ShowDialog and English texts, and words are split the same way for any
    /// language, whereas Keyoti's dialog uses these properties to choose a modeless form, the
    /// language of its texts and the word parser.
    /// </summary>
    public class RapidSpellDialog : Component
    {
        public delegate void SpellCheckEventHandler(object sender, SpellCheckEventArgs e);
        public delegate void TextBoxSpellCheckEventHandler(object sender, TextBoxSpellCheckEventArgs e);

        public event SpellCheckEventHandler SpellCheckFinished;
        public event TextBoxSpellCheckEventHandler SpellCheckFinishedTextBox;
        /// <summary>Raised when the user adds a word to the user dictionary or ignores it everywhere (for the coupler).</summary>
        internal event Action<string> WordAccepted;

        private readonly RapidSpellChecker _engine = new RapidSpellChecker();

        public RapidSpellDialog()
        {
            Modal = true;
            MinimizeBox = true;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ShowFinishedBoxAtEnd = true;
        }

        public RapidSpellChecker CheckerEngine
        {
            get { return _engine; }
        }

        public bool Modal { get; set; }
        public bool MinimizeBox { get; set; }
        public FormBorderStyle FormBorderStyle { get; set; }
        public FormStartPosition StartPosition { get; set; }
        public bool IncludeUserDictionaryInSuggestions { get; set; }
        public bool ShowFinishedBoxAtEnd { get; set; }
        public LanguageType GUILanguage { get; set; }
        public LanguageType LanguageParser { get; set; }
        public TextBoxBase[] TextBoxBasesToCheck { get; set; }

        public string UserDictionaryFile
        {
            get { return _engine.UserDictionaryFile; }
            set { _engine.UserDictionaryFile = value; }
        }

        /// <summary>Checks every box of TextBoxBasesToCheck, then raises SpellCheckFinished.</summary>
        public void Check()
        {
            bool cancelled = false;
            using (SpellForm form = new SpellForm(this))
            {
                TextBoxBase[] boxes = TextBoxBasesToCheck ?? new TextBoxBase[0];
                for (int index = 0; index < boxes.Length && !cancelled; index++)
                {
                    cancelled = !CheckBox(form, boxes[index]);
                    if (!cancelled && SpellCheckFinishedTextBox != null)
                        SpellCheckFinishedTextBox(this, new TextBoxSpellCheckEventArgs(index));
                }
            }
            if (!cancelled && ShowFinishedBoxAtEnd)
                MessageBox.Show("The spelling check is complete.", "Spelling");
            if (SpellCheckFinished != null)
                SpellCheckFinished(this, new SpellCheckEventArgs(cancelled));
        }

        /// <summary>Walks the box's wrong words; false when the user stopped.</summary>
        private bool CheckBox(SpellForm form, TextBoxBase box)
        {
            int from = 0, start, length;
            while (_engine.FindNextError(box.Text, from, out start, out length))
            {
                string word = box.Text.Substring(start, length);
                box.Select(start, length);
                box.ScrollToCaret();
                form.Ask(word, _engine.Suggest(word, IncludeUserDictionaryInSuggestions), box.FindForm());
                from = start + length;
                switch (form.Answer)
                {
                    case SpellForm.Choice.IgnoreAll:
                        _engine.IgnoreAll(word);
                        if (WordAccepted != null)
                            WordAccepted(word);
                        break;
                    case SpellForm.Choice.Add:
                        _engine.AddToUserDictionary(word);
                        if (WordAccepted != null)
                            WordAccepted(word);
                        break;
                    case SpellForm.Choice.Change:
                        box.Select(start, length);
                        box.SelectedText = form.Replacement;
                        from = start + form.Replacement.Length;
                        break;
                    case SpellForm.Choice.Cancel:
                        return false;
                }
            }
            return true;
        }

        /// <summary>The question asked for one word.</summary>
        private sealed class SpellForm : Form
        {
            internal enum Choice { Cancel, Ignore, IgnoreAll, Add, Change }

            private readonly TextBox _word = new TextBox();
            private readonly TextBox _changeTo = new TextBox();
            private readonly ListBox _suggestions = new ListBox();

            internal Choice Answer;

            internal SpellForm(RapidSpellDialog settings)
            {
                Text = "Spelling";
                MinimizeBox = settings.MinimizeBox;
                MaximizeBox = false;
                FormBorderStyle = settings.FormBorderStyle;
                StartPosition = settings.StartPosition;
                ShowInTaskbar = false;
                ClientSize = new Size(420, 230);

                Controls.Add(new Label { Text = "Not in dictionary:", Location = new Point(10, 10), AutoSize = true });
                _word.SetBounds(10, 28, 280, 20);
                _word.ReadOnly = true;
                _word.Name = "word";
                Controls.Add(_word);
                Controls.Add(new Label { Text = "Change to:", Location = new Point(10, 56), AutoSize = true });
                _changeTo.SetBounds(10, 74, 280, 20);
                _changeTo.Name = "changeTo";
                Controls.Add(_changeTo);
                _suggestions.SetBounds(10, 100, 280, 120);
                _suggestions.Name = "suggestions";
                _suggestions.SelectedIndexChanged += delegate
                {
                    if (_suggestions.SelectedItem != null)
                        _changeTo.Text = (string)_suggestions.SelectedItem;
                };
                Controls.Add(_suggestions);

                AddButton("Ignore", Choice.Ignore, 28);
                AddButton("Ignore All", Choice.IgnoreAll, 58);
                AddButton("Add", Choice.Add, 88);
                AcceptButton = AddButton("Change", Choice.Change, 118);
                CancelButton = AddButton("Cancel", Choice.Cancel, 190);
            }

            private Button AddButton(string text, Choice choice, int top)
            {
                Button button = new Button { Text = text, Name = choice.ToString() };
                button.SetBounds(305, top, 105, 25);
                button.Click += delegate
                {
                    Answer = choice;
                    DialogResult = choice == Choice.Cancel ? DialogResult.Cancel : DialogResult.OK;
                };
                Controls.Add(button);
                return button;
            }

            internal string Replacement
            {
                get { return _changeTo.Text; }
            }

            internal void Ask(string word, List<string> suggestions, IWin32Window owner)
            {
                Answer = Choice.Cancel;
                _word.Text = word;
                _suggestions.Items.Clear();
                _suggestions.Items.AddRange(suggestions.ToArray());
                _changeTo.Text = suggestions.Count > 0 ? suggestions[0] : word;
                ShowDialog(owner);
            }
        }
    }
}
