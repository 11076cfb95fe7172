/*
 * Builds per-column grid editors from a grid manifest and attaches them to columns.
 * ViewRepositoryEditors reads the manifest's grid/columns elements and creates a check box, image
 * combo box or hyperlink editor for each column that names one. It files each editor under the
 * schema joined to the column name. TryConnectColumn later looks up a column by that same key and
 * calls ConnectColumn. ConnectColumn places a copy of the editor in the column's grid control and
 * assigns it to the column.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Xml;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using BrariVan.Application.Framework.WinForms.Properties;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Holds onto a repository item for an edit control and provides a way to hook up a column for an editor.
    /// </summary>
    /// <remarks>
    /// Derived class should only differ by the type of editor they create.
    /// </remarks>
    public abstract class ViewRepositoryEditor
    {
        /// <summary>
        /// The repository item used to edit a column.  The derived class is responsible for making sure that this gets populated
        /// when it is requested.
        /// </summary>
        public abstract RepositoryItem Editor { get; }


        /// <summary>
        /// Hooks up the column to the editor.
        /// </summary>
        /// <param name="column">The column to connect.</param>
        /// <exception cref="InvalidCastException"></exception>
        public void ConnectColumn(BrariVanGridColumn column)
        {

            // If column.ColumnType is bool and the editor is an edit check box, 
            // then the edit check box already has built in value types for boolean, and thus we should 
            // not try to convert them from strings.
            if (((DevExpress.XtraGrid.Columns.GridColumn)column).ColumnType.Equals(typeof(Boolean))
                && Editor.GetType().Equals(typeof(RepositoryItemCheckEdit)))
            {
                // Boolean columns are left alone when the editor is exactly
                // RepositoryItemCheckEdit, since the check box already handles true and false.
                return;
            }


            RepositoryItem cloned = Editor;
            // When the grid control's repository does not hold this exact Editor instance, a clone
            // is added and used. The instance kept here is then not itself attached to that grid.
            if (!((DevExpress.XtraGrid.Views.Base.BaseView)column.View).GridControl.RepositoryItems.Contains(Editor))
            {
                cloned = (RepositoryItem)Editor.Clone();
                ((DevExpress.XtraGrid.Views.Base.BaseView)column.View).GridControl.RepositoryItems.Add(cloned);
            }

            column.ColumnEdit = cloned;
            // The editor's buttons appear only while the cell is being edited.
            column.ShowButtonMode = ShowButtonModeEnum.ShowOnlyInEditor;
        }
    }


    /// <summary>
    /// Holds onto a repository item for a hyperlink edit control and provides a way to hook up a column for an editor.
    /// </summary>
    public class HyperLinkEditRepositoryEditor : ViewRepositoryEditor
    {
        /// <summary>
        /// Constructs this object.
        /// </summary>
        internal HyperLinkEditRepositoryEditor()
        {
            // The link activates on a single click rather than a double click.
            this._editor.SingleClick = true;
        }

        // Keep the repository editor to which this object refers to.
        RepositoryItemHyperLinkEdit _editor = new RepositoryItemHyperLinkEdit();

        /// <summary>
        /// returns the RepositoryItemHyperLinkEdit edit repository item for use.
        /// </summary>
        public override RepositoryItem Editor
        {
            get
            {
                return _editor;
            }

        }
    }

    /// <summary>
    /// Holds onto a repository item for a check edit and provides a way to hook up a column for an editor.
    /// </summary>
    public class CheckEditRepositoryEditor : ViewRepositoryEditor
    {
        RepositoryItemCheckEdit _editor = new RepositoryItemCheckEdit();

        /// <summary>
        /// constructs a CheckEditRepositoryEditor
        /// </summary>
        /// <param name="converter">The object that will convert checked and unchecked values from strings to their appropriate representation.</param>
        /// <param name="checkedValue">String representation of the checked value.</param>
        /// <param name="uncheckedValue">String representation of the unchecked value.</param>
        internal CheckEditRepositoryEditor(TypeConverter converter, string checkedValue, string uncheckedValue)
        {

            // Grayed state is disabled, so the box has only checked and unchecked values.
            _editor.AllowGrayed = false;
            if (converter == null)
            {
                // Without a converter the strings are parsed as integers: "1" and "0" give 1 and
                // 0, and non-numeric text throws FormatException.
                _editor.ValueUnchecked = Convert.ToInt32(uncheckedValue);
                _editor.ValueChecked = Convert.ToInt32(checkedValue);
            }
            else
            {
                // With a converter the values take the converter's type, so they can match a
                // column of that type.
                _editor.ValueUnchecked = converter.ConvertFromString(uncheckedValue);
                _editor.ValueChecked = converter.ConvertFromString(checkedValue);
            }            
        }

        /// <summary>
        /// returns the CheckEdit edit repository item for use.
        /// </summary>
        public override RepositoryItem Editor
        {
            get
            {
                 return _editor;
            }
        }
    }
    /// <summary>
    /// Holds onto a repository item for a BrariVan check edit and provides a way to hook up a column for an editor.
    /// </summary>
    class BrariVanCheckEditRepositoryEditor : ViewRepositoryEditor
    {
        RepositoryItemBrariVanCheckEdit _editor = new RepositoryItemBrariVanCheckEdit();

        /// <summary>
        /// constructs a BrariVanCheckEditRepositoryEditor
        /// </summary>
        internal BrariVanCheckEditRepositoryEditor()
        {
            // Grayed state is disabled, leaving only two states.
            _editor.AllowGrayed = false;
        }

        public override RepositoryItem Editor
        {
            get
            {
                return _editor;
            }
        }
    }
    /// <summary>
    /// Holds onto a repository item for an edit combo box and provides a way to hook up a column for an editor.
    /// Also provides an easy way to load the values and their associated images for the combo box .
    /// </summary>
    public class ImageComboBoxRepositoryEditor : ViewRepositoryEditor
    {
        RepositoryItemImageComboBox _editor = new RepositoryItemImageComboBox();
        /// <summary>
        /// Image list shared with the editor; index 0 is always the broken-image icon added by the
        /// constructor.
        /// </summary>
        ImageCollection _images = new ImageCollection();
        /// <summary>
        /// Records each added value in the order AddItem received it.
        /// </summary>
        System.Collections.ArrayList _values = new System.Collections.ArrayList();

        /// <summary>
        /// constructs an ImageComboBoxRepositoryEditor
        /// </summary>
        internal ImageComboBoxRepositoryEditor()
        {
            _editor.SmallImages = _images;
            _editor.GlyphAlignment = HorzAlignment.Center;
            _images.AddImage(Resources.BrokenImageIcon);
        }

        /// <summary>
        /// Returns the ComboBoxEdit repository item for use.
        /// </summary>
        public override RepositoryItem Editor
        {
            get
            {
                return _editor;
            }
        }

        /// <summary>
        /// Add an item to the combo box, specifying an image to use in association with the item.
        /// </summary>
        /// <param name="description">the description of the item</param>
        /// <param name="value">the value the decription corresponds to</param>
        /// <param name="image">the image to be used next to the description in the combo box</param>
        public void AddItem(string description, object value, Image image)
        {
            // A null image maps to index 0, the broken-image icon. Otherwise the new image's index
            // is the last one: the first real image added lands at index 1.
            int imageIndex = 0;
            if (image != null)
            {
                _images.AddImage(image);
                imageIndex = _images.Images.Count - 1;
            }
            _editor.Items.Add(new ImageComboBoxItem(description, value, imageIndex));
            _values.Add(value);
        }

        /// <summary>
        /// Add an item to the combo box, specifying an image to use in association with the item.
        /// </summary>
        /// <param name="description">the description of the item</param>
        /// <param name="value">the value the decription corresponds to</param>
        /// <param name="assembly">the assembly that stores the image</param>
        /// <param name="resource">the name of the image as it appears in the resources of the assembly</param>
        public void AddItem(string description, object value, string assembly, string resource)
        {
            // A resource that cannot be loaded gives null here, so the item falls back to the
            // broken-image icon.
            Image image = GetImageFromResource(assembly, resource);
            AddItem(description, value, image);
        }


        private Image GetImageFromResource(string assemblyName, string resourceName)
        {
            try
            {
                Image image = null;
                // loaded assemblies ignore the file name and extension.
                Assembly openedAssembly = Assembly.Load(assemblyName);

                // Resources are read from the type "<assemblyName>.Properties.Resources"; for
                // assembly "X" that is "X.Properties.Resources". The named static property may be
                // public or non-public.
                string qualifiedResourceLocation = $"{assemblyName}.Properties.Resources";
                Type t = openedAssembly.GetType(qualifiedResourceLocation);
                PropertyInfo errorImageProperty = t.GetProperty(resourceName, BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Public);
                object obj = errorImageProperty.GetValue(null, null);

                // Icons are saved to a stream and read back as an Image. Any value that is neither
                // Icon nor Image yields null.
                if (obj is Icon)
                {
                    using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream())
                    {
                        ((Icon)obj).Save(memoryStream);
                        memoryStream.Position = 0;
                        using (Image streamImage = Image.FromStream(memoryStream))
                        {
                            image = new Bitmap(streamImage);
                        }
                    }
                }
                else if (obj is Image)
                {
                    image = (Image)obj;
                }

                return image;
            }
            catch
            {
                // Any failure, such as an unknown assembly, a missing type or a missing property,
                // yields null instead of an exception.
                return null;
            }

        }
    }
    /// <summary>
    /// Stores editors to associate to columns for BrarivanGrids.
    /// </summary>
    /// <remarks>
    /// This object is a dictionary keyed on the schema and the column name concatenated together so that editors are not 
    /// unnecissarily shared across multiple databases.
    /// </remarks>
    public class ViewRepositoryEditors : Dictionary<string, ViewRepositoryEditor>
    {
        /// <summary>
        /// Name of the column attribute that selects the editor kind.
        /// </summary>
        private const string repositoryAttribute = "repositoryeditor";
        private const string imageElement = "imageitem";
        private const string imageValueAttribute = "value";
        private const string imageValueTypeAttribute = "type";
        private const string imageAssemblyAttribute = "assembly";
        private const string imageResourceAttribute = "resource";
        /// <summary>
        /// Column-group attribute giving the schema when no view definition is supplied.
        /// </summary>
        private const string colSchema = "schema";
        /// <summary>
        /// Child element names read for a CheckEdit column's checked and unchecked values.
        /// </summary>
        private const string valueChecked = "valuechecked";
        private const string valueUnchecked = "valueunchecked";

        /// <summary>
        /// constructs the object.
        /// </summary>
        public ViewRepositoryEditors() : base(StringComparer.CurrentCultureIgnoreCase) { }

        /// <summary>
        /// Loads the available repository editors from the manifest.
        /// </summary>
        /// <param name="manifest">the manifest document storing the editors</param>
        /// <param name="viewDefinition">the view definition from which the schema is derived (if applicable)</param>
        public void LoadFromManifest(XmlDocument manifest, ViewDefinition viewDefinition)
        {
            if (manifest != null)
            {
                // The path is relative to the document, so the root element must be grid; each
                // columns element below it is processed.
                string xpath = "grid/columns";
                XmlNodeList colNodes = manifest.SelectNodes(xpath);
                foreach (XmlNode colNode in colNodes)
                {

                    if (colNode.ChildNodes.Count > 0)
                    {
                        string schema = "";
                        // A view definition's table name, lower-cased, overrides the schema
                        // attribute. The attribute value is used as written, or an empty string if
                        // absent.
                        if (viewDefinition == null)
                        {
                            XmlAttribute schemaAttribute = colNode.Attributes[colSchema];
                            if (schemaAttribute != null) schema = schemaAttribute.Value;
                        }
                        else
                        {
                            schema = viewDefinition.TableName.ToLower();
                        }
                        foreach (XmlNode node in colNode.ChildNodes)
                        {
                            // Each child element's name is the column name. Children without a
                            // repositoryeditor attribute are skipped, and the first definition of
                            // a key wins over later ones.
                            if (node.Attributes[repositoryAttribute] != null
                                && !ContainsKey(GetEditorKey(schema, node)))
                            {

                                TypeConverter converter = null;
                                XmlAttribute imageValueTypeAttribute = node.Attributes[ViewRepositoryEditors.imageValueTypeAttribute];
                                // The type attribute is resolved without throwing. An unknown type
                                // name leaves the converter null, and values then stay strings or
                                // integers.
                                if (imageValueTypeAttribute != null && !string.IsNullOrEmpty(imageValueTypeAttribute.Value))
                                {
                                    string typeString = imageValueTypeAttribute.Value;
                                    Type t = Type.GetType(typeString, false, false);
                                    if (t != null)
                                    {
                                        converter = TypeDescriptor.GetConverter(t);
                                    }
                                }
                                AddEditorForColumnNode(node, schema, converter);
                            }
                        }
                    }

                }
            }
        }

        private string GetEditorKey(string schema, XmlNode colNode)
        {
            return GetEditorKey(schema, colNode.Name);
        }

        private string GetEditorKey(string schema, string columnName)
        {
            // The key is plain concatenation: schema "abc" with column "status" gives "abcstatus",
            // and lookups ignore case.
            return schema + columnName;
        }

        private void AddEditorForColumnNode(XmlNode colNode, string schema, TypeConverter converter)
        {
            XmlAttribute editAttribute = colNode.Attributes["repositoryeditor"];
            if (editAttribute != null && !string.IsNullOrEmpty(editAttribute.Value))
            {
                // Editor kinds are matched ignoring case; an unrecognized kind registers nothing.
                if (editAttribute.Value.Equals("ImageComboBoxEdit", StringComparison.CurrentCultureIgnoreCase))
                {
                    XmlNodeList images = colNode.SelectNodes(imageElement);
                    // An image combo box is registered only when at least one imageitem child
                    // exists.
                    if (images.Count > 0)
                    {
                        ImageComboBoxRepositoryEditor editor = AddImageEditor(schema, colNode.Name);
                        foreach (XmlNode imageNode in images)
                        {
                            XmlAttribute valueAttribute = imageNode.Attributes[imageValueAttribute];
                            if (valueAttribute != null)
                            {
                                // The value is converted when a converter exists, falling back to
                                // the raw text if conversion throws. The description shown is
                                // always the raw text.
                                object value = valueAttribute.Value;
                                string descriptionValue = valueAttribute.Value;
                                if (converter != null)
                                {
                                    try
                                    {
                                        value = converter.ConvertFromString(valueAttribute.Value);
                                    }
                                    catch
                                    {
                                        value = valueAttribute.Value;
                                    }
                                }
                                XmlAttribute assemblyAttribute = imageNode.Attributes[imageAssemblyAttribute];
                                // A missing assembly or resource attribute becomes an empty
                                // string. The image load then fails inside GetImageFromResource
                                // and the broken-image icon is used.
                                string assemblyLocation = assemblyAttribute != null ? assemblyAttribute.Value : "";
                                XmlAttribute resourceAttribute = imageNode.Attributes[imageResourceAttribute];
                                string resourceName = resourceAttribute != null ? resourceAttribute.Value : "";
                                editor.AddItem(descriptionValue, value, assemblyLocation, resourceName);
                            }
                        }
                    }
                }
                else if (editAttribute.Value.Equals("CheckEdit", StringComparison.CurrentCultureIgnoreCase))
                {
                    XmlNode valueCheckedNode = colNode.SelectSingleNode(valueChecked);
                    XmlNode valueUncheckedNode = colNode.SelectSingleNode(valueUnchecked);
                    // Defaults of "1" and "0" apply when the child element is absent.
                    string checkedValue = valueCheckedNode != null ? valueCheckedNode.InnerText : "1";
                    string uncheckedValue = valueUncheckedNode != null ? valueUncheckedNode.InnerText : "0";

                    AddCheckEditor(schema, colNode.Name, converter, checkedValue, uncheckedValue);
                }
                else if (editAttribute.Value.Equals("BrariVanCheckEdit", StringComparison.CurrentCultureIgnoreCase))
                {
                    AddBrariVanCheckEditor(schema, colNode.Name);
                }
                else if (editAttribute.Value.Equals("HyperLinkEdit", StringComparison.CurrentCultureIgnoreCase))
                {
                    AddHyperLinkEditor(schema, colNode.Name);
                }
            }
        }

        private void AddHyperLinkEditor(string schema, string columnName)
        {
            HyperLinkEditRepositoryEditor editor = new HyperLinkEditRepositoryEditor();
            this.Add(GetEditorKey(schema, columnName), editor);
        }

        private void AddCheckEditor(string schema, string columnName, TypeConverter converter, string checkedValue, string uncheckedValue)
        {
            CheckEditRepositoryEditor editor = new CheckEditRepositoryEditor(converter, checkedValue, uncheckedValue);
            this.Add(GetEditorKey(schema, columnName), editor);
        }

        private void AddBrariVanCheckEditor(string schema, string columnName)
        {
            BrariVanCheckEditRepositoryEditor editor = new BrariVanCheckEditRepositoryEditor();
            this.Add(GetEditorKey(schema, columnName), editor);
        }

        /// <summary>
        /// Adds an image editor to be used that is referenced by a schema name and column name. 
        /// </summary>
        /// <param name="schema">the schema that the editor will be used with</param>
        /// <param name="columnName">the columnName that the editor will be used with</param>
        /// <returns>the image editor that was added for the schema and column name</returns>
        public ImageComboBoxRepositoryEditor AddImageEditor(string schema, string columnName)
        {
            ImageComboBoxRepositoryEditor editor = new ImageComboBoxRepositoryEditor();
            // A key already present throws ArgumentException; LoadFromManifest checks ContainsKey
            // before adding, but direct callers must do so themselves.
            this.Add(GetEditorKey(schema, columnName), editor);
            return editor;
        }

        /// <summary>
        /// Attempts to connect a column to an editor based on a schema and column name.  
        /// If the editor is not available, the column will not be connected.
        /// </summary>
        /// <param name="schema">the schema that the editor will be used with</param>
        /// <param name="column">The brarivan grid column to test and connect an editor to.</param>
        public void TryConnectColumn(string schema, BrariVanGridColumn column)
        {
            // The key is the schema plus the lower-cased field name. A column with no matching
            // editor is left unchanged.
            string key = GetEditorKey(schema, column.FieldName.ToLower());
            if (ContainsKey(key))
            {
                this[key].ConnectColumn(column);
            }
        }
    }
}
