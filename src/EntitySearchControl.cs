/*
 * Labeled combo box with an extra search button that opens an EntitySearchDialog for the
 * configured EntitySearchItem. When the dialog returns OK, the chosen entity is added to the
 * combo's bound list if it is missing, and then selected. The button is placed after the combo and
 * the add-on-the-fly button, widens the error icon padding, and is disabled while the control is
 * read only.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrariVan.Framework.ErrorHandling;

namespace BrariVan.Application.Framework.WinForms
{
    public partial class EntitySearchControl : BrariVanLabeledComboBox, IReadOnlyCapable
    {
        private const int EntitySearchComboBoxLengthDifference = 35;
        /// <summary>
        /// This sentinel means that no help id is set, and in that case the dialog's own help id is
        /// left as it is.
        /// </summary>
        private const int EmptyHelpContextId = -1;

        private int _helpContextId = EmptyHelpContextId;
        private BrariVan.Application.Framework.AOM.EntitySearchItem _entitySearchItem;

        public BrariVan.Application.Framework.AOM.EntitySearchItem EntitySearchItem
        {
            get { return _entitySearchItem; }
            // Assigning an item also looks up its create command by name in the item's module and
            // casts it to CreateEntityCommand, which throws if the command is another type;
            // assigning null leaves CreateEntityCommand unchanged.
            set
            {
                _entitySearchItem = value;
                if (null != _entitySearchItem)
                {
                    BrariVan.Application.Framework.AOM.ApplicationModule module = EntitySearchItem.Module;
                    CreateEntityCommand = (CreateEntityCommand)module.Commands[EntitySearchItem.CreateCommandName];
                }
            }
        }

        [Browsable(true)]
        [Category("Behavior")]
        [Description("This is the context sensitive help map id for form level help.")]
        [DefaultValue(EmptyHelpContextId)]
        public int HelpContextId
        {
            get { return _helpContextId; }
            set { _helpContextId = value; }
        }

        [Browsable(true)]
        [Category("Accessibility")]
        public string ButtonAccessibleName
        {
            get { return searchButton.AccessibleName; }
            set { searchButton.AccessibleName = value; }
        }

        [Browsable(true)]
        [Category("Accessibility")]
        public string ButtonAccessibleDescription
        {
            get { return searchButton.AccessibleDescription; }
            set { searchButton.AccessibleDescription = value; }
        }

        [Browsable(true)]
        [Category("Accessibility")]
        public string ButtonAccessibleDefaultActionDescription
        {
            get { return searchButton.AccessibleDefaultActionDescription; }
            set { searchButton.AccessibleDefaultActionDescription = value; }
        }

        [Browsable(true)]
        [Category("Accessibility")]
        public AccessibleRole ButtonAccessibleRole
        {
            get { return searchButton.AccessibleRole; }
            set { searchButton.AccessibleRole = value; }
        }

        public EntitySearchControl()
            : base()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so searchButton exists when its location is
            // computed.
            LayoutControls();
        }

        protected override void LayoutControls()
        {
            base.LayoutControls();

            if (HasControlAssigned && null != addOnTheFlyButton)
            {

                // Places the button after the combo and the add-on-the-fly area: a 176-wide combo,
                // 23 returned by AddOnTheFlyTotalWidth and the 5-pixel left margin give 204.
                int left = comboBox.Width + AddOnTheFlyTotalWidth() + searchButton.Margin.Left;
                // Only the horizontal position changes, and the button keeps its vertical
                // position.
                int top = searchButton.Location.Y;

                Point point = new Point(left, top);
                searchButton.Location = point;
            }
        }

        public override int ErrorIconPadding
        {
            get
            {
                // With the designer's 28-wide button and 5-pixel left margin, this adds 33 to the
                // base padding.
                int offset = base.ErrorIconPadding + searchButton.Width + searchButton.Margin.Left;
                return offset;
            }
        }

        void button_Click(object sender, EventArgs e)
        {
            // Without an EntitySearchItem there is nothing to search, so the click is ignored.
            if (null == EntitySearchItem)
            {
                return;
            }

            using (EntitySearchDialog entitySearchDialog = new EntitySearchDialog())
            {
                entitySearchDialog.EntitySearchItem = EntitySearchItem;
                entitySearchDialog.AddOnTheFlySecurableOperation = AddOnTheFlySecurableOperation;
                if (EmptyHelpContextId != HelpContextId)
                {
                    entitySearchDialog.HelpContextId = HelpContextId;
                }
                // When the null list item is selected, an empty search text is passed instead of
                // that item's display text.
                entitySearchDialog.SearchText = (SelectedItem == NullListItem ? "" : Text);
                if (DialogResult.OK == entitySearchDialog.ShowDialog())
                {
                    // Only a data source that implements IBindingList is updated; otherwise the
                    // dialog's choice is not applied.
                    System.ComponentModel.IBindingList list = ComboBox.DataSource as System.ComponentModel.IBindingList;
                    if (null != list)
                    {
                        // The entity is added before it is selected so that the selection which
                        // follows can find it in the list.
                        if (!list.Contains(entitySearchDialog.SelectedEntity))
                        {
                            list.Add(entitySearchDialog.SelectedEntity);
                        }
                        ComboBox.SelectedItem = entitySearchDialog.SelectedEntity;
                    }
                }
            }
        }

        [Browsable(true)]
        [Category("Behavior")]
        [DefaultValue(false)]
        public override bool ReadOnly
        {
            get
            {
                return base.ReadOnly;
            }
            set
            {
                // Disabling the button keeps the dialog from changing the value while the control
                // is read only.
                base.ReadOnly = value;
                searchButton.Enabled = !value;
            }
        }
    }
}
