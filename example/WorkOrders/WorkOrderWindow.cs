using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Core.BOM.Metadata;

namespace BrariVan.Example.WorkOrders
{
    /// <summary>
    /// A work order in a detail window: its fields (labels, rules and validators from the metadata ids
    /// 20001-20008) on the first page of a tab control pair, then the pages of WorkOrderPages.
    /// </summary>
    public class WorkOrderWindow : BrariVanDetailWindow
    {
        public const int FormId = 20000;
        public const int TitleId = 20001, StatusId = 20002, PriorityId = 20003, DueDateId = 20004;
        public const int AssignedToId = 20005, EstimateId = 20006, ColorId = 20007, DescriptionId = 20008;
        public const int DueDateErrorId = 20010, StatusErrorId = 20011, AssignedToErrorId = 20012;
        public const int EstimateErrorId = 20013, DescriptionErrorId = 20014, DueDatePassedId = 20015, NoAssigneeId = 20016;

        public readonly BrariVanLabeledTextBox TitleBox = new BrariVanLabeledTextBox();
        public readonly BrariVanLabeledComboBox StatusBox = new BrariVanLabeledComboBox();
        public readonly BrariVanLabeledTextBox PriorityBox = new BrariVanLabeledTextBox();
        public readonly BrariVanLabeledDateTimePicker DueDateBox = new BrariVanLabeledDateTimePicker();
        public readonly BrariVanLabeledTextBox AssignedToBox = new BrariVanLabeledTextBox();
        public readonly BrariVanLabeledTextBox EstimateBox = new BrariVanLabeledTextBox();
        public readonly BrariVanLabeledColorPicker ColorBox = new BrariVanLabeledColorPicker();
        public readonly BrariVanLabeledMemo DescriptionBox = new BrariVanLabeledMemo();
        public readonly BrariVanTabControlPair Pages = new BrariVanTabControlPair();
        private readonly WorkOrder _workOrder;

        public WorkOrderWindow(WorkOrder workOrder, EditableObjectChangeType changeType)
            : base(workOrder, changeType)
        {
            Name = "WorkOrderWindow";
            _workOrder = workOrder;
            FormMetadataId = FormId;
            Size = new Size(760, 560);
            StatusBox.Items.AddRange(new object[] { "Open", "In progress", "Closed", "On hold" });
            StatusBox.DropDownStyle = ComboBoxStyle.DropDownList;
            DescriptionBox.Height = 100;

            var fields = new Panel { AutoScroll = true };
            var layout = new KeyValuePair<Control, int>[]
            {
                Field(TitleBox, TitleId), Field(StatusBox, StatusId), Field(PriorityBox, PriorityId),
                Field(DueDateBox, DueDateId), Field(AssignedToBox, AssignedToId), Field(EstimateBox, EstimateId),
                Field(ColorBox, ColorId), Field(DescriptionBox, DescriptionId)
            };
            int top = 0;
            foreach (KeyValuePair<Control, int> field in layout)
            {
                field.Key.SetBounds(0, top, 340, field.Key.Height);
                field.Key.TabIndex = top;
                top += field.Key.Height + 6;
                fields.Controls.Add(field.Key);
            }

            Pages.Dock = DockStyle.Fill;
            // A new work order's window has only its fields: its arrangement is kept apart from the saved ones'.
            Pages.UserSettingsKey = workOrder.Id != 0 ? "WorkOrderWindow" : "NewWorkOrderWindow";
            Pages.AddPage(new BrariVanTabPage("General", "General", fields), BrariVanTabControlPair.TabControlsPresent.Main);
            // A new work order has no notes, log, attachments or users yet: its pages come once it is saved.
            foreach (KeyValuePair<string, Func<BrariVanDetailWindow, int, Control>> page in WorkOrderPages.All.Where(p => workOrder.Id != 0))
            {
                Pages.AddPage(new BrariVanTabPage(page.Key, page.Key, page.Value(this, workOrder.Id)), BrariVanTabControlPair.TabControlsPresent.Main);
            }
            var buttons = new DialogButtonBar { Dock = DockStyle.Bottom };
            buttons.AcceptButtonClick += (s, e) => SaveAndClose();
            buttons.CancelButtonClick += (s, e) => Close();
            buttons.HelpButtonClick += (s, e) => Help();
            Controls.Add(Pages);
            Controls.Add(buttons);
            // The tab menu: Ctrl+1..9 go to the pages. The items move into the menu's own drop-down: Mono finds
            // a shortcut's window through the item's owner item.
            var pagesItem = new ToolStripMenuItem("&Pages");
            pagesItem.DropDownItems.AddRange(Pages.GetTabMenu(new System.ComponentModel.Container()).Items.Cast<ToolStripItem>().ToArray());
            var menu = new MenuStrip();
            menu.Items.Add(pagesItem);
            Controls.Add(menu);
            KeyPreview = true;
            foreach (KeyValuePair<Control, int> field in layout)
            {
                SetMetadataId(field.Key, field.Value);
            }
        }

        /// <summary>The right panel as the user left it (its drawer button is visible only once the window is).</summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Pages.SecondaryTabControl.LoadComponentSettings();
        }

        /// <summary>The work order as the toolbar's custom buttons see it: {WorkOrderId} is its id.</summary>
        public override ApplicationEntity Entity
        {
            get { return new WorkOrderEntity { Id = _workOrder.Id }; }
        }

        private class WorkOrderEntity : ApplicationEntity
        {
            public int Id { get; set; }
        }

        private static KeyValuePair<Control, int> Field(Control control, int metadataId)
        {
            return new KeyValuePair<Control, int>(control, metadataId);
        }

        /// <summary>
        /// Binds before the metadata's validators hook the controls: Mono's Binding sets e.Cancel on each
        /// Validating, so its handler must run before the validators' to keep their result.
        /// </summary>
        protected override void PreApplyMetadata()
        {
            TitleBox.DataBindings.Add("Text", _workOrder, "Title");
            StatusBox.DataBindings.Add("SelectedItem", _workOrder, "Status");
            PriorityBox.DataBindings.Add("Text", _workOrder, "Priority");
            DueDateBox.DataBindings.Add("DateTime", _workOrder, "DueDate");
            AssignedToBox.DataBindings.Add("Text", _workOrder, "AssignedTo");
            EstimateBox.DataBindings.Add("Text", _workOrder, "Estimate");
            ColorBox.DataBindings.Add("Color", _workOrder, "Color");
            DescriptionBox.DataBindings.Add("Text", _workOrder, "Description");
        }

        protected override void BindFormToData()
        {
            Text = Text + " " + (_workOrder.IsNew ? "(new)" : _workOrder.Id.ToString());
            ValidatorManager.Register(new RequiredFieldValidator(this) { ErrorMessage = Localizer[DescriptionErrorId] }, DescriptionBox);
            ValidatorManager.Register(new RequiredWhenListNotEmptyValidator(this) { ErrorMessage = Localizer[StatusErrorId] }, StatusBox);
            ValidatorManager.Register(new RegularExpressionValidator(this)
            {
                ValidationExpression = @"^[\p{L} .'\\-]*$", ErrorMessage = Localizer[AssignedToErrorId]
            }, AssignedToBox);
            ValidatorManager.Register(new RangeValidator(this)
            {
                MinimumValue = "0", MaximumValue = "100", Type = ValidationDataType.Double, ErrorMessage = Localizer[EstimateErrorId]
            }, EstimateBox);
            ValidatorManager.RegisterCustomValidator(this, DueDateBox, DueDateErrorId, (s, e) =>
                e.ValidationStatus = DueDateBox.DateTime.Year < 2000 ? ControlValidationStatus.Error : ControlValidationStatus.OK);
            // A work order not closed by its due date is a warning (saved when the user agrees); no assignee an information.
            ValidatorManager.RegisterCustomValidator(this, DueDateBox, DueDatePassedId, (s, e) => e.ValidationStatus =
                DueDateBox.DateTime.Date < DateTime.Today && !Equals(StatusBox.SelectedItem, "Closed") ? ControlValidationStatus.Warning : ControlValidationStatus.OK);
            ValidatorManager.RegisterCustomValidator(this, AssignedToBox, NoAssigneeId, (s, e) =>
                e.ValidationStatus = AssignedToBox.Text.Trim().Length == 0 ? ControlValidationStatus.Info : ControlValidationStatus.OK);
        }

        /// <summary>A new work order joins the conversation's session, which inserts it.</summary>
        public override void Persist()
        {
            DBSession.Attach(_workOrder);
        }
    }
}
