using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Example.Grid;
using DevExpress.XtraGrid;
using Xunit;

namespace BrariVan.Tests
{
    public class CustomizeGridTests
    {
        [Fact]
        public void AFormatRuleIsKeptWithTheSavedViewAndColoursTheRowsItMatches()
        {
            Assert.NotNull(Start.Window);
            using (var form = new WorkOrderGridForm(null))
            {
                var view = (BrariVanGridView)form.Grid.MainView;
                // what FormatRuleDialog's accept writes: status equals Open, bold red on the row
                var rule = new BrariVanStyleFormatCondition();
                view.FormatConditions.Add(rule);
                rule.Column = view.Columns.ColumnByFieldName("status");
                rule.Condition = FormatConditionEnum.Equal;
                rule.Value1 = "Open";
                rule.Value2 = "";
                rule.Tag = "Open orders";
                rule.ApplyToRow = true;
                rule.Appearance.ForeColor = Color.Red;
                rule.Appearance.Font = new Font(rule.Appearance.Font, FontStyle.Bold);
                var manager = form.BrariVanGrid.ViewManager;
                Assert.True(manager.DoSaveViewAs(manager.ActiveView, "Open in red", ViewType.Local, false));
            }
            using (var form = new WorkOrderGridForm(null))
            {
                var manager = form.BrariVanGrid.ViewManager;
                manager.ActiveView = manager.Views.Cast<IManagedView>().Single(v => v.ViewCaption == "Open in red");
                var view = (BrariVanGridView)form.Grid.MainView;

                var back = (StyleFormatCondition)Assert.Single(view.FormatConditions);
                Assert.Equal("Open orders", back.Tag);
                Assert.Equal(Color.Red.ToArgb(), back.Appearance.ForeColor.ToArgb());
                Assert.True(back.Appearance.Font.Bold);
                Assert.True(back.CheckValue(back.Column, "Open"));
                Assert.False(back.CheckValue(back.Column, "Closed"));

                view.AutoRefreshInterval = 150; // minutes, above the interval box's designed maximum of 100
                using (var dialog = new CustomizeGridDialog(form.Grid))
                {
                    dialog.CurrentView = view;
                    Assert.Equal(150, dialog.AutoRefreshInterval);
                }

                // the rule renamed in its editor (a double click on its row), then the Customize Grid dialog cancelled
                using (var timer = new Timer { Interval = 50 })
                {
                    timer.Tick += (s, e) =>
                    {
                        Form top = System.Windows.Forms.Application.OpenForms.Cast<Form>().Last();
                        if (top is FormatRuleDialog)
                        {
                            top.Controls.Find("ruleNameTextBox", true).Single().Text = "Renamed";
                            ((DialogButtonBar)top.Controls.Find("formatRuleButtonBar", true).Single()).AcceptButton.PerformClick();
                        }
                        else if (top is CustomizeGridDialog && top.Tag == null)
                        {
                            top.Tag = "edited";
                            Control rules = top.Controls.Find("formatGridControl", true).Single().Controls.OfType<DataGridView>().Single();
                            top.BeginInvoke((Action)(() => typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                                .Invoke(rules, new object[] { EventArgs.Empty })));
                        }
                        else if (top is CustomizeGridDialog)
                        {
                            timer.Stop();
                            ((DialogButtonBar)top.Controls.Find("customizeGridButtonBar", true).Single()).CancelButton.PerformClick();
                        }
                    };
                    timer.Start();
                    view.ColumnsCustomization(Point.Empty);
                }
                Assert.Equal("Open orders", ((StyleFormatCondition)Assert.Single(view.FormatConditions)).Tag);
            }
        }
    }
}
