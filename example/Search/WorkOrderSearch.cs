/*
 * Sets up the module's work order search. Register adds five commands and builds an
 * EntitySearchItem that refers to them only by name, so each command's Name must equal the string
 * set on the item. The search command hands a LIKE query to SearchWaitDialog and returns a
 * DataSet. The row command turns result rows back into a WorkOrderInfo or a list of ids, and the
 * create command inserts a row and reloads it. The open command opens each picked work order.
 * WorkOrderInfo is the value passed between them, compared by Id alone.
 */
using System.Collections.Generic;
using System.Data;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Search;
using BrariVan.Core.Security;

namespace BrariVan.Example.Search
{
    /// <summary>A work order as the search dialogs hand it back: its id and title.</summary>
    public class WorkOrderInfo
    {
        public int Id { get; set; }
        public string Title { get; set; }

        public static WorkOrderInfo Load(DBSession session, int id)
        {
            // A missing row yields a null scalar, and therefore a null WorkOrderInfo rather than
            // an exception.
            object title = session.ExecuteScalar("SELECT title FROM workorder WHERE workorderid = @p0", id);
            return title == null ? null : new WorkOrderInfo { Id = id, Title = (string)title };
        }

        /// <summary>
        /// Equality and the hash code both use only Id, so two objects loaded separately for the
        /// same work order match even if their titles differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            WorkOrderInfo other = obj as WorkOrderInfo;
            return other != null && other.Id == Id;
        }

        public override int GetHashCode()
        {
            return Id;
        }

        public override string ToString()
        {
            // The title is the text a control shows when it renders the object as a string.
            return Title;
        }
    }

    /// <summary>
    /// The example module's work order search: its commands and the EntitySearchItem that names them.
    /// </summary>
    public static class WorkOrderSearch
    {
        /// <summary>
        /// SearchOperation guards both the search command and viewing through the item;
        /// AddOperation guards adding a work order on the fly from a picker.
        /// </summary>
        public static readonly SecurableOperation SearchOperation = new SecurableOperation("WorkOrders.Search");
        public static readonly SecurableOperation AddOperation = new SecurableOperation("WorkOrders.Add");

        /// <summary>
        /// The commands are added before the item is built and registered, so every name the item
        /// refers to already belongs to a module command. Renaming a command means changing the
        /// matching string here as well.
        /// </summary>
        public static EntitySearchItem Register(ApplicationModule module)
        {
            module.Commands.Add(new WorkOrderSearchCommand(module));
            module.Commands.Add(new WorkOrderFromRowCommand(module));
            module.Commands.Add(new CreateWorkOrderCommand(module));
            module.Commands.Add(new PreviewWorkOrderCommand(module));
            module.Commands.Add(new OpenWorkOrderCommand(module));
            EntitySearchItem item = new EntitySearchItem(module);
            item.DisplayName = "Work orders";
            item.SearchCommandName = "WorkOrder.Search";
            item.DataRowConversionCommandName = "WorkOrder.FromRow";
            item.CreateCommandName = "WorkOrder.Create";
            item.ShowItemPreviewCommandName = "WorkOrder.Preview";
            item.EditCommandName = "WorkOrder.Open";
            // Matches the workorder table the search query reads and the workorder schema of the
            // grid manifest the program installs.
            item.GridTableName = "workorder";
            item.GridViewKey = "Example.WorkOrderSearch";
            item.ViewSecurableOperation = SearchOperation;
            item.AddOnTheFlySecurableOperation = AddOperation;
            item.ShowNewButtonOnEntitySearchDialog = true;
            // The labels of the search dialogs (product/Schema.sql, 34001-34012).
            EntitySearchMetadata labels = item.EntitySearchMetadata;
            labels.FormId = 34012;
            labels.DescriptionLabelId = 34001;
            labels.SearchTextBoxId = 34002;
            labels.SearchInComboBoxId = 34003;
            labels.SearchButtonId = 34004;
            labels.NewButtinId = 34005;
            labels.GridLabelId = 34006;
            labels.GridViewComboBoxId = 34007;
            labels.HelpButtonId = 34008;
            labels.AcceptButtonIdForEntitySearch = 34009;
            labels.AcceptButtonIdForModuleSearch = 34010;
            labels.CancelButtonId = 34011;
            module.EntitySearchItems.Add(item);
            return item;
        }
    }

    /// <summary>Finds the work orders whose title or status holds the search string ("*": all), on a worker
    /// thread while SearchWaitDialog waits.</summary>
    public class WorkOrderSearchCommand : SearchCommand
    {
        public WorkOrderSearchCommand(ApplicationModule module)
            : base(module)
        {
            SecurableOperation = WorkOrderSearch.SearchOperation;
        }

        public override string Name
        {
            get { return "WorkOrder.Search"; }
        }

        protected override void ExecuteCore(object source, CommandExecutionEventArgs args)
        {
            // "*" becomes "%" and matches every row. Any other text is wrapped in "%", so "pump"
            // becomes "%pump%" and matches anywhere in the title or the status.
            string pattern = SearchString == "*" ? "%" : "%" + SearchString + "%";
            // The credentials are read here, before the handler runs, and the handler uses this
            // captured value.
            SecurityCredentials credentials = TDE.Credentials;
            SearchEventHandler search = new SearchEventHandler(() =>
            {
                // The handler opens its own session and disposes of it when the query returns or
                // throws.
                using (DBSession session = DBSession.OpenNew(credentials).Connect())
                {
                    DataSet result = new DataSet();
                    result.Tables.Add(session.ExecuteQuery("SELECT workorderid, title, status, priority, assignedto FROM workorder " +
                        "WHERE title LIKE @p0 OR status LIKE @p0 ORDER BY workorderid", pattern));
                    return result;
                }
            });
            // Only the constructor and Dispose are called on the dialog. Afterwards the handler's
            // Error is rethrown on this thread, and its Result otherwise becomes the command's
            // result.
            new SearchWaitDialog(source as System.Windows.Forms.Form, search).Dispose();
            if (search.Error != null)
            {
                throw search.Error;
            }
            Result = search.Result;
        }
    }

    /// <summary>The work order of a result row (or the ids of several rows).</summary>
    public class WorkOrderFromRowCommand : GetEntityFromDataRowCommand
    {
        public WorkOrderFromRowCommand(ApplicationModule module)
            : base(module)
        {
            KeyField = "workorderid";
        }

        public override string Name
        {
            get { return "WorkOrder.FromRow"; }
        }

        protected override void ExecuteCore(object source, CommandExecutionEventArgs args)
        {
            // With several rows, Data is an array, and the result is a List<int> of their
            // workorderid values without touching the database; rows with ids 3 and 8 give [3, 8].
            // A single row is loaded as a WorkOrderInfo, which is null if that row no longer
            // exists.
            BrariVanDataRow[] rows = Data as BrariVanDataRow[];
            if (rows != null)
            {
                List<int> ids = new List<int>();
                foreach (BrariVanDataRow row in rows)
                {
                    // Convert.ToInt32 accepts whichever numeric type the key column's value
                    // arrives as.
                    ids.Add(System.Convert.ToInt32(row[KeyField].Value));
                }
                Result = ids;
                return;
            }
            using (DBSession session = DBSession.OpenNew(TDE.Credentials).Connect())
            {
                Result = WorkOrderInfo.Load(session, System.Convert.ToInt32(((BrariVanDataRow)Data)[KeyField].Value));
            }
        }
    }

    /// <summary>Adds a work order titled EntityName (the search text).</summary>
    public class CreateWorkOrderCommand : CreateEntityCommand
    {
        public CreateWorkOrderCommand(ApplicationModule module)
            : base(module)
        {
        }

        public override string Name
        {
            get { return "WorkOrder.Create"; }
        }

        protected override void ExecuteCore(object source, CommandExecutionEventArgs args)
        {
            // A null or empty search text falls back to the title "New work order".
            string title = string.IsNullOrEmpty(EntityName) ? "New work order" : EntityName;
            using (DBSession session = DBSession.OpenNew(TDE.Credentials).Connect())
            {
                // GetInfoObject below is the override that turns a work order id into a
                // WorkOrderInfo; the inserted row's value is passed on to RefreshInfoObject.
                NewEntityInfo = RefreshInfoObject(session.ExecuteInsert("INSERT INTO workorder (title) VALUES (@p0)", title));
            }
        }

        protected override object GetInfoObject(DBSession dbSession, int Id)
        {
            return WorkOrderInfo.Load(dbSession, Id);
        }
    }

    /// <summary>Leaves the preview of the focused row to the grid's renderer (Result false: not handled).</summary>
    public class PreviewWorkOrderCommand : ApplicationCommand
    {
        public PreviewWorkOrderCommand(ApplicationModule module)
            : base(module)
        {
        }

        public override string Name
        {
            get { return "WorkOrder.Preview"; }
        }

        protected override void ExecuteCore(object source, CommandExecutionEventArgs args)
        {
            Result = false;
        }
    }

    /// <summary>Opens the work orders picked in the module search, each in its window.</summary>
    public class OpenWorkOrderCommand : ApplicationCommand
    {
        public OpenWorkOrderCommand(ApplicationModule module)
            : base(module)
        {
        }

        public override string Name
        {
            get { return "WorkOrder.Open"; }
        }

        protected override void ExecuteCore(object source, CommandExecutionEventArgs args)
        {
            // Each argument is cast to WorkOrderInfo, and each work order opens through
            // WorkOrderList.Open by its Id.
            foreach (WorkOrderInfo workOrder in ArgumentList)
            {
                WorkOrders.WorkOrderList.Open(workOrder.Id);
            }
        }
    }
}
