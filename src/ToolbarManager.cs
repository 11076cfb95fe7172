/*
 * Lays out toolbar panels in the top panel of a tool strip container and keeps two menus in step
 * with them: a View > Toolbars drop-down and a context menu on the top panel. BuildToolbar runs
 * first; it keeps only authorized panels, places their strips by saved location and builds both
 * menus with one checked item per strip, matched by the strip's Name. Clicking an item flips the
 * strip's visibility, and the strip's VisibleChanged handler then updates both check marks.
 * CleanUp, also run by Dispose, saves strip settings and undoes this wiring.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Core.Licensing;
using BrariVan.Utility.Common;

namespace BrariVan.Application.Framework.WinForms
{
	public class ToolbarManager : IDisposable
	{
		private ToolStripContainer _toolStripContainer;
		private BrariVanToolStripMenuItem _viewToolbarsMenu;
		/// <summary>
		/// Authorized panels in the order given; the source for both menus and the customize
		/// dialog.
		/// </summary>
		private List<BrariVanToolStripPanel> _toolStripPanels;
		private BrariVanContextMenuStrip _contextMenuStrip;

		/// <summary>
		/// Only the top panel is used; the others are hidden and its row margin is zeroed so strips
		/// sit flush.
		/// </summary>
		public ToolbarManager(ToolStripContainer toolStripContainer)
		{
			_toolStripContainer = toolStripContainer;
			_toolStripContainer.LeftToolStripPanelVisible = false;
			_toolStripContainer.RightToolStripPanelVisible = false;
			_toolStripContainer.BottomToolStripPanelVisible = false;
			_toolStripContainer.TopToolStripPanel.RowMargin = new Padding(0);
			_toolStripPanels = new List<BrariVanToolStripPanel>();
		}

		public void BuildToolbar(BrariVanToolStripMenuItem viewToolbarsMenu, 
		                         params BrariVanToolStripPanel[] toolStripPanels)
		{
			// Unauthorized panels are skipped entirely, so they get no menu item and cannot be
			// shown.
			ValueUtility.AssertNotNullObject("viewToolbarsMenu",viewToolbarsMenu);

			foreach (BrariVanToolStripPanel toolStripPanel in toolStripPanels)
			{
				if (toolStripPanel.IsAuthorized())
				{
					// Links the strip back to its panel; GetToolStripItems reads the panel through
					// this link.
					toolStripPanel.ToolStrip.ParentToolStripPanel = toolStripPanel;
					toolStripPanel.ApplyMetadata();
					_toolStripPanels.Add(toolStripPanel);
				}
			}
         
			PositionToolStrips();
			BuildViewToolbarsMenu(viewToolbarsMenu);
			_contextMenuStrip = BuildContextMenu();
			_toolStripContainer.TopToolStripPanel.ContextMenuStrip = _contextMenuStrip;
		}

		/// <summary>
		/// Rebuilds the given drop-down from the current panels and keeps it for later check-mark
		/// updates.
		/// </summary>
		public void BuildViewToolbarsMenu(BrariVanToolStripMenuItem viewToolbarsMenu)
		{
			ValueUtility.AssertNotNullObject("viewToolbarsMenu", viewToolbarsMenu);
			_viewToolbarsMenu = viewToolbarsMenu;
			BuildToolbarsMenu(viewToolbarsMenu.DropDownItems);
		}

		/// <summary>
		/// Saves each strip's settings, detaches it and removes the visibility handler, then
		/// empties the top panel and disposes the context menu.
		/// </summary>
		public void CleanUp()
		{
			foreach (BrariVanToolStripPanel toolStripPanel in _toolStripPanels)
			{
				toolStripPanel.ToolStrip.SaveComponentSettings();
				toolStripPanel.ToolStrip.ParentToolStripPanel = null;
				toolStripPanel.ToolStrip.VisibleChanged -= toolStrip_VisibleChanged;
			}
			_toolStripPanels.Clear();
         
			_viewToolbarsMenu = null;
         
			_toolStripContainer.TopToolStripPanel.Controls.Clear();
			_toolStripContainer.TopToolStripPanel.ContextMenuStrip = null;
			if (_contextMenuStrip != null)
			{
				_contextMenuStrip.Dispose();
				_contextMenuStrip = null;
			}
		}

		private void customizeToolStrip_SelectedToolStripChanged(object sender, 
			CustomizeToolStripAvailableEventArgs ctsea)
		{
			ctsea.AvailableItems = GetToolStripItems(ctsea.Strip);
		}
		
		private void customizeContextMenuItem_Click(object sender, EventArgs e)
		{
			BrariVanToolStripMenuItem menuItem = sender as BrariVanToolStripMenuItem;
			// Opens the customize dialog at the location of the menu that owns the clicked item.
			ShowCustomizeDialog(menuItem.Owner.Location);
		}

		private void customizeToolbarsMenuItem_Click(object sender, ItemEventArgs e)
		{
			ShowCustomizeDialog(Point.Empty);
		}

		private void viewToolbarMenuItem_Click(object sender, EventArgs e)
		{
			// The item's Name equals the strip's Name, set in BuildToolbarsMenu, so it finds the
			// strip to toggle; the menus then update through toolStrip_VisibleChanged.
			BrariVanToolStripMenuItem menuItem = (BrariVanToolStripMenuItem)sender;
			BrariVanToolStrip toolStrip = 
				(BrariVanToolStrip) _toolStripContainer.TopToolStripPanel.Controls[menuItem.Name];
			toolStrip.Visible = !toolStrip.Visible;
		}

		private void toolStrip_VisibleChanged(object sender, EventArgs e)
		{
			BrariVanToolStrip toolStrip = (BrariVanToolStrip)sender;
			// Menu updates are skipped while a strip is being disposed.
			if (!toolStrip.Disposing)
			{
				UpdateContextMenu(toolStrip);
				UpdateViewToolbarsMenu(toolStrip);
			}
		}

		private void PositionToolStrips()
		{
			// If any panel still has default settings, visible at 0,0 with no custom or sorted
			// visible items, the given order is kept; otherwise strips are sorted by saved
			// location. A strip whose saved Y equals the previous visible strip's Y is placed
			// right after it: A at (0,0) with width 120, then B saved at (50,0), puts B at
			// (120,0).
			List<BrariVanToolStripPanel> sortedVisibleToolStrips = new List<BrariVanToolStripPanel>(_toolStripPanels);
			if (sortedVisibleToolStrips.Find(
				delegate(BrariVanToolStripPanel panel)
					{
						return 
							panel.ToolStrip.ToolStripSettings.Visible &&
							panel.ToolStrip.ToolStripSettings.Location.X == 0 &&
							panel.ToolStrip.ToolStripSettings.Location.Y == 0 &&
                            panel.ToolStrip.ToolStripSettings.CustomItems.Count == 0 &&
							panel.ToolStrip.ToolStripSettings.SortedVisibleItems.Count == 0;
					}) == null)
			{
				sortedVisibleToolStrips.Sort(CompareToolStripsByLocation);
			}

			BrariVanToolStrip previousStrip = null;
			foreach (BrariVanToolStripPanel panel in sortedVisibleToolStrips)
			{
				BrariVanToolStrip currentStrip = panel.ToolStrip;
				if (previousStrip != null && previousStrip.Location.Y == currentStrip.ToolStripSettings.Location.Y)
				{
					currentStrip.Location = new Point(previousStrip.Location.X + previousStrip.Width, 
					                                  previousStrip.Location.Y);
				}
				else
				{
					currentStrip.Location = currentStrip.ToolStripSettings.Location;
				}
				_toolStripContainer.TopToolStripPanel.Controls.Add(currentStrip);
				// Hidden strips are never the anchor for the next strip on their row.
				if (currentStrip.ToolStripSettings.Visible)
				{
					previousStrip = currentStrip;
				}
				currentStrip.VisibleChanged += toolStrip_VisibleChanged;
			}
		}

		/// <summary>
		/// Orders by Y, then X: (200,0) sorts before (0,25), and equal points compare as 0.
		/// </summary>
		private static int CompareToolStripsByLocation(BrariVanToolStripPanel panel1, 
		                                               BrariVanToolStripPanel panel2)
		{
			Point p1Location = panel1.ToolStrip.ToolStripSettings.Location;
			Point p2Location = panel2.ToolStrip.ToolStripSettings.Location;
			//compare Y positions
			if (p1Location.Y > p2Location.Y)
			{
				return 1;
			}
			else if (p1Location.Y < p2Location.Y)
			{
				return -1;
			}
			
			// compare X positions
			if (p1Location.X > p2Location.X)
			{
				return 1;
			}
			else if (p1Location.X < p2Location.X)
			{
				return -1;
			}
			else
			{
				return 0;
			}
		}


		private void ShowCustomizeDialog(Point clickLocation)
		{
			// Only panels that allow customizing are offered; with none, no dialog opens.
			BrariVanToolStrip[] toolStripsToShow = 
				_toolStripPanels.FindAll(delegate(BrariVanToolStripPanel panel) {return panel.CanCustomize();}).
				ConvertAll<BrariVanToolStrip>(delegate(BrariVanToolStripPanel panel){return panel.ToolStrip;}).ToArray();

			if (toolStripsToShow.Length > 0)
			{
				CustomizeToolStrip customizeDlg = new CustomizeToolStrip();
				// Subscribed before SelectedToolStrip is set, so the initial selection also gets
				// its available items.
				customizeDlg.SelectedToolStripChanged += customizeToolStrip_SelectedToolStripChanged;
				customizeDlg.StripsToShow = toolStripsToShow;
				customizeDlg.SelectedToolStrip = toolStripsToShow[0];
				customizeDlg.ShowDialog(null, clickLocation);
			}
		}




		private void UpdateViewToolbarsMenu(BrariVanToolStrip toolStrip)
		{
			BrariVanToolStripMenuItem item = 
				(BrariVanToolStripMenuItem)_viewToolbarsMenu.DropDownItems[toolStrip.Name];
			item.Checked = toolStrip.Visible;
		}

		private void UpdateContextMenu(BrariVanToolStrip toolStrip)
		{
			BrariVanToolStripMenuItem item = 
				(BrariVanToolStripMenuItem)_toolStripContainer.TopToolStripPanel.ContextMenuStrip.Items[toolStrip.Name];
			item.Checked = toolStrip.Visible;
		}

		/// <summary>
		/// Finds candidate items by reflection over non-public instance fields declared on the
		/// panel's runtime type, matching only the listed exact field types. Null fields are
		/// skipped, and an item with a license mapping is kept only when that item is licensed.
		/// </summary>
		private static ToolStripItem[] GetToolStripItems(BrariVanToolStrip toolStrip)
		{
			List<ToolStripItem> toolStripItems = new List<ToolStripItem>();
			Dictionary<ToolStripItem, LicenseItemName> licensedItems = toolStrip.ParentToolStripPanel.GetLicensableToolbarItems();
			FieldInfo[] fields = toolStrip.ParentToolStripPanel.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.GetField);
			foreach (FieldInfo field in fields)
			{
				Type fieldType = field.FieldType;
				if (fieldType == typeof(BrariVanToolStripButton) ||
				    fieldType == typeof(ToolStripSeparator) ||
				    fieldType == typeof(ToolStripComboBox) ||
                    fieldType == typeof(ToolStripDropDownButton) ||
                    fieldType == typeof(ToolStripLabel) ||
                    fieldType == typeof(BrariVanToolStripTextBox) ||
                    fieldType == typeof(BrariVanToolStripSplitButton) ||
                    fieldType == typeof(BrariVanToolStripDropDownButton))
				{
					ToolStripItem toolStripItem = (ToolStripItem)field.GetValue(toolStrip.ParentToolStripPanel);
					if (toolStripItem != null)
					{
						if (!licensedItems.ContainsKey(toolStripItem) || 
						    TDE.Licensing.IsItemLicensed(licensedItems[toolStripItem]))
						{
							toolStripItems.Add(toolStripItem);
						}
					}
				}
			}
			return toolStripItems.ToArray();
		}

		private BrariVanContextMenuStrip BuildContextMenu()
		{
			BrariVanContextMenuStrip menuStrip = new BrariVanContextMenuStrip();
			BuildToolbarsMenu(menuStrip.Items);
			return menuStrip;
		}

		private void BuildToolbarsMenu(ToolStripItemCollection viewToolbarsMenu)
		{
			// Clearing first keeps rebuilds from duplicating items. Each item is named after its
			// strip, the key the click and update handlers look up; the separator and customize
			// item are added only when there is at least one panel.
			viewToolbarsMenu.Clear();
			foreach (BrariVanToolStripPanel toolStripPanel in _toolStripPanels)
			{
				BrariVanToolStripMenuItem viewToolbarMenuItem = new BrariVanToolStripMenuItem();
				viewToolbarMenuItem.Name = toolStripPanel.ToolStrip.Name;
				viewToolbarMenuItem.Checked = toolStripPanel.ToolStrip.Visible;
				((BrariVanForm)_toolStripContainer.ParentForm).ApplyMetadata(viewToolbarMenuItem, toolStripPanel.ToolStrip.ToolStripMetadataId);
				viewToolbarMenuItem.Click += viewToolbarMenuItem_Click;
				viewToolbarsMenu.Add(viewToolbarMenuItem);
			}
			if (_toolStripPanels.Count > 0)
			{
				BrariVanToolStripMenuItem customizeToolstripMenuItem = new BrariVanToolStripMenuItem();
				customizeToolstripMenuItem.Name = "CustomizeToolStripMenuItem";
				((BrariVanForm)_toolStripContainer.ParentForm).ApplyMetadata(customizeToolstripMenuItem, 538);
				customizeToolstripMenuItem.Click += customizeContextMenuItem_Click;
				viewToolbarsMenu.AddRange(new ToolStripItem[]
				                          {
				                          	new ToolStripSeparator(),
				                          	customizeToolstripMenuItem
				                          });
			}
		}

		/// <summary>
		/// Disposing only runs CleanUp.
		/// </summary>
		public void Dispose()
		{
			CleanUp();
		}
	}
}
