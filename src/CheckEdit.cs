/*
 * Provides a DevExpress check editor registered under its own editor name, with a ReadOnly flag
 * that disables the control. Both the editor and its repository item call Register from their
 * static constructors, so touching either type registers the editor. When it edits inside a
 * BrariVanGridControl, the repository item commits each value change straight to the focused row.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;

using DevExpress.Data;
using DevExpress.Utils;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;

using BrariVan.Core.Data;

namespace BrariVan.Application.Framework.WinForms
{
	#region RepositoryItemBrariVanCheckEdit Custom Editor Item
	[UserRepositoryItem("Register")]
	[DesignerCategory("Code")]
	public class RepositoryItemBrariVanCheckEdit : DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit
	{
		static RepositoryItemBrariVanCheckEdit()
		{
			Register();
		}

		internal const string EditorName = "BrariVanCheckEdit";

		public RepositoryItemBrariVanCheckEdit()
		{
		}

		internal static void Register()
		{
			// Adds an entry to the global DevExpress editor list that ties EditorName to this
			// editor, repository item, view-info and painter.
			EditorRegistrationInfo.Default.Editors.Add(
				new EditorClassInfo(
					EditorName,
					typeof(BrariVanCheckEdit),
					typeof(RepositoryItemBrariVanCheckEdit),
					typeof(DevExpress.XtraEditors.ViewInfo.CheckEditViewInfo),
					new DevExpress.XtraEditors.Drawing.CheckEditPainter(),
					true,
					EditImageIndexes.CheckEdit
				)
			);
		}

		[Browsable(false)]
		public override string EditorTypeName
		{
			get { return RepositoryItemBrariVanCheckEdit.EditorName; }
		}

		protected override void RaiseEditValueChanged(EventArgs e)
		{
			base.RaiseEditValueChanged(e);

			//Commit changes back to the grid for BrariVanGridControl
			BrariVanGridControl grid = base.OwnerEdit.Parent as BrariVanGridControl;
			// Only editors whose parent is a BrariVanGridControl commit. PostEditor writes the
			// value into the focused row, and EndEdit on its DataRowView commits the row edit, so
			// a toggle reaches the data without leaving the row.
			if (grid != null)
			{
				ColumnView view = grid.FocusedView as ColumnView;

				if (view != null)
				{
					view.PostEditor();
					DataRowView dataRow = view.GetRow(view.FocusedRowHandle) as DataRowView;

					if (dataRow != null)
					{
						dataRow.EndEdit();
					}
				}
			}
		}
	}
	#endregion

	#region Uninstantiable Tag Classes

	#endregion

	#region Custom Editor
	public class BrariVanCheckEdit : DevExpress.XtraEditors.CheckEdit, IReadOnlyCapable
	{
		private bool _readOnly;

		static BrariVanCheckEdit()
		{
			RepositoryItemBrariVanCheckEdit.Register();
		}

		#region Properties
        [Category("Behavior")]
        [DefaultValue(false)]
        [Browsable(true)]
        public bool ReadOnly
		{
			get
			{
				return _readOnly;
			}
			set
			{
				_readOnly = value;
				// Read-only is carried out by disabling the control, so while it is set the
				// control also cannot take focus and is shown disabled.
				this.Enabled = !ReadOnly;
			}
		}

        [Category("Behavior"), DefaultValue(true), Browsable(true), Description("If true, when the parent form is a BrariVanForm, the control's ReadOnly property will be set to true when the parent form's ReadOnly property is true.")]
        public bool InheritReadOnly { get; set; }
		#endregion Properties

		#region Required methods and constructor

		public BrariVanCheckEdit() : base()
		{
			// The auto-property would start false, so the constructor sets it to match
			// DefaultValue(true), which the designer uses to skip serializing the default.
			InheritReadOnly = true;
		}

		[Browsable(false)]
		public override string EditorTypeName
		{
			get { return RepositoryItemBrariVanCheckEdit.EditorName; }
		}

		// Overrides Properties so that the RepositoryItem can be edited from the control
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemCheckEdit Properties
		{
			get { return base.Properties; }
		}
		#endregion
	}
	#endregion
}
