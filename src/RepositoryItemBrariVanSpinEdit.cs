/*
 * Repository item for BrariVanSpinEdit that holds whole numbers only, using the "N0" edit mask and
 * non-float values. Its static Register method adds an entry to the DevExpress editor registry
 * that ties the editor name to the editor class, this repository class, the spin-edit view info
 * and a button-edit painter. Both this class's static constructor and the editor's static
 * constructor call Register.
 */
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Controls;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Names the static Register method for the DevExpress designer.
    /// </summary>
    [UserRepositoryItem("Register")]
    [System.ComponentModel.DesignerCategory("Code")]
    public class RepositoryItemBrariVanSpinEdit : RepositoryItemSpinEdit
    {
        #region Public Constants

        /// <summary>
        /// Shared with BrariVanSpinEdit.EditorTypeName; both must match the name passed to the
        /// registry.
        /// </summary>
        internal const string EditorName = "BrariVanSpinEdit";

        #endregion

        #region Private Member Variables

        private System.ComponentModel.IContainer components;

        #endregion

        #region Registration

        static RepositoryItemBrariVanSpinEdit()
        {
            RepositoryItemBrariVanSpinEdit.Register();
        }

        #endregion
        #region Constructor
        public RepositoryItemBrariVanSpinEdit()
        {
            InitializeComponent();
        }

        #endregion

        #region Component Designer

        /// <summary>
        /// BeginInit and EndInit bracket the two settings so they are applied as one batch.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.EditMask = "N0";
            this.IsFloatValue = false;
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion

        #region Basic Methods

        public static void Register()
        {
            EditorRegistrationInfo.Default.Editors.Add(
                new EditorClassInfo(EditorName, typeof(BrariVanSpinEdit), typeof(RepositoryItemBrariVanSpinEdit),
                typeof(BaseSpinEditViewInfo), new ButtonEditPainter(), true));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The base settings are copied between BeginUpdate and EndUpdate, so change notifications
        /// are batched, and EndUpdate still runs if copying throws.
        /// </summary>
        public override void Assign(RepositoryItem item)
        {
            BeginUpdate();
            try
            {
                base.Assign(item);
                RepositoryItemBrariVanSpinEdit source = item as RepositoryItemBrariVanSpinEdit;

            }
            finally
            {
                EndUpdate();
            }
        }

        #endregion

        internal void AddDefaultButton()
        {
            // Removes every existing button, spin buttons included, so afterwards the editor has
            // exactly one combo-style default button.
            Buttons.Clear();
            Buttons.Add(new EditorButton(ButtonPredefines.Combo) { IsDefaultButton = true });
        }

    }
}
