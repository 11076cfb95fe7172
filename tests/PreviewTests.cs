/*
 * Builds the preview HTML for work order 7 through WorkOrderGridForm.BuildPreview with a new
 * PreviewHelper. It then checks that the HTML contains the title, the title row of the table, the
 * status cell and the description text.
 */
using BrariVan.Application.Framework.WinForms;
using BrariVan.Example.Grid;
using Xunit;

namespace BrariVan.Tests
{
    public class PreviewTests
    {
        [Fact]
        public void PreviewHelperTurnsAWorkOrderRowIntoHtmlThroughTheConfiguredSqlAndTemplate()
        {
            Assert.NotNull(Start.Window);

            string html = WorkOrderGridForm.BuildPreview(new PreviewHelper(), 7);

            Assert.Contains("Work order 7", html);
            Assert.Contains("<td>Title</td><td>Work order 7</td>", html);
            Assert.Contains("<td>On hold</td>", html);
            Assert.Contains("Sample work order number 7.", html);
        }
    }
}
