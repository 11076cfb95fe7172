using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Core.BOM.Metadata;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Localization;
using BrariVan.Example.WorkOrders;
using Xunit;

namespace BrariVan.Tests
{
    public class WorkOrderTests
    {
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

        [Fact]
        public void TheWindowSavesEditsAndInsertsANewWorkOrderThroughItsConversation()
        {
            Assert.NotNull(Start.Window);
            WorkOrderWindow window = WorkOrderList.Open(5);
            Assert.Equal("&Title:*", window.TitleBox.Label);
            window.TitleBox.Text = "Replace toner";
            window.EstimateBox.Text = "2.5";
            Assert.True(window.Save());
            window.Close();
            Assert.Equal("Replace toner", Read(5).Title);
            Assert.Equal(2.5m, Read(5).Estimate);

            window = WorkOrderList.OpenNew();
            window.TitleBox.Text = "New desk";
            window.DescriptionBox.Text = "Set up a desk.";
            Assert.True(window.Save());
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
            window.AssignedToBox.Text = "R2D2!";
            window.EstimateBox.Text = "500";
            window.DescriptionBox.Text = "";
            Assert.False(window.ValidateChildren());
            foreach (BaseValidator validator in ValidatorManager.GetValidators(window))
            {
                validator.Validate();
            }
            Assert.Equal("Title is required.", window.ErrorProvider.GetError(window.TitleBox.Control));
            Assert.Equal("Enter a value from 1 to 5.", window.ErrorProvider.GetError(window.PriorityBox.Control));
            Assert.NotEqual("", window.ErrorProvider.GetError(window.AssignedToBox.Control));
            Assert.Equal("The estimate is 0 to 100 hours.", window.ErrorProvider.GetError(window.EstimateBox.Control));
            Assert.Equal("Describe the work.", window.ErrorProvider.GetError(window.DescriptionBox.Control));

            window.TitleBox.Text = "Rewire";
            window.PriorityBox.Text = "3";
            window.AssignedToBox.Text = "Plain User";
            window.EstimateBox.Text = "4";
            window.DescriptionBox.Text = "Rewire the office.";
            Assert.True(window.Save());
            Assert.Equal("", window.ErrorProvider.GetError(window.TitleBox.Control));
            window.Close();
            Assert.Equal(3, Read(6).Priority);
        }

        [Fact]
        public void TheMetadataEditorSavesAFieldsLabelAndRequiredRule()
        {
            Assert.NotNull(Start.Window);
            using (var dialog = new MetadataEditorDialog(WorkOrderWindow.ColorId, true))
            {
                dialog.Show();
                Controls(dialog).OfType<BrariVanLabeledTextBox>().Single(c => c.Name == "labelNameTextBox").Text = "Colour";
                Controls(dialog).OfType<BrariVanCheckBox>().Single(c => c.Name == "requiredCheckBox").Checked = true;
                Assert.True(dialog.Save());
                dialog.Close();
            }

            ILocalizer localizer = Localization.GetDefaultLocalizer();
            Assert.Equal("Colour", localizer.GetLabelLocalized(WorkOrderWindow.ColorId));
            Assert.True(localizer.GetLocalizedMetadataFromDatabase(TDE.Credentials, WorkOrderWindow.ColorId)
                .Metadata.Validations.OfType<RequiredValidation>().Single().IsScreenRequired);
        }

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
