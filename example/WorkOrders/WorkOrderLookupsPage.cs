/*
 * Edits a work order's category and assignee with three lookup editors and writes back only what
 * the user changed. The constructor builds the editors and wires their open and create commands,
 * with the operations that gate adding on the fly. It also fills the category sources and reads
 * the current category and technician with a single query. On Load the editors' values are
 * recorded in _shown. Save compares the current values with that record, runs one UPDATE per
 * changed field and makes the current values the new record. Create ties Save to the window's
 * Saved event. The remaining classes are the filter, commands and XPO source these editors use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Application.Framework.WinForms.XPO;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.HelpDesk;
using BrariVan.Core.DAO;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Security;
using BrariVan.Example.Lookups;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Microsoft.VisualBasic;

namespace BrariVan.Example.WorkOrders
{
    /// <summary>
    /// A work order's category and assignee picked with the lookup editors: a combo box and a lookup edit over
    /// the note categories, a server-mode grid lookup over the technicians. Save writes what the user changed
    /// on the page to the work order.
    /// </summary>
    public class WorkOrderLookupsPage : UserControl
    {
        /// <summary>
        /// Both category editors share this operation for adding on the fly; the assignee editor
        /// uses the one below.
        /// </summary>
        public static readonly SecurableOperation AddCategoryOperation = new SecurableOperation("Categories.Add");
        public static readonly SecurableOperation AddTechnicianOperation = new SecurableOperation("Technicians.Add");

        /// <summary>
        /// The row this id names is read in the constructor and updated in Save.
        /// </summary>
        private readonly int _workOrderId;
        /// <summary>The editors' values as the page was first shown (null until then).</summary>
        private object[] _shown;

        public WorkOrderLookupsPage(int workOrderId)
        {
            _workOrderId = workOrderId;
            Padding = new Padding(10);
            ApplicationModule module = TDE.ActiveExplorer.Module;
            // One instance serves as the create command of both category editors.
            CreateCategoryCommand createCategory = new CreateCategoryCommand(module);
            CategoryCombo = new BrariVanLabeledComboBox { Caption = "Category (combo box):", DisplayMember = "Name", Dock = DockStyle.Top, HasPaddingForErrorIcon = true };
            CategoryLookUp = new BrariVanLabeledLookUpEdit { Caption = "Category (lookup):", ValueMember = "Id", DisplayMember = "Name", Dock = DockStyle.Top, HasPaddingForErrorIcon = true };
            AssignedTo = new BrariVanLabeledXpoGridLookUpEdit { Caption = "Assigned to:", DataSource = new TechnicianSource(),
                ValueMember = "TechnicianId", DisplayMember = "FullName", Dock = DockStyle.Top, HasPaddingForErrorIcon = true };
            // Only the FullName column is added to the grid's view, so the drop-down shows names
            // while the value kept is TechnicianId.
            AssignedTo.LookUpEdit.Properties.View.Columns.AddField("FullName").Visible = true;
            foreach (Control editor in new Control[] { AssignedTo, CategoryLookUp, CategoryCombo })
            {
                Controls.Add(editor);
            }
            // Limits the lookup edit's list to categories some work order already uses (see
            // UsedCategoryFilter).
            CategoryLookUp.LookUpEdit.Properties.FilterManager = new UsedCategoryFilter();
            CategoryCombo.EditEntityCommand = new OpenCategoryCommand(module);
            CategoryLookUp.EditEntityCommand = CategoryCombo.EditEntityCommand;
            AssignedTo.EditEntityCommand = new OpenTechnicianCommand(module);
            CategoryCombo.CreateEntityCommand = createCategory;
            CategoryCombo.AddOnTheFlySecurableOperation = AddCategoryOperation;
            CategoryLookUp.CreateEntityCommand = createCategory;
            CategoryLookUp.AddOnTheFlySecurableOperation = AddCategoryOperation;
            AssignedTo.CreateEntityCommand = new CreateTechnicianCommand(module);
            AssignedTo.AddOnTheFlySecurableOperation = AddTechnicianOperation;
            // When the add made a new object it becomes the selected value; a null NewObject keeps
            // the previous value.
            AssignedTo.AfterAddOnTheFly += (s, e) => AssignedTo.LookUpEdit.EditValue = e.NewObject ?? AssignedTo.LookUpEdit.EditValue;
            // The typed text (not the shown technician's name) names the new technician.
            AssignedTo.BeforeAddOnTheFly += (s, e) => AssignedTo.CreateEntityCommand.EntityName =
                AssignedTo.LookUpEdit.Text == AssignedTo.LookUpEdit.Properties.GetDisplayText(AssignedTo.LookUpEdit.EditValue) ? null : AssignedTo.LookUpEdit.Text;

            // A single session fills both category sources and reads the work order's current
            // values.
            using (DBSession session = DBSession.OpenNew(TDE.Credentials).Connect())
            {
                CategoryCombo.DataSource = LookupDAO<WorkOrderNoteCategory>.Instance().GetAll(session);
                CategoryLookUp.DataSource = LookupDAO<WorkOrderNoteCategory>.Instance().GetAll(session);
                // The assignee is stored as a name, so it is matched to a technician by full name;
                // technicianid is null when no technician has that name. Rows[0] throws when no
                // work order has the id, and when several technicians share the name only the
                // first joined row is used.
                DataRow row = session.ExecuteQuery("SELECT w.categoryid, t.technicianid FROM workorder w " +
                    "LEFT JOIN technician t ON t.fullname = w.assignedto WHERE w.workorderid = @p0", workOrderId).Rows[0];
                // A null category leaves both category editors unset.
                if (row["categoryid"] != DBNull.Value)
                {
                    int categoryId = Convert.ToInt32(row["categoryid"]);
                    CategoryLookUp.SelectedValue = categoryId;
                    // This is subscribed before the _shown handler below, so on Load the combo box
                    // is set before the record of shown values is taken. The item set is the
                    // DataSource entry whose Id matches.
                    Load += (s, e) => CategoryCombo.SelectedItem = ((IEnumerable<WorkOrderNoteCategory>)CategoryCombo.DataSource).FirstOrDefault(c => c.Id == categoryId);
                }
                // While _shown is null Save returns at once, so a page that was never loaded
                // writes nothing.
                Load += (s, e) => _shown = Values();
                if (row["technicianid"] != DBNull.Value)
                {
                    // EditValue holds a TechnicianId, the editor's ValueMember.
                    AssignedTo.LookUpEdit.EditValue = Convert.ToInt32(row["technicianid"]);
                }
            }
        }

        public BrariVanLabeledComboBox CategoryCombo { get; private set; }

        public BrariVanLabeledLookUpEdit CategoryLookUp { get; private set; }

        public BrariVanLabeledXpoGridLookUpEdit AssignedTo { get; private set; }

        /// <summary>The page of the work order window: saved with the window.</summary>
        public static Control Create(BrariVanDetailWindow window, int workOrderId)
        {
            WorkOrderLookupsPage page = new WorkOrderLookupsPage(workOrderId);
            // The page saves only when the window reports it saved.
            window.Saved += (s, e) => page.Save();
            return page;
        }

        /// <summary>The category ids of the lookup edit and the combo box, and the assignee's id.</summary>
        private object[] Values()
        {
            // The combo box holds a category object, so its Id is taken to compare like the lookup
            // edit's value; null when nothing is picked. Save relies on this order: [0] lookup
            // edit, [1] combo box, [2] assignee.
            WorkOrderNoteCategory combo = CategoryCombo.SelectedItem as WorkOrderNoteCategory;
            return new object[] { CategoryLookUp.SelectedValue, combo == null ? null : (object)combo.Id, AssignedTo.LookUpEdit.EditValue };
        }

        /// <summary>
        /// Writes what the user changed on the page: the category of the editor changed (the lookup edit's if
        /// both were), the assignee's name.
        /// </summary>
        public void Save()
        {
            if (_shown == null)
            {
                return;
            }
            object[] values = Values();
            // Chooses which category editor to write. If the lookup edit went from 3 to 5, Equals
            // is false, the index is 0 and 5 is written even when the combo box also changed. If
            // the lookup edit is unchanged, the index is 1 and the combo box's value is written if
            // it differs. The boxed ints are compared with Equals, so 3 matches 3.
            int category = Equals(values[0], _shown[0]) ? 1 : 0;
            // The assignedto column holds a name, so the technician object is needed for its
            // FullName.
            Technician technician = AssignedTo.SelectedItem as Technician;
            using (DBSession session = DBSession.OpenNew(TDE.Credentials).Connect())
            {
                // A null value is written as DBNull, which clears the category.
                if (!Equals(values[category], _shown[category]))
                {
                    session.ExecuteNonQuery("UPDATE workorder SET categoryid = @p0 WHERE workorderid = @p1", values[category] ?? DBNull.Value, _workOrderId);
                }
                // Compares the ids in EditValue; a cleared editor gives a null technician and so a
                // null assignee.
                if (!Equals(values[2], _shown[2]))
                {
                    session.ExecuteNonQuery("UPDATE workorder SET assignedto = @p0 WHERE workorderid = @p1",
                        technician == null ? (object)DBNull.Value : technician.FullName, _workOrderId);
                }
            }
            // The current values become the new record, so the next Save writes only later
            // changes.
            _shown = values;
        }
    }

    /// <summary>"Show all" off: only the categories some work order uses.</summary>
    public class UsedCategoryFilter : BrariVanLookUpFilterManager
    {
        /// <summary>
        /// Holds the ids of categories referenced by at least one work order. It is filled once in
        /// the constructor, so a category that comes into use later does not pass until a new
        /// filter is built.
        /// </summary>
        private readonly HashSet<int> _used = new HashSet<int>();

        public UsedCategoryFilter()
        {
            using (DBSession session = DBSession.OpenNew(TDE.Credentials).Connect())
            {
                foreach (DataRow row in session.ExecuteQuery("SELECT DISTINCT categoryid FROM workorder WHERE categoryid IS NOT NULL").Rows)
                {
                    _used.Add(Convert.ToInt32(row[0]));
                }
            }
        }

        protected override bool CheckFilter(object dataSourceElement)
        {
            WorkOrderNoteCategory category = dataSourceElement as WorkOrderNoteCategory;
            // Any element that is not a WorkOrderNoteCategory is filtered out.
            return category != null && _used.Contains(category.Id);
        }
    }

    /// <summary>Adds a note category named EntityName (the typed text).</summary>
    public class CreateCategoryCommand : CreateEntityCommand
    {
        public CreateCategoryCommand(ApplicationModule module)
            : base(module)
        {
        }

        protected override void ExecuteCore(object source, CommandExecutionEventArgs args)
        {
            WorkOrderNoteCategory category = new WorkOrderNoteCategory { Name = EntityName };
            using (DBSession session = DBSession.OpenNew(TDE.Credentials).Connect())
            {
                // An empty name, or one some category already has, cancels the command; nothing is
                // saved and NewEntity is left as it was.
                if (string.IsNullOrEmpty(EntityName) || LookupDAO<WorkOrderNoteCategory>.Instance().FindByName(session, EntityName).Count > 0)
                {
                    args.Cancel = true;
                    return;
                }
                LookupDAO<WorkOrderNoteCategory>.Instance().Save(session, category);
                // Save registers the category and SaveChanges writes it; NewEntity is set only
                // after both succeed.
                session.SaveChanges();
            }
            NewEntity = category;
        }
    }

    /// <summary>Opens the picked category in the single field dialog; a renamed one is the modified item.</summary>
    public class OpenCategoryCommand : ComboBoxOpenEntityCommand<WorkOrderNoteCategory, WorkOrderNoteCategory>
    {
        public OpenCategoryCommand(ApplicationModule module)
            : base(module)
        {
        }

        protected override void ExecuteCore(object source, CommandExecutionEventArgs args)
        {
            // Clearing ModifiedInfoObject first keeps a category from an earlier run from being
            // reported again.
            ModifiedInfoObject = null;
            WorkOrderNoteCategory category = InfoObject;
            // With no category picked, no dialog opens.
            if (category == null)
            {
                return;
            }
            // The last lambda makes the category the dialog hands back the modified item, each
            // time the dialog calls it.
            using (var dialog = new SingleFieldEditDialog<WorkOrderNoteCategory>(category, EditableObjectChangeType.Update,
                ExampleExplorer.CategoryDialogLabels,
                CategoriesForm<WorkOrderNoteCategory>.Find, CategoriesForm<WorkOrderNoteCategory>.Persist, (c, t) => ModifiedInfoObject = c, 1))
            {
                dialog.ShowDialog();
            }
        }
    }

    /// <summary>A row of the technician table as the XPO source reads it.</summary>
    public class Technician : BrariVanXPLiteObject
    {
        public Technician(Session session)
            : base(session)
        {
        }

        public int TechnicianId { get; set; }
        public string UserName { get; set; }
        public string FullName { get; set; }
    }

    /// <summary>The technicians in server mode; the business object is the row itself.</summary>
    public class TechnicianSource : BrariVanXPServerCollectionSourceGenericBase<Technician, Technician>
    {
        /// <summary>
        /// Scans every Technician in the XPO session for the id and returns null when none matches.
        /// dbSession is not read here, which is why Evaluate can pass null.
        /// </summary>
        protected override Technician GetBOMObject(DBSession dbSession, int objectId)
        {
            foreach (Technician technician in Session.GetObjects(typeof(Technician)))
            {
                if (technician.TechnicianId == objectId)
                {
                    return technician;
                }
            }
            return null;
        }

        protected override int GetBOMObjectId(DBSession dbSession, Technician bomObject)
        {
            return bomObject.TechnicianId;
        }

        protected override string GetBOMObjectStringValue(Technician bomObject)
        {
            return bomObject.FullName;
        }

        /// <summary>
        /// An unknown id fails. A null filter passes every known technician; otherwise the filter's
        /// Fit decides, reading each named member through GetMemberValue.
        /// </summary>
        public override bool Evaluate(int objectId, CriteriaOperator filter)
        {
            Technician technician = GetBOMObject(null, objectId);
            return technician != null && (ReferenceEquals(filter, null) || filter.Fit(name => technician.GetMemberValue(name)));
        }
    }

    /// <summary>
    /// Adds a user (sign-in name and full name) named EntityName (the typed text), else the name asked for; a
    /// name no one gives or one a user has already is no new user. NewEntityInfo is its id.
    /// </summary>
    public class CreateTechnicianCommand : CreateEntityCommand
    {
        public CreateTechnicianCommand(ApplicationModule module)
            : base(module)
        {
        }

        protected override void ExecuteCore(object source, CommandExecutionEventArgs args)
        {
            // Uses the typed text when there is any and otherwise asks for a name. InputBox
            // returns an empty string when cancelled, and after Trim that cancels the command, as
            // a blank name does.
            string name = (string.IsNullOrEmpty(EntityName) ? Interaction.InputBox("Name of the new user:", "New user", "", -1, -1) : EntityName).Trim();
            using (DBSession session = DBSession.OpenNew(TDE.Credentials).Connect())
            {
                // A name already used as either a user name or a full name counts as taken.
                if (name.Length == 0 || Convert.ToInt32(session.ExecuteScalar("SELECT COUNT(*) FROM technician WHERE username = @p0 OR fullname = @p0", name)) > 0)
                {
                    args.Cancel = true;
                    return;
                }
                // The same name fills both the user name and the full name.
                NewEntityInfo = session.ExecuteInsert("INSERT INTO technician (username, fullname) VALUES (@p0, @p0)", name);
            }
        }
    }

    /// <summary>Shows the picked user.</summary>
    public class OpenTechnicianCommand : OpenLookupTableEntityCommand
    {
        public OpenTechnicianCommand(ApplicationModule module)
            : base(module)
        {
        }

        protected override void ExecuteCore(object source, CommandExecutionEventArgs args)
        {
            // InfoObject must be a Technician; the cast throws otherwise.
            Technician technician = (Technician)InfoObject;
            TDE.ShowDialog(technician.FullName + " (" + technician.UserName + ")", "User");
        }
    }
}
