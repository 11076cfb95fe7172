/*
 * Builds a window with three kinds of work order picker, all tied to the same EntitySearchItem and
 * its add-on-the-fly operation, plus the XPO types the grid picker reads. The combo box and lookup
 * pickers start from empty WorkOrderInfo lists. The grid picker reads WorkOrder rows through
 * WorkOrderSource, which turns a row id into a WorkOrderInfo and back and evaluates filter
 * criteria against the rows its session returns.
 */
using System.ComponentModel;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Application.Framework.WinForms.XPO;
using BrariVan.Core.DataAccess;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;

namespace BrariVan.Example.Search
{
    /// <summary>The three pickers over the module's work order search item: each "..." opens EntitySearchDialog.</summary>
    public class WorkOrderPickersForm : BrariVanWindow
    {
        public WorkOrderPickersForm(EntitySearchItem item)
        {
            Name = "WorkOrderPickersForm";
            Text = "Pick a work order";
            Padding = new Padding(10);
            Size = new System.Drawing.Size(420, 220);
            ComboPicker = new EntitySearchControl { Caption = "Work order (combo box):", DataSource = new BindingList<WorkOrderInfo>(), Dock = DockStyle.Top };
            // The lookup's value member is WorkOrderInfo.Id, because its list holds WorkOrderInfo
            // objects.
            LookUpPicker = new EntitySearchLookUpEdit { Caption = "Work order (lookup):", DataSource = new BindingList<WorkOrderInfo>(),
                ValueMember = "Id", DisplayMember = "Title", Dock = DockStyle.Top };
            // The grid lookup's value member is WorkOrderId, the WorkOrder row property, because
            // its source yields XPO rows rather than WorkOrderInfo objects.
            GridPicker = new EntitySearchGridLookUpEdit { Caption = "Work order (grid lookup):", DataSource = new WorkOrderSource(),
                ValueMember = "WorkOrderId", DisplayMember = "Title", Dock = DockStyle.Top };
            // Adds a visible Title column to the drop-down grid, so each row shows the work
            // order's title.
            GridPicker.LookUpEdit.Properties.View.Columns.AddField("Title").Visible = true;
            // Each picker docks Top, and the last added docks first. Adding them as grid, lookup,
            // combo therefore puts the combo box at the top and the grid lookup at the bottom.
            foreach (BrariVanLabeledControl picker in new BrariVanLabeledControl[] { GridPicker, LookUpPicker, ComboPicker })
            {
                picker.HasPaddingForErrorIcon = true;
                Controls.Add(picker);
            }
            // All three share one search item, so each "..." runs the same search commands and
            // checks the same permission for adding a work order.
            ComboPicker.EntitySearchItem = item;
            ComboPicker.AddOnTheFlySecurableOperation = item.AddOnTheFlySecurableOperation;
            LookUpPicker.EntitySearchItem = item;
            LookUpPicker.AddOnTheFlySecurableOperation = item.AddOnTheFlySecurableOperation;
            GridPicker.EntitySearchItem = item;
            GridPicker.AddOnTheFlySecurableOperation = item.AddOnTheFlySecurableOperation;
        }

        public EntitySearchControl ComboPicker { get; private set; }

        public EntitySearchLookUpEdit LookUpPicker { get; private set; }

        public EntitySearchGridLookUpEdit GridPicker { get; private set; }
    }

    /// <summary>A row of the workorder table as the XPO source reads it.</summary>
    public class WorkOrder : BrariVanXPLiteObject
    {
        public WorkOrder(Session session)
            : base(session)
        {
        }

        public int WorkOrderId { get; set; }
        public string Title { get; set; }
        public string Status { get; set; }
    }

    /// <summary>The work orders in server mode; the business object is a WorkOrderInfo.</summary>
    public class WorkOrderSource : BrariVanXPServerCollectionSourceGenericBase<WorkOrder, WorkOrderInfo>
    {
        /// <summary>
        /// Yields null when no workorder row has the id, because WorkOrderInfo.Load returns null
        /// for a missing row.
        /// </summary>
        protected override WorkOrderInfo GetBOMObject(DBSession dbSession, int objectId)
        {
            return WorkOrderInfo.Load(dbSession, objectId);
        }

        protected override int GetBOMObjectId(DBSession dbSession, WorkOrderInfo bomObject)
        {
            // WorkOrderInfo.Id holds the same number as the row's WorkOrderId, so an id passed to
            // GetBOMObject comes back unchanged here.
            return bomObject.Id;
        }

        protected override string GetBOMObjectStringValue(WorkOrderInfo bomObject)
        {
            return bomObject.Title;
        }

        /// <summary>
        /// Scans every WorkOrder the session returns for the one whose WorkOrderId equals objectId,
        /// and returns false if there is none. For that row, a null filter accepts it; any other
        /// filter is fitted against the row's member values, looked up by name. Example: objectId 7
        /// with a filter on Status = 'Open' is true only when row 7 exists and its Status is
        /// "Open".
        /// </summary>
        public override bool Evaluate(int objectId, CriteriaOperator filter)
        {
            foreach (WorkOrder row in Session.GetObjects(typeof(WorkOrder)))
            {
                if (row.WorkOrderId == objectId)
                {
                    // The lambda lets the criteria read any property it names, such as Title or
                    // Status, straight from the matched row.
                    return ReferenceEquals(filter, null) || filter.Fit(name => row.GetMemberValue(name));
                }
            }
            return false;
        }
    }
}
