// Stand-in for DevExpress (XtraEditors): combo box and lookup editors (a TextBox with a drop-down list).
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
    /// <summary>A text editor with a list of Properties.Items; EditValue is the text or the chosen item.</summary>
    public class ComboBoxEdit : PopupBaseEdit
    {
        private int _lastSelectedIndex = -1;

        public override string EditorTypeName
        {
            get { return "ComboBoxEdit"; }
        }

        public new RepositoryItemComboBox Properties
        {
            get { return (RepositoryItemComboBox)base.Properties; }
        }

        public event EventHandler SelectedIndexChanged
        {
            add { Properties.SelectedIndexChanged += value; }
            remove { Properties.SelectedIndexChanged -= value; }
        }

        /// <summary>Raised for each item the drop-down list draws.</summary>
        public event ListBoxDrawItemEventHandler DrawItem
        {
            add { Properties.DrawItem += value; }
            remove { Properties.DrawItem -= value; }
        }

        [Browsable(false)]
        public int SelectedIndex
        {
            get { return FindItemIndex(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? ItemToValue(Properties.Items[value]) : null; }
        }

        [Browsable(false)]
        public object SelectedItem
        {
            get
            {
                int index = SelectedIndex;
                return index >= 0 ? Properties.Items[index] : null;
            }
            set { SelectedIndex = Properties.Items.IndexOf(value); }
        }

        protected virtual object ItemToValue(object item)
        {
            return item;
        }

        protected virtual int FindItemIndex(object value)
        {
            if (value == null)
            {
                return -1;
            }
            int index = Properties.Items.IndexOf(value);
            if (index < 0)
            {
                for (int i = 0; i < Properties.Items.Count; i++)
                {
                    object item = Properties.Items[i];
                    if (item != null && item.ToString() == value.ToString())
                    {
                        return i;
                    }
                }
            }
            return index;
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            int index = SelectedIndex;
            if (index != _lastSelectedIndex)
            {
                _lastSelectedIndex = index;
                Properties.DoRaiseSelectedIndexChanged();
            }
        }

        protected override PopupBaseForm CreatePopupForm()
        {
            return new PopupListBoxForm(this);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (!e.Handled && !IsPopupOpen && !Properties.ReadOnly && e.Modifiers == Keys.None && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) && Properties.Items.Count > 0)
            {
                int index = SelectedIndex + (e.KeyCode == Keys.Down ? 1 : -1);
                SelectedIndex = Math.Max(0, Math.Min(Properties.Items.Count - 1, index));
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!e.Handled && Properties.TextEditStyle == TextEditStyles.DisableTextEditor && !Properties.ReadOnly && !char.IsControl(e.KeyChar))
            {
                string text = e.KeyChar.ToString();
                for (int i = 0; i < Properties.Items.Count; i++)
                {
                    object item = Properties.Items[i];
                    if (item != null && Properties.GetDisplayText(ItemToValue(item)).StartsWith(text, StringComparison.CurrentCultureIgnoreCase))
                    {
                        SelectedIndex = i;
                        break;
                    }
                }
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }
    }

    /// <summary>A combo box of ImageComboBoxItems: EditValue is the chosen item's Value, its Description is shown.</summary>
    public class ImageComboBoxEdit : ComboBoxEdit
    {
        public override string EditorTypeName
        {
            get { return "ImageComboBoxEdit"; }
        }

        public new RepositoryItemImageComboBox Properties
        {
            get { return (RepositoryItemImageComboBox)base.Properties; }
        }

        protected override bool AcceptsTypedText
        {
            get { return false; }
        }

        protected override object ItemToValue(object item)
        {
            ImageComboBoxItem imageItem = item as ImageComboBoxItem;
            return imageItem != null ? imageItem.Value : item;
        }

        protected override int FindItemIndex(object value)
        {
            ImageComboBoxItem item = Properties.Items.GetItem(value);
            return item != null ? Properties.Items.IndexOf(item) : -1;
        }
    }

    /// <summary>
    /// Base of the lookup editors: EditValue is the ValueMember of a DataSource row, the DisplayMember is shown.
    /// Typed text is the AutoSearchText: it opens the list (ImmediatePopup) and points it at the first match.
    /// </summary>
    public abstract class LookUpEditBase : PopupBaseEdit
    {
        private bool _searching;

        public new RepositoryItemLookUpEditBase Properties
        {
            get { return (RepositoryItemLookUpEditBase)base.Properties; }
        }

        protected override bool AcceptsTypedText
        {
            get { return false; }
        }

        protected override void ParseEditText(string text)
        {
            if (text.Length == 0)
            {
                EditValue = null;
                return;
            }
            object key = Properties.GetKeyValueByDisplayText(text);
            if (key != null)
            {
                EditValue = key;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (!IsSettingText && Focused && !Properties.ReadOnly && Properties.TextEditStyle == TextEditStyles.Standard)
            {
                _searching = true;
                try
                {
                    // The list opens first: the text is searched in it, as it is when the list is already open.
                    if (!IsPopupOpen && Properties.ImmediatePopup && Text.Length > 0)
                    {
                        ShowPopup();
                    }
                    AutoSearchText = Text;
                }
                finally
                {
                    _searching = false;
                }
            }
        }

        /// <summary>The typed text stays while it is searched for (opening the list may refresh the editor).</summary>
        public override void UpdateDisplayText()
        {
            if (!_searching)
            {
                base.UpdateDisplayText();
            }
        }

        protected override void OnAutoSearchTextChanged()
        {
            if (AutoSearchText.Length > 0)
            {
                DoFindUpdatePopupSelectedItem(Properties.FindRowIndexByText(AutoSearchText));
            }
        }
    }

    /// <summary>A lookup editor whose drop-down is a list with columns (Properties.Columns).</summary>
    public class LookUpEdit : LookUpEditBase
    {
        public override string EditorTypeName
        {
            get { return "LookUpEdit"; }
        }

        public new RepositoryItemLookUpEdit Properties
        {
            get { return (RepositoryItemLookUpEdit)base.Properties; }
        }

        public new LookUpEditViewInfo ViewInfo
        {
            get { return (LookUpEditViewInfo)base.ViewInfo; }
        }

        /// <summary>The index (in the list's shown order) of the row whose key is EditValue.</summary>
        [Browsable(false)]
        public int ItemIndex
        {
            get { return Properties.GetIndexByKeyValue(EditValue); }
            set { EditValue = value < 0 ? null : Properties.GetKeyValue(value); }
        }

        [Browsable(false)]
        public object GetSelectedDataRow()
        {
            return Properties.GetDataSourceRowByKeyValue(EditValue);
        }

        protected override PopupBaseForm CreatePopupForm()
        {
            return new PopupLookUpEditForm(this);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (!e.Handled && !IsPopupOpen && !Properties.ReadOnly && e.Modifiers == Keys.None && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down))
            {
                int count = Properties.DataAdapter.ItemCount;
                if (count > 0)
                {
                    ItemIndex = Math.Max(0, Math.Min(count - 1, ItemIndex + (e.KeyCode == Keys.Down ? 1 : -1)));
                    e.Handled = true;
                }
            }
            base.OnKeyDown(e);
        }
    }

    /// <summary>A lookup editor whose drop-down is a grid (Properties.View over Properties.DataSource).</summary>
    public class GridLookUpEdit : LookUpEditBase
    {
        public override string EditorTypeName
        {
            get { return "GridLookUpEdit"; }
        }

        public new RepositoryItemGridLookUpEdit Properties
        {
            get { return (RepositoryItemGridLookUpEdit)base.Properties; }
        }

        public new GridLookUpEditBaseViewInfo ViewInfo
        {
            get { return (GridLookUpEditBaseViewInfo)base.ViewInfo; }
        }

        protected override PopupBaseForm CreatePopupForm()
        {
            return new PopupGridLookUpEditForm(this);
        }

        protected override void OnAutoSearchTextChanged()
        {
            PopupGridLookUpEditForm form = IsPopupOpen ? PopupForm as PopupGridLookUpEditForm : null;
            if (form != null)
            {
                // The filter focuses the row; the editor is told its data source index.
                form.UpdateDisplayFilter();
                DoFindUpdatePopupSelectedItem(Properties.View.GetDataSourceRowIndex(Properties.View.FocusedRowHandle));
            }
            else
            {
                base.OnAutoSearchTextChanged();
            }
        }
    }
}
