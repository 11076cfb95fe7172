using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Core.BOM.Common;
using BrariVan.Core.DAO;
using BrariVan.Core.DataAccess;
using BrariVan.Example.WorkOrders;
using DevExpress.Data;
using Xunit;

namespace BrariVan.Tests
{
    public class WorkOrderPagesTests
    {
        private static Form Host(Control control)
        {
            Form form = new Form();
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            form.Show();
            System.Windows.Forms.Application.DoEvents();
            return form;
        }

        [Fact]
        public void TheNotesListSortsByDateBothWaysAndTheSearchMovesBetweenMatches()
        {
            Assert.NotNull(Start.Window);
            var notes = new List<WorkOrderNote>
            {
                new WorkOrderNote { Subject = "Middle roller", Created = new DateTime(2026, 1, 2), Text = "b" },
                new WorkOrderNote { Subject = "Oldest", Created = new DateTime(2026, 1, 1), Text = "a roller" },
                new WorkOrderNote { Subject = "Newest roller", Created = new DateTime(2026, 1, 3), Text = "c" }
            };
            var list = new DetailListControl();
            list.SummaryFields.Add(new DetailField("Subject", "Subject"));
            list.InfoFields.Add(new DetailField("Created", "Date"));
            list.DescriptionFields.Add(new DetailField("Text", "Note"));
            list.BuildView();
            list.SortedBy = "Created";
            using (Host(list))
            {
                list.SetDataSource(notes);
                Func<int, string> subject = i => ((WorkOrderNote)list.View.GetRow(i)).Subject.Split(' ')[0];
                Assert.Equal(new[] { "Newest", "Middle", "Oldest" }, Enumerable.Range(0, 3).Select(subject));
                list.SortOrder = ColumnSortOrder.Ascending;
                list.SetDataSource(notes);
                Assert.Equal(new[] { "Oldest", "Middle", "Newest" }, Enumerable.Range(0, 3).Select(subject));

                list.SearchList();
                DetailListSearchForm search = System.Windows.Forms.Application.OpenForms.OfType<DetailListSearchForm>().Single();
                search.Controls.OfType<TextBox>().Single().Text = "roller";
                Button findNext = search.Controls.OfType<Button>().First();
                findNext.PerformClick();
                Assert.Equal("Oldest", ((WorkOrderNote)list.SelectedItem).Subject);
                var detail = (DevExpress.XtraGrid.Views.Grid.GridView)list.View.GetDetailView(0, 0);
                Assert.Equal(new[] { "Note", "a roller" }, new[] { detail.GetRowCellDisplayText(0, "Summary"), detail.GetRowCellDisplayText(1, "Summary") });
                Assert.Equal(1, detail.FocusedRowHandle);
                findNext.PerformClick();
                Assert.Equal("Middle roller", ((WorkOrderNote)list.SelectedItem).Subject);
                findNext.PerformClick();
                Assert.Equal("Newest roller", ((WorkOrderNote)list.SelectedItem).Subject);
                search.Close();
            }
        }

        [Fact]
        public void TheChangeLogShowsEachChangeUnderItsHeaderButNotHiddenFieldsAndLinksRaiseHyperLinkClicked()
        {
            Assert.NotNull(Start.Window);
            DBSession session = DBSession.OpenNew(TDE.Credentials);
            try
            {
                DateTime when = new DateTime(2026, 2, 3, 10, 0, 0);
                string sql = "INSERT INTO dbchangelog (createdtime, principalname, insertupdatedeletecode, tablename, columnname, pktablename, " +
                    "pkvalue, datatype, intvalueold, intvaluenew, stringvalueold, stringvaluenew) VALUES (@p0, 'Tester', 'Update', 'workorder', @p1, " +
                    "'workorder', 250, @p2, @p3, @p4, @p5, @p6)";
                session.ExecuteNonQuery(sql, when, "title", "String", null, null, "Old title", "New title");
                session.ExecuteNonQuery(sql, when, "description", "String", null, null, "a", "b");
                session.ExecuteNonQuery(sql, when, "categoryid", "Int", 1, 2, "Hardware", "Software");
                var log = new AutoLogControl();
                log.HiddenFields.Add("WORKORDER.DESCRIPTION");
                log.AddConfigurationItem("WORKORDER.CATEGORYID", AutoLogPresentationMode.Inline | AutoLogPresentationMode.Hyperlink);
                using (Host(log))
                {
                    log.DataSource = AutoLogEntryDAO.Instance().FindByEntity(session, "workorder", 250);
                    TreeView tree = log.Controls.OfType<TreeView>().Single();
                    TreeNode header = tree.Nodes.Cast<TreeNode>().Single();
                    Assert.Equal(when + "  Tester", header.Text);
                    Assert.Equal(new[] { "Title changed from 'Old title' to 'New title'", "Category changed from 'Hardware' to 'Software'" },
                        header.Nodes.Cast<TreeNode>().Select(n => n.Text));
                    Assert.Equal("Click here to open", header.Nodes[1].Nodes[0].Text);
                }
            }
            finally
            {
                session.Close();
            }
        }

        [Fact]
        public void AnAttachmentIsCreatedRenamedReadBackAndDeletedInTheFileStorage()
        {
            Assert.NotNull(Start.Window);
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "content");
            IAttachmentHandler handler = new AttachmentHandler();

            handler.CreateAttachment(9, "Test", file, "a.txt");
            handler.RenameAttachment(9, "Test", "a.txt", "b.txt");

            Assert.Equal(File.ReadAllBytes(file), handler.GetAttachmentContent(9, "Test", "b.txt"));
            Assert.Equal(File.ReadAllBytes(file), handler.GetAttachmentContent("fs://Test/9/b.txt"));
            Assert.Throws<ApplicationErrorException>(() => handler.GetAttachmentContent(9, "Test", "a.txt"));
            handler.CreateAttachment(9, "Test", file, "c.txt");
            Assert.Throws<ApplicationErrorException>(() => handler.RenameAttachment(9, "Test", "c.txt", "b.txt")); // b.txt is taken
            Assert.Equal(File.ReadAllBytes(file), handler.GetAttachmentContent(9, "Test", "c.txt"));
            handler.DeleteAttachment(9, "Test", "c.txt");
            handler.DeleteAttachment(9, "Test", "b.txt");
            Assert.Throws<ApplicationErrorException>(() => handler.GetAttachmentContent(9, "Test", "b.txt"));
            File.Delete(file);
        }

        [Fact]
        public void AnAttachmentRenamedToNothingOnItsPageKeepsItsNameAndContent()
        {
            Assert.NotNull(Start.Window);
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "content");
            IAttachmentHandler handler = new AttachmentHandler();
            handler.CreateAttachment(11, AttachmentsPage.AttachmentType, file, "kept.txt");
            DBSession session = DBSession.OpenNew(TDE.Credentials);
            try
            {
                new BaseAttachment(11, AttachmentsPage.AttachmentType, "kept.txt", 7, "Tester").Persist(session);
            }
            finally
            {
                session.Close();
            }
            var page = new AttachmentsPage(null, 11);
            using (Host(page))
            {
                ListView list = page.Controls.OfType<ListView>().Single();
                var edit = new LabelEditEventArgs(0, "");

                typeof(ListView).GetMethod("OnAfterLabelEdit", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { edit });

                Assert.True(edit.CancelEdit);
                Assert.Equal(File.ReadAllBytes(file), handler.GetAttachmentContent(11, AttachmentsPage.AttachmentType, "kept.txt"));
            }
            File.Delete(file);
        }

        [Fact]
        public void ThePickerMovesTheSelectedItemsBetweenTheListsAndTellsOfIt()
        {
            Assert.NotNull(Start.Window);
            var source = new BindingList<AssignableUser>
            {
                new AssignableUser { Id = 1, FullName = "A" }, new AssignableUser { Id = 2, FullName = "B" }, new AssignableUser { Id = 3, FullName = "C" }
            };
            var picked = new BindingList<AssignableUser>();
            var picker = new BrariVanListPickerControl
            {
                SourceList = source, PickedList = picked,
                FieldNamesToHide = new List<string> { "Id" }, FieldNamesToAlwaysShow = new List<string> { "FullName" }
            };
            int changes = 0;
            picker.SelectedItemsChanged += (s, e) => changes++;
            using (Host(picker))
            {
                picker.LoadGrids();
                var sourceGrid = (BrariVanGrid)picker.Controls.Find("sourceListGrid", true).Single();
                var pickedGrid = (BrariVanGrid)picker.Controls.Find("pickedListGrid", true).Single();
                var add = (Button)picker.Controls.Find("selectOneButton", true).Single();
                var remove = (Button)picker.Controls.Find("removeOneButton", true).Single();

                Assert.False(add.Enabled);
                add.PerformClick();
                Assert.Empty(picked);
                sourceGrid.ActiveView.FocusedRowHandle = sourceGrid.ActiveView.GetRowHandle(1);
                sourceGrid.ActiveView.SelectRow(sourceGrid.ActiveView.FocusedRowHandle);
                add.PerformClick();
                sourceGrid.ActiveView.FocusedRowHandle = sourceGrid.ActiveView.GetRowHandle(0);
                sourceGrid.ActiveView.SelectRow(sourceGrid.ActiveView.FocusedRowHandle);
                add.PerformClick();
                Assert.Equal(new[] { "B", "A" }, picked.Select(t => t.FullName));
                Assert.Equal(new[] { "C" }, source.Select(t => t.FullName));

                pickedGrid.ActiveView.FocusedRowHandle = 1;
                pickedGrid.ActiveView.SelectRow(1);
                remove.PerformClick();
                Assert.Equal(new[] { "B" }, picked.Select(t => t.FullName));
                Assert.Equal(new[] { "C", "A" }, source.Select(t => t.FullName));
                Assert.Equal(3, changes);
            }

            // without fields to hide or always show, the grids load all the same
            var plain = new BrariVanListPickerControl { SourceList = source, PickedList = picked };
            using (Host(plain))
            {
                plain.LoadGrids();
                Assert.Equal(2, ((BrariVanGrid)plain.Controls.Find("sourceListGrid", true).Single()).ActiveView.DataRowCount);
            }
        }
    }
}
