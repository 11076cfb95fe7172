// Stand-in for DevExpress (XtraEditors.Registrator): the table of editor kinds (name -> editor, settings, view info types).
using System;
using System.Collections;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.Registrator
{
    public enum EditImageIndexes { TextEdit, ButtonEdit, CheckEdit, ComboBoxEdit, LookUpEditor, SpinEdit, DateEdit, MemoEdit, HyperLinkEdit, ColorEdit, TimeEdit, ImageComboBoxEdit }

    /// <summary>Marks a repository item class; the name is its static registration method.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class UserRepositoryItemAttribute : Attribute
    {
        public UserRepositoryItemAttribute(string registerMethodName)
        {
            RegisterMethodName = registerMethodName;
        }

        public string RegisterMethodName { get; private set; }
    }

    public class EditorClassInfo
    {
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, BaseEditPainter painter, bool designTimeVisible)
            : this(name, editorType, propertiesType, viewInfoType, painter, designTimeVisible, EditImageIndexes.TextEdit)
        {
        }

        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, BaseEditPainter painter, bool designTimeVisible, EditImageIndexes imageIndex)
        {
            Name = name;
            EditorType = editorType;
            PropertiesType = propertiesType;
            ViewInfoType = viewInfoType;
            Painter = painter;
            DesignTimeVisible = designTimeVisible;
            ImageIndex = imageIndex;
        }

        public string Name { get; private set; }
        public Type EditorType { get; private set; }
        public Type PropertiesType { get; private set; }
        public Type ViewInfoType { get; private set; }
        public BaseEditPainter Painter { get; private set; }
        public bool DesignTimeVisible { get; private set; }
        public EditImageIndexes ImageIndex { get; private set; }

        public RepositoryItem CreateRepositoryItem()
        {
            return (RepositoryItem)Activator.CreateInstance(PropertiesType);
        }
    }

    /// <summary>Editor kinds by name; adding a name again replaces the earlier entry.</summary>
    public class EditorClassInfoCollection : CollectionBase
    {
        public EditorClassInfo this[int index]
        {
            get { return (EditorClassInfo)List[index]; }
        }

        public EditorClassInfo this[string name]
        {
            get
            {
                foreach (EditorClassInfo info in List)
                {
                    if (info.Name == name)
                    {
                        return info;
                    }
                }
                return null;
            }
        }

        public void Add(EditorClassInfo info)
        {
            EditorClassInfo old = this[info.Name];
            if (old != null)
            {
                List.Remove(old);
            }
            List.Add(info);
        }

        public bool Contains(string name)
        {
            return this[name] != null;
        }
    }

    public class EditorRegistrationInfo
    {
        private static readonly EditorRegistrationInfo _default = new EditorRegistrationInfo();
        private readonly EditorClassInfoCollection _editors = new EditorClassInfoCollection();

        /// <summary>
        /// This stub registers only these thirteen kinds, unlike DevExpress, whose default table
        /// also holds many other editors, such as picture, progress bar and track bar editors, so a
        /// lookup by any other name gives null here.
        /// </summary>
        private EditorRegistrationInfo()
        {
            Add("TextEdit", typeof(TextEdit), typeof(RepositoryItemTextEdit), typeof(TextEditViewInfo), EditImageIndexes.TextEdit);
            Add("ButtonEdit", typeof(ButtonEdit), typeof(RepositoryItemButtonEdit), typeof(ButtonEditViewInfo), EditImageIndexes.ButtonEdit);
            Add("MemoEdit", typeof(MemoEdit), typeof(RepositoryItemMemoEdit), typeof(TextEditViewInfo), EditImageIndexes.MemoEdit);
            Add("HyperLinkEdit", typeof(HyperLinkEdit), typeof(RepositoryItemHyperLinkEdit), typeof(TextEditViewInfo), EditImageIndexes.HyperLinkEdit);
            Add("CheckEdit", typeof(CheckEdit), typeof(RepositoryItemCheckEdit), typeof(CheckEditViewInfo), EditImageIndexes.CheckEdit);
            Add("ComboBoxEdit", typeof(ComboBoxEdit), typeof(RepositoryItemComboBox), typeof(ComboBoxViewInfo), EditImageIndexes.ComboBoxEdit);
            Add("ImageComboBoxEdit", typeof(ImageComboBoxEdit), typeof(RepositoryItemImageComboBox), typeof(ComboBoxViewInfo), EditImageIndexes.ImageComboBoxEdit);
            Add("LookUpEdit", typeof(LookUpEdit), typeof(RepositoryItemLookUpEdit), typeof(LookUpEditViewInfo), EditImageIndexes.LookUpEditor);
            Add("GridLookUpEdit", typeof(GridLookUpEdit), typeof(RepositoryItemGridLookUpEdit), typeof(GridLookUpEditBaseViewInfo), EditImageIndexes.LookUpEditor);
            Add("SpinEdit", typeof(SpinEdit), typeof(RepositoryItemSpinEdit), typeof(BaseSpinEditViewInfo), EditImageIndexes.SpinEdit);
            Add("DateEdit", typeof(DateEdit), typeof(RepositoryItemDateEdit), typeof(ButtonEditViewInfo), EditImageIndexes.DateEdit);
            Add("TimeEdit", typeof(TimeEdit), typeof(RepositoryItemTimeEdit), typeof(BaseSpinEditViewInfo), EditImageIndexes.TimeEdit);
            Add("ColorEdit", typeof(ColorEdit), typeof(RepositoryItemColorEdit), typeof(ButtonEditViewInfo), EditImageIndexes.ColorEdit);
        }

        private void Add(string name, Type editor, Type item, Type viewInfo, EditImageIndexes image)
        {
            // Every kind here gets a new ButtonEditPainter and is always visible at design time,
            // unlike DevExpress, which gives each kind a painter that fits it, such as a check box
            // painter for CheckEdit.
            _editors.Add(new EditorClassInfo(name, editor, item, viewInfo, new ButtonEditPainter(), true, image));
        }

        public static EditorRegistrationInfo Default
        {
            get { return _default; }
        }

        public EditorClassInfoCollection Editors
        {
            get { return _editors; }
        }
    }
}
