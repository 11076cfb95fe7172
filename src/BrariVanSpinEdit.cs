/*
 * Integer spin editor that registers itself with the DevExpress editor registry under the name
 * held in RepositoryItemBrariVanSpinEdit.EditorName, so its Properties object is a
 * RepositoryItemBrariVanSpinEdit. Its ReadOnly flag is applied by disabling the whole control.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System.ComponentModel;

namespace BrariVan.Application.Framework.WinForms
{
    public class BrariVanSpinEdit : SpinEdit, IReadOnlyCapable
    {
        #region Registration
        /// <summary>
        /// Backs ReadOnly; the setter always updates Enabled to match.
        /// </summary>
        bool _readOnly = false;
        [DefaultValue(true)]
        [Category("Behavior")]
        [Description("If true, when the parent form is a BrariVanForm, the control's ReadOnly property will be set to true when the parent form's ReadOnly property is true.")]
        [Browsable(true)]
        public bool InheritReadOnly
        {
            get { return _inheritReadOnly; }
            set { _inheritReadOnly = value; }
        }

        [Browsable(true)]
        [Category("Behavior")]
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get
            {
                return _readOnly;
            }
            set
            {
                _readOnly = value;
                // Setting ReadOnly to true sets Enabled to false, so a read-only editor is also
                // disabled and cannot take focus; setting it back to false re-enables the control.
                Enabled = !ReadOnly;
            }
        }
        /// <summary>
        /// Runs registration before the first instance is created, so the editor name below can be
        /// resolved to this type.
        /// </summary>
        static BrariVanSpinEdit()
        {
            RepositoryItemBrariVanSpinEdit.Register();
        }
        private bool _inheritReadOnly = true;

        #endregion

        #region Constructor

        public BrariVanSpinEdit()
        {
        } 
        #endregion

        #region Properties

        [Browsable(false)]
        public override string EditorTypeName
        {
            // Links this editor to the registry entry added by
            // RepositoryItemBrariVanSpinEdit.Register.
            get { return RepositoryItemBrariVanSpinEdit.EditorName; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemBrariVanSpinEdit Properties
        {
            // Returns null when the underlying repository item is not a
            // RepositoryItemBrariVanSpinEdit.
            get { return base.Properties as RepositoryItemBrariVanSpinEdit; }
        }
        #endregion

    }
}
