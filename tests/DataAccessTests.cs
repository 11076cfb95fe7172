/*
 * Checks a DBSession round trip and raw SQL run through DataAccess. The first test saves a new
 * category, renames it inside a transaction and rolls the rename back. It then reads with a second
 * session and finds only the first name. The second test runs two T-SQL queries and casts their
 * first cells straight to int.
 */
using System.Data;
using BrariVan.Application.Framework.AOM;
using BrariVan.Core.BOM.HelpDesk;
using BrariVan.Core.DAO;
using BrariVan.Core.DataAccess;
using Xunit;

namespace BrariVan.Tests
{
    public class DataAccessTests
    {
        [Fact]
        public void ASessionSavesAttachedChangesAndARolledBackTransactionLeavesTheDatabaseAsItWas()
        {
            Assert.NotNull(Start.Window);
            DBSession session = DBSession.OpenNew(TDE.Credentials);
            using (session.Connect())
            {
                var category = new WorkOrderNoteCategory { Name = "Plumbing" };
                session.Attach(category);
                // Attach alone makes the session dirty, and SaveChanges clears that state.
                Assert.True(session.IsDirty());
                session.SaveChanges();
                Assert.False(session.IsDirty());

                // The rename is saved inside this transaction, so only the rollback keeps Heating
                // out of the database.
                session.BeginTransaction();
                category.Name = "Heating";
                session.SaveChanges();
                session.RollbackTransaction();
            }
            session.Close();

            // A new session is opened after the first one is closed, so the lookups do not go
            // through the session that made the changes.
            DBSession reader = DBSession.OpenNew(TDE.Credentials);
            using (reader.Connect())
            {
                Assert.Single(LookupDAO<WorkOrderNoteCategory>.Instance().FindByName(reader, "Plumbing"));
                Assert.Empty(LookupDAO<WorkOrderNoteCategory>.Instance().FindByName(reader, "Heating"));
            }
            reader.Close();
        }

        [Fact]
        public void TheTSqlTheLibraryBuildsRunsWithSqlServersValueTypes()
        {
            Assert.NotNull(Start.Window);
            using (DataAccess dataAccess = DataAccessFactory.GetInstance())
            {
                DataTable top = dataAccess.ExecuteSQLQueryAsDataSet(TDE.Credentials,
                    "SELECT TOP 5 workorderid FROM workorder ORDER BY workorderid", "workorder", true).Tables[0];
                DataTable count = dataAccess.ExecuteSQLQueryAsDataSet(TDE.Credentials,
                    "SELECT COUNT(*) FROM technician WHERE isadministrator = 1", "workorder", true).Tables[0];

                Assert.Equal(5, top.Rows.Count);
                // These casts need the cells to arrive as int. The test expects workorderid to
                // start at 1 and exactly one administrator to exist.
                Assert.Equal(1, (int)top.Rows[0][0]);
                Assert.Equal(1, (int)count.Rows[0][0]);
            }
        }
    }
}
