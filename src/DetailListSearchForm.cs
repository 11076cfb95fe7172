/*
 * Gives a DetailListControl a small find window that starts with the control's current search
 * string. Each Find Next, by button click or the Enter key, passes the typed text to the control's
 * Find and reports when Find returns false. The Close button or the Escape key closes the window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// The find box of a DetailListControl: each Find Next moves to the next cell that contains the text.
    /// </summary>
    public class DetailListSearchForm : Form
    {
        private readonly DetailListControl _detailList;
        private readonly TextBox _searchTextBox = new TextBox();
        private readonly Button _findNextButton = new Button();
        private readonly Button _closeButton = new Button();

        public DetailListSearchForm(DetailListControl detailList)
        {
            // A null control fails at construction rather than on the first search.
            if (detailList == null)
            {
                throw new ArgumentNullException("detailList");
            }
            _detailList = detailList;

            Text = "Find";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 62);

            _searchTextBox.Location = new Point(8, 8);
            _searchTextBox.Size = new Size(284, 20);
            _searchTextBox.Text = detailList.SearchString;
            _findNextButton.Text = "Find Next";
            _findNextButton.Location = new Point(136, 34);
            _findNextButton.Size = new Size(75, 23);
            _findNextButton.Click += delegate { FindNext(); };
            _closeButton.Text = "Close";
            _closeButton.Location = new Point(217, 34);
            _closeButton.Size = new Size(75, 23);
            _closeButton.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { _searchTextBox, _findNextButton, _closeButton });
            // Enter runs FindNext through the accept button, and Escape clicks Close through the
            // cancel button.
            AcceptButton = _findNextButton;
            CancelButton = _closeButton;
        }

        private void FindNext()
        {
            // The not-found message is skipped if the form was disposed while Find ran, so no
            // message box is owned by a form that is gone.
            if (!_detailList.Find(_searchTextBox.Text) && !IsDisposed)
            {
                MessageBox.Show(this, "The text was not found.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
