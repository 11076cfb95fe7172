/*
 * Provides a DevExpress combo box editor registered under its own editor name, with the same
 * ReadOnly and InheritReadOnly behavior as the other framework editors. The repository item
 * registers the editor, copies settings through Assign, and can reset its buttons to one combo
 * button. The editor exposes that item, and its item count for IListControl.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

using DevExpress.Data;
using DevExpress.Utils;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;

using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;

using BrariVan.Core.Data;

namespace BrariVan.Application.Framework.WinForms
{
	#region RepositoryItemBrariVanComboBoxEdit Custom Editor Item
	[UserRepositoryItem("Register")]
	[DesignerCategory("Code")]
	public class RepositoryItemBrariVanComboBoxEdit : DevExpress.XtraEditors.Repository.RepositoryItemComboBox
	{
		internal const string EditorName = "BrariVanComboBoxEdit";

		static RepositoryItemBrariVanComboBoxEdit()
		{
			Register();
		}

		public RepositoryItemBrariVanComboBoxEdit() : base()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)this).BeginInit();
			((System.ComponentModel.ISupportInitialize)this).EndInit();
		}


		public static void Register()
		{
			EditorRegistrationInfo.Default.Editors.Add(
				new EditorClassInfo(
					EditorName,
					typeof(BrariVanComboBoxEdit),
					typeof(RepositoryItemBrariVanComboBoxEdit),
					typeof(DevExpress.XtraEditors.ViewInfo.ComboBoxViewInfo),
					new DevExpress.XtraEditors.Drawing.ButtonEditPainter(),
					true,
					EditImageIndexes.ComboBoxEdit
				)
			);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		public override void Assign(DevExpress.XtraEditors.Repository.RepositoryItem item)
		{
			// Changes are batched between BeginUpdate and EndUpdate, and the finally keeps
			// EndUpdate paired even when base.Assign throws.
			BeginUpdate();
			try
			{
				base.Assign(item);
				RepositoryItemBrariVanComboBoxEdit source = item as RepositoryItemBrariVanComboBoxEdit;
			}
			finally
			{
				EndUpdate();
			}
		}

		internal void AddDefaultButton()
		{
			// Replaces any existing buttons with one combo drop-down button marked as the default,
			// so the editor ends with exactly one button.
			Buttons.Clear();

			DevExpress.XtraEditors.Controls.EditorButton button = new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo);
			button.IsDefaultButton = true;
			Buttons.Add(button);
		}

        private System.ComponentModel.IContainer components = null;
    }
	#endregion

	#region Uninstantiable Tag Classes

	#endregion

	#region Custom Editor
	public class BrariVanComboBoxEdit : DevExpress.XtraEditors.ComboBoxEdit, IReadOnlyCapable, IListControl
	{
		private bool _readOnly;

		#region Properties
		[Category("Behavior"), DefaultValue(true), Description("If true, when the parent form is a BrariVanForm, the control's ReadOnly property will be set to true when the parent form's ReadOnly property is true."), Browsable(true)
		]
		public bool             InheritReadOnly
		{
			get
			{
				return _inheritReadOnly;
			}
			set
			{
				_inheritReadOnly = value;
			}
		}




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
				// Disabling the control carries out read-only; setting false enables it again.
				this.Enabled = !ReadOnly;
			}
		}

		public int ItemCount
		{
			get { return this.Properties.Items.Count; }
		}

		#endregion Properties
		#region Required constructors and overrides
		static BrariVanComboBoxEdit()
		{
			RepositoryItemBrariVanComboBoxEdit.Register();
		}

		public BrariVanComboBoxEdit(): base()
		{
		}

		[Browsable(false)]
		public override string EditorTypeName
		{
			// Through this name, the registration made in Register maps the editor to
			// RepositoryItemBrariVanComboBoxEdit as its properties type.
			get { return RepositoryItemBrariVanComboBoxEdit.EditorName; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemBrariVanComboBoxEdit Properties
		{
			// Content serialization lets the designer write the item's own settings; the as cast
			// yields null for any other repository item type.
			get { return base.Properties as RepositoryItemBrariVanComboBoxEdit; }
		}
		#endregion

		/// <summary>
		/// Starts true to match DefaultValue(true) on InheritReadOnly, so the designer leaves the
		/// default unserialized.
		/// </summary>
		bool    _inheritReadOnly = true;
	}
	#endregion
}
