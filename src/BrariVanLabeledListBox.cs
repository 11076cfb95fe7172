/*
 * Wraps a standard WinForms ListBox as a labeled form field. Its properties and methods pass
 * straight through to the inner list, so data binding, items, selection and sorting behave as they
 * do on a plain ListBox. The inner control itself is reachable through the ListBox property. Each
 * selection change is raised again as SelectedIndexChanged and then reported through
 * OnControlDirtied.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace BrariVan.Application.Framework.WinForms
{
    public partial class BrariVanLabeledListBox : BrariVanLabeledControl
    {
        public BrariVanLabeledListBox()
        {
            InitializeComponent();
            Control = innerListBox;
        }

        [AttributeProvider(typeof(IListSource))]
        [DefaultValue("")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("ListBox")]
        public object DataSource 
        {
            get { return innerListBox.DataSource; }
            set { innerListBox.DataSource = value; }
        }

        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter("System.Windows.Forms.Design.DataMemberFieldConverter, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DefaultValue("")]
        [Category("ListBox")]
        public string DisplayMember
        {
            get { return innerListBox.DisplayMember; }
            set { innerListBox.DisplayMember = value; }
        }

        /// <summary>
        /// Items cannot be edited while DataSource is set, because the ListBox rejects changes to
        /// the collection then.
        /// </summary>
        [Category("ListBox")]
        public ListBox.ObjectCollection Items
        {
            get { return innerListBox.Items; }
        }

        [Browsable(false)]
        [Category("ListBox")]
        public ListBox.SelectedObjectCollection SelectedItems
        {
            get { return innerListBox.SelectedItems; }
        }

        [Browsable(false)]
        [Category("ListBox")]
        public ListBox.SelectedIndexCollection SelectedIndices
        {
            get { return innerListBox.SelectedIndices; }
        }

        [Browsable(false)]
        [Category("ListBox")]
        public object SelectedItem
        {
            get { return innerListBox.SelectedItem; }
            set { innerListBox.SelectedItem = value; }
        }

        /// <summary>
        /// A value of -1 means no selection; setting an index outside the item range makes the
        /// ListBox throw.
        /// </summary>
        [Browsable(false)]
        [Category("ListBox")]
        public int SelectedIndex
        {
            get { return innerListBox.SelectedIndex; }
            set { innerListBox.SelectedIndex = value; }
        }

        [Category("ListBox")]
        public SelectionMode SelectionMode
        {
            get { return innerListBox.SelectionMode; }
            set { innerListBox.SelectionMode = value; }
        }

        [DefaultValue(false)]
        [Category("ListBox")]
        public bool Sorted 
        {
            get { return innerListBox.Sorted; }
            set { innerListBox.Sorted = value; }
        }

        /// <summary>
        /// Pair each call with EndUpdate. Between the two calls the list stops redrawing, which
        /// avoids flicker when many items are added.
        /// </summary>
        public void BeginUpdate()
        {
            innerListBox.BeginUpdate();
        }

        public void EndUpdate()
        {
            innerListBox.EndUpdate();
        }

        /// <summary>
        /// Hidden from designer serialization, so the designer writes nothing through this
        /// property.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ListBox ListBox
        {
            get { return innerListBox; }
        }

        [Category("ListBox")]
        public event EventHandler SelectedIndexChanged;

        private void ListBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            EventHandler handler = SelectedIndexChanged;
            if (handler != null)
            {
                // The sender passed on is the inner ListBox, not this control, unlike the button
                // and color controls, which pass themselves.
                handler(sender, e);
            }

            // Runs after the handlers and on every selection change, including changes caused from
            // code or by data binding, so setting SelectedIndex programmatically also reaches
            // OnControlDirtied.
            OnControlDirtied();                    
        }
    }
}
