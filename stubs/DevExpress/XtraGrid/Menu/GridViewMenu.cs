// Stand-in for DevExpress (XtraGrid.Menu): the grid's popup menus (column header, group panel).
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Menu
{
    /// <summary>A grid view's popup menu; shown as a ContextMenuStrip.</summary>
    public class GridViewMenu : DXPopupMenu
    {
        public GridViewMenu(GridView view)
        {
            View = view;
            MenuType = GridMenuType.User;
        }

        public GridView View { get; private set; }
        public GridMenuType MenuType { get; protected set; }

        protected DXMenuItem CreateItem(GridStringId id, EventHandler click)
        {
            return new DXMenuItem(GridLocalizer.Active.GetLocalizedString(id), click);
        }

        public void Show(Control control, Point pt)
        {
            ContextMenuStrip strip = new ContextMenuStrip();
            for (int i = 0; i < Items.Count; i++)
            {
                DXMenuItem item = Items[i];
                if (!item.Visible)
                {
                    continue;
                }
                if (item.BeginGroup && strip.Items.Count > 0)
                {
                    strip.Items.Add(new ToolStripSeparator());
                }
                ToolStripMenuItem mi = new ToolStripMenuItem(item.Caption, item.Image);
                DXPopupMenu sub = item as DXPopupMenu;
                if (sub != null)
                {
                    // Only one level of sub-items is shown: a DXPopupMenu nested inside a submenu
                    // turns into a plain item with no further drop-down, whereas DevExpress popup
                    // menus open nested submenus at any depth.
                    for (int j = 0; j < sub.Items.Count; j++)
                    {
                        DXMenuItem subItem = sub.Items[j];
                        if (subItem.Caption == "-")
                        {
                            mi.DropDownItems.Add(new ToolStripSeparator());
                            continue;
                        }
                        mi.DropDownItems.Add(subItem.Caption, subItem.Image, delegate { subItem.OnClick(); });
                    }
                }
                mi.Enabled = item.Enabled;
                DXMenuCheckItem check = item as DXMenuCheckItem;
                if (check != null)
                {
                    mi.Checked = check.Checked;
                }
                DXMenuItem target = item;
                mi.Click += delegate { target.OnClick(); };
                strip.Items.Add(mi);
            }
            strip.Closed += delegate { control.BeginInvoke(new MethodInvoker(strip.Dispose)); };
            strip.Show(control, pt);
        }
    }

    /// <summary>The menu of a column header: sort, group, column chooser, best fit, filter.</summary>
    public class GridViewColumnMenu : GridViewMenu
    {
        public GridViewColumnMenu(GridView view, GridColumn column)
            : base(view)
        {
            Column = column;
            MenuType = GridMenuType.Column;
            bool hasColumn = column != null;
            bool canSort = hasColumn && view.OptionsCustomization.AllowSort;
            DXMenuItem item = CreateItem(GridStringId.MenuColumnSortAscending, delegate { Column.SortOrder = ColumnSortOrder.Ascending; });
            item.Enabled = canSort && column.SortOrder != ColumnSortOrder.Ascending;
            Items.Add(item);
            item = CreateItem(GridStringId.MenuColumnSortDescending, delegate { Column.SortOrder = ColumnSortOrder.Descending; });
            item.Enabled = canSort && column.SortOrder != ColumnSortOrder.Descending;
            Items.Add(item);
            item = CreateItem(GridStringId.MenuColumnClearSorting, delegate { Column.SortOrder = ColumnSortOrder.None; });
            item.Enabled = canSort && column.SortOrder != ColumnSortOrder.None;
            Items.Add(item);
            bool canGroup = hasColumn && view.OptionsCustomization.AllowGroup;
            if (hasColumn && column.GroupIndex >= 0)
            {
                item = CreateItem(GridStringId.MenuColumnUnGroup, delegate { Column.GroupIndex = -1; });
            }
            else
            {
                item = CreateItem(GridStringId.MenuColumnGroup, delegate { Column.GroupIndex = View.GroupCount; });
            }
            item.Enabled = canGroup;
            item.BeginGroup = true;
            Items.Add(item);
            DXMenuCheckItem box = new DXMenuCheckItem(GridLocalizer.Active.GetLocalizedString(GridStringId.MenuColumnGroupBox), view.OptionsView.ShowGroupPanel, null,
                delegate { View.OptionsView.ShowGroupPanel = !View.OptionsView.ShowGroupPanel; View.LayoutChanged(); });
            Items.Add(box);
            item = CreateItem(GridStringId.MenuColumnColumnCustomization, delegate { View.ColumnsCustomization(); });
            Items.Add(item);
            item = CreateItem(GridStringId.MenuColumnBestFit, delegate { Column.BestFit(); });
            item.Enabled = hasColumn;
            item.BeginGroup = true;
            Items.Add(item);
            Items.Add(CreateItem(GridStringId.MenuColumnBestFitAllColumns, delegate { View.BestFitColumns(); }));
            // In this stub the Filter Editor item is a submenu listing the column's filter popup
            // entries, each applying its filter when clicked; in DevExpress that menu item opens
            // the filter editor dialog instead.
            DXPopupMenu filter = new DXPopupMenu();
            filter.Caption = GridLocalizer.Active.GetLocalizedString(GridStringId.MenuColumnFilterEditor);
            filter.Enabled = hasColumn && column.OptionsFilter.AllowFilter && view.OptionsCustomization.AllowFilter;
            filter.BeginGroup = true;
            if (filter.Enabled)
            {
                foreach (object entry in view.CreateFilterPopupList(column).Items)
                {
                    FilterItem filterItem = entry as FilterItem;
                    DXMenuItem sub = new DXMenuItem(filterItem == null ? Convert.ToString(entry) : filterItem.Text);
                    if (filterItem != null)
                    {
                        sub.Click += delegate { View.ApplyColumnFilterFromList(Column, filterItem); };
                    }
                    filter.Items.Add(sub);
                }
            }
            Items.Add(filter);
            item = CreateItem(GridStringId.MenuColumnClearFilter, delegate { View.ClearColumnsFilter(); });
            item.Enabled = view.ActiveFilter.Count > 0;
            Items.Add(item);
        }

        public GridColumn Column { get; private set; }
    }

    /// <summary>The menu of the group panel: expand, collapse, clear grouping.</summary>
    public class GridViewGroupPanelMenu : GridViewMenu
    {
        public GridViewGroupPanelMenu(GridView view)
            : base(view)
        {
            MenuType = GridMenuType.Group;
            Items.Add(CreateItem(GridStringId.MenuGroupPanelFullExpand, delegate { View.ExpandAllGroups(); }));
            Items.Add(CreateItem(GridStringId.MenuGroupPanelFullCollapse, delegate { View.CollapseAllGroups(); }));
            DXMenuItem clear = CreateItem(GridStringId.MenuGroupPanelClearGrouping, delegate { View.ClearGrouping(); });
            clear.Enabled = view.GroupCount > 0;
            clear.BeginGroup = true;
            Items.Add(clear);
        }
    }
}
