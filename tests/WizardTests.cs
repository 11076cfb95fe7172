/*
 * Walks the new work order wizard: a preventive order goes from the kind page straight to the
 * summary, Back returns to the kind page, and a corrective order passes through the details page
 * before Finish creates a record.
 */
using System.Windows.Forms;
using BrariVan.Example.WorkOrders;
using Xunit;

namespace BrariVan.Tests
{
    public class WizardTests
    {
        private static void Click(Form form, string button)
        {
            ((Button)form.Controls.Find(button, true)[0]).PerformClick();
        }

        private static bool Shown(Control page)
        {
            // A page counts as shown while it is attached to a parent control.
            return page.Parent != null;
        }

        [Fact]
        public void TheStepLogicSkipsTheDetailsPageForAPreventiveWorkOrderAndBackReturns()
        {
            Assert.NotNull(Start.Window);
            using (NewWorkOrderWizard wizard = new NewWorkOrderWizard())
            {
                wizard.Show();
                Assert.Equal("Step 1 of 3:", wizard.Controls.Find("stepNumber", true)[0].Text);
                var kind = (NewWorkOrderWizard.KindPage)wizard.Controls.Find("kindPage", true)[0];
                kind.TitleBox.Text = "Pump check";
                kind.PreventiveButton.Checked = true;

                Click(wizard, "nextButton");
                Control summary = wizard.Controls.Find("summaryPage", true)[0];
                // Preventive skips detailsPage: the first Next lands on summaryPage.
                Assert.True(Shown(summary));

                Click(wizard, "backButton");
                Assert.True(Shown(kind));
                kind.CorrectiveButton.Checked = true;
                Click(wizard, "nextButton");
                Assert.True(Shown(wizard.Controls.Find("detailsPage", true)[0]));
                Click(wizard, "nextButton");
                Click(wizard, "finishButton");
                // A nonzero id shows that Finish stored the work order.
                Assert.NotEqual(0, wizard.WorkOrderId);
            }
        }
    }
}
