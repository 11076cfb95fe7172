using System.Drawing;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Example.Grid;
using DevExpress.XtraGrid;
using Xunit;

namespace BrariVan.Tests
{
    public class CustomizeGridTests
    {
        [Fact]
        public void AFormatRuleColoursTheRowsItMatchesAndSurvivesSerialization()
        {
            Assert.NotNull(Start.Window);
            using (var form = new WorkOrderGridForm(null))
            {
                var view = (BrariVanGridView)form.Grid.MainView;
                // what FormatRuleDialog's accept writes: status equals Open, bold red
                var rule = new BrariVanStyleFormatCondition();
                view.FormatConditions.Add(rule);
                rule.Column = view.Columns.ColumnByFieldName("status");
                rule.Condition = FormatConditionEnum.Equal;
                rule.Value1 = "Open";
                rule.Tag = "Open orders";
                rule.ApplyToRow = true;
                rule.Appearance.ForeColor = Color.Red;
                rule.Appearance.Font = new Font(rule.Appearance.Font, FontStyle.Bold);

                var kept = new SerializableStyleCondition(rule);
                view.FormatConditions.Clear();
                BrariVanStyleFormatCondition back = kept.ConvertToStyleFormatCondition(view);

                Assert.Equal("Open orders", back.Tag);
                Assert.Equal(Color.Red, back.Appearance.ForeColor);
                Assert.True(back.Appearance.Font.Bold);
                Assert.True(back.CheckValue(back.Column, "Open"));
                Assert.False(back.CheckValue(back.Column, "Closed"));
            }
        }
    }
}
