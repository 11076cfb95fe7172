/*
 * Tests the work order window end to end against the database: saving edits from several pages
 * through a warning prompt, inserting a new work order, the validators from code and metadata, and
 * the metadata editor. Results are read back through fresh sessions, so they show what was stored
 * rather than what the window holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Core.BOM.HelpDesk;
using BrariVan.Core.BOM.Metadata;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Localization;
using BrariVan.Example.WorkOrders;
using Xunit;

namespace BrariVan.Tests
{
    public class WorkOrderTests
    {
        /// <summary>
        /// Loads the work order in a session of its own, closed even when loading throws.
        /// </summary>
        private static WorkOrder Read(int id)
        {
            DBSession session = DBSession.OpenNew(TDE.Credentials);
            try
            {
                return WorkOrder.Load(session, id);
            }
            finally
            {
                session.Close();
            }
        }

        /// <summary>
        /// Runs the action, answering the form's "save with warnings" prompt with Yes; gives the message of the
        /// form's warning when the prompt came (null if none came).
        /// </summary>
        private static string AnswerSaveWithWarnings(BrariVanForm form, Action action)
        {
            // A timer on the UI thread keeps ticking while the action's modal prompt runs its own
            // message loop; the first tick that finds a MessageBoxForm stops the timer so the
            // prompt is answered once, reads the first warning message among the form's
            // validators, and sets Yes, which closes the prompt.
            string shown = null;
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    Form prompt = System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                    if (prompt == null)
                        return;
                    timer.Stop();
                    shown = ValidatorManager.GetValidators(form).Where(v => v.ValidationStatus == ControlValidationStatus.Warning).Select(v => v.ErrorMessage).FirstOrDefault();
                    prompt.DialogResult = DialogResult.Yes;
                };
                timer.Start();
                action();
            }
            // Stays null when no prompt opened while the action ran.
            return shown;
        }

        [Fact]
        public void TheWindowSavesEditsOfEachPageWithAWarningAndInsertsANewWorkOrderThroughItsConversation()
        {
            Assert.NotNull(Start.Window);
            WorkOrderWindow window = WorkOrderList.Open(5); // in progress, due before today, category Software
            // The label holds the mnemonic marker and a trailing asterisk.
            Assert.Equal("&Title:*", window.TitleBox.Label);
            window.TitleBox.Text = "Replace toner";
            window.EstimateBox.Text = "2.5";
            window.AssignedToBox.Text = "Dorota Wilk";
            BrariVanTabControl pages = window.Pages.MainTabControl;
            pages.SelectedTabPage = pages.GetPage("Lookups");
            // Pumping messages lets the page just selected finish showing before its controls are
            // searched.
            System.Windows.Forms.Application.DoEvents();
            WorkOrderLookupsPage lookups = Controls(window).OfType<WorkOrderLookupsPage>().Single();
            lookups.CategoryCombo.SelectedItem = ((IEnumerable<WorkOrderNoteCategory>)lookups.CategoryCombo.DataSource).Single(c => c.Name == "Network");
            pages.SelectedTabPage = pages.GetPage("Text");
            System.Windows.Forms.Application.DoEvents();
            Controls(window).OfType<BrariVanAYTMemo>().Single().Text = "Toner replaced.";
            // Accepting saves through the warning prompt; the warning comes from the due date
            // having passed on an open work order.
            Assert.Equal("The due date has passed and the work order is not closed.",
                AnswerSaveWithWarnings(window, () => Controls(window).OfType<DialogButtonBar>().Single().AcceptButton.PerformClick()));
            Assert.True(window.IsDisposed);
            WorkOrder saved = Read(5);
            Assert.Equal(new object[] { "Replace toner", 2.5m, "Dorota Wilk", "Toner replaced." }, new object[] { saved.Title, saved.Estimate, saved.AssignedTo, saved.Description });
            // The category id is read with plain SQL; Convert handles whatever integer type the
            // scalar comes back as.
            Assert.Equal(3L, Convert.ToInt64(Query("SELECT categoryid FROM workorder WHERE workorderid = 5")));

            window = WorkOrderList.OpenNew();
            window.TitleBox.Text = "New desk";
            window.DescriptionBox.Text = "Set up a desk.";
            Assert.True(window.Save());
            // The new id comes from the window's object after Save.
            int id = ((WorkOrder)window.EditableObject).Id;
            window.Close();
            Assert.True(id > 300);
            Assert.Equal("New desk", Read(id).Title);
        }

        [Fact]
        public void ValidatorsOfCodeAndMetadataMarkTheirFields()
        {
            Assert.NotNull(Start.Window);
            WorkOrderWindow window = WorkOrderList.Open(6);
            window.TitleBox.Text = "";
            window.PriorityBox.Text = "9";
            // Each value breaks one rule: empty title and description, priority outside 1 to 5, a
            // name with symbols, an estimate over 100.
            window.AssignedToBox.Text = "R2D2!";
            window.EstimateBox.Text = "500";
            window.DescriptionBox.Text = "";
            Assert.False(window.ValidateChildren());
            // Runs every validator directly so each sets its message on the ErrorProvider.
            foreach (BaseValidator validator in ValidatorManager.GetValidators(window))
            {
                validator.Validate();
            }
            Assert.Equal("Title is required.", window.ErrorProvider.GetError(window.TitleBox.Control));
            Assert.Equal("Enter a value from 1 to 5.", window.ErrorProvider.GetError(window.PriorityBox.Control));
            // Only the presence of a message is checked for the name.
            Assert.NotEqual("", window.ErrorProvider.GetError(window.AssignedToBox.Control));
            Assert.Equal("The estimate is 0 to 100 hours.", window.ErrorProvider.GetError(window.EstimateBox.Control));
            Assert.Equal("Describe the work.", window.ErrorProvider.GetError(window.DescriptionBox.Control));

            window.TitleBox.Text = "Rewire";
            window.PriorityBox.Text = "3";
            window.AssignedToBox.Text = "Plain User";
            window.EstimateBox.Text = "4";
            window.DescriptionBox.Text = "Rewire the office.";
            Assert.True(window.Save());
            // A successful save leaves no error on the title.
            Assert.Equal("", window.ErrorProvider.GetError(window.TitleBox.Control));
            window.Close();
            // Read back from the database, not from the window.
            Assert.Equal(3, Read(6).Priority);
        }

        [Fact]
        public void TheMetadataEditorSavesAFieldsLabelRequiredRuleAndRange()
        {
            Assert.NotNull(Start.Window);
            // Edits the estimate field's metadata; each control is found by name anywhere in the
            // dialog.
            using (var dialog = new MetadataEditorDialog(WorkOrderWindow.EstimateId, true))
            {
                dialog.Show();
                Controls(dialog).OfType<BrariVanLabeledTextBox>().Single(c => c.Name == "labelNameTextBox").Text = "Hours";
                Controls(dialog).OfType<BrariVanCheckBox>().Single(c => c.Name == "requiredCheckBox").Checked = true;
                Controls(dialog).OfType<BrariVanLabeledTextBox>().Single(c => c.Name == "minimumValueTextBox").Text = "0";
                Controls(dialog).OfType<BrariVanLabeledTextBox>().Single(c => c.Name == "maximumValueTextBox").Text = "1000";
                Assert.True(dialog.Save());
                dialog.Close();
            }

            // Reads the saved values back through the default localizer, the metadata coming from
            // the database.
            ILocalizer localizer = Localization.GetDefaultLocalizer();
            Assert.Equal("Hours", localizer.GetLabelLocalized(WorkOrderWindow.EstimateId));
            var metadata = localizer.GetLocalizedMetadataFromDatabase(TDE.Credentials, WorkOrderWindow.EstimateId).Metadata;
            Assert.True(metadata.Validations.OfType<RequiredValidation>().Single().IsScreenRequired);
            RangeValidation range = metadata.Validations.OfType<RangeValidation>().Single();
            // Range bounds are kept as strings.
            Assert.Equal(new[] { "0", "1000" }, new[] { range.MinValue, range.MaxValue });
        }

        private static object Query(string sql)
        {
            // Runs one scalar query in a session of its own and closes it.
            DBSession session = DBSession.OpenNew(TDE.Credentials);
            try
            {
                return session.ExecuteScalar(sql);
            }
            finally
            {
                session.Close();
            }
        }

        /// <summary>
        /// Yields every descendant depth first, each control before its children; the parent itself
        /// is not included.
        /// </summary>
        private static IEnumerable<Control> Controls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in Controls(child))
                {
                    yield return grandChild;
                }
            }
        }
    }
}
