using System;
using System.ComponentModel;

using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;

using BrariVan.Utility.Common;
using System.Xml;
using BrariVan.Core.DataAccess;

namespace BrariVan.Application.Framework.WinForms
{
	/// <summary>
	/// This class defines a table or view to return and format. It is
	/// used as the default view definition and also by components like
	/// the DataManager to define the data to return.
	/// </summary>
	public class ViewDefinition
	{
		static ViewRepositoryEditors _viewRepositoryEditors = new ViewRepositoryEditors();
		public static ViewRepositoryEditors RepositoryEditors
		{
			get { return _viewRepositoryEditors; }
		}

		FieldCollection _hiddenFields = new FieldCollection();
		FieldCollection _keyFields = new FieldCollection();
		FieldCollection _defaultFields = new FieldCollection();
		UnboundFieldCollection _unboundFields = new UnboundFieldCollection();

		bool _hideKeyFields = true;

		string _filter = "";
		int _maxRows = -1;
		int _maxFilterValues = -1;

		string _tableName = "";
		string _metaDataKey = "";

		/// <summary>
		/// Gets or Sets the table/view to get data from for the grid.
		/// </summary>
		[Category("Data")]
		[Description("Get or Sets the table/view to get data from for the grid.")]
		[DefaultValue("")]
		public string TableName
		{
			get { return _tableName; }
			set
			{
				_tableName = value;
			}
		}

		/// <summary>
		/// Gets or Sets the table/view name to use to get MetaData. If blank, the TableName property is used as the key.
		/// </summary>
		[Category("Data")]
		[Description("Gets or Sets the table/view name to use to get MetaData. If blank, the TableName property is used as the key.")]
		[DefaultValue("")]
		public string MetaDataKey
		{
			get { return _metaDataKey; }
			set
			{
				_metaDataKey = value;
			}
		}

		/// <summary>
		/// Get or Sets the filter condition of the query without the WHERE keyword
		/// </summary>
		[Category("Data")]
		[Description("Get or Sets the filter condition of the query without the WHERE keyword")]
		[DefaultValue("")]
		public string Filter
		{
			get { return _filter; }
			set
			{
				_filter = value;
			}
		}

		/// <summary>
		/// Get or Sets the maximum number of rows to return from the database.
		/// </summary>
		[Category("Data")]
		[Description("Get or Sets the maximum number of rows to return from the database.")]
		[DefaultValue(-1)]
		public int MaxRows
		{
			get { return _maxRows; }
			set
			{
				_maxRows = value;
			}
		}

		/// <summary>
		/// Get or Sets the maximum number of filter values to return from the database.
		/// </summary>
		[Category("Data")]
		[Description("Get or Sets the maximum number of filter values to return from the database.")]
		[DefaultValue(-1)]
		public int MaxFilterValues
		{
			get { return _maxFilterValues; }
			set
			{
				_maxFilterValues = value;
			}
		}

		/// <summary>
		/// Get or Sets the fields that should be visible in the generated default view used when no view exits
		/// </summary>
		[Category("Data")]
		[Description("Get or Sets the fields that should be visible in the generated default view used when no view exits")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BrariVan.Application.Framework.WinForms.FieldCollection DefaultFields
		{
			get { return _defaultFields; }
			set
			{
				_defaultFields = value;
			}
		}

		/// <summary>
		/// Get or Sets the fields that should never be visbible to the user
		/// </summary>
		[Category("Data")]
		[Description("Get or Sets the fields that should never be visbible to the user")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BrariVan.Application.Framework.WinForms.FieldCollection HiddenFields
		{
			get { return _hiddenFields; }
			set
			{
				_hiddenFields = value;
			}
		}

		/// <summary>
		/// Get or Sets the fields that should always be included in the query whether or not they are visible
		/// </summary>
		[Category("Data")]
		[Description("Get or Sets the fields that should always be included in the query whether or not they are visible")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BrariVan.Application.Framework.WinForms.FieldCollection KeyFields
		{
			get { return _keyFields; }
			set
			{
				_keyFields = value;
			}
		}

		/// <summary>
		/// Get or Sets the unbound columns to add to any grid view based on this view definition
		/// </summary>
		[Category("Data")]
		[Description("Get or Sets the unbound columns to add to any grid view based on this view definition")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UnboundFieldCollection UnboundFields
		{
			get { return _unboundFields; }
			set { _unboundFields = value; }
		}

		/// <summary>
		/// Gets or Sets whether the key fields are hidden
		/// </summary>
		[DefaultValue(true)]
		[Description("Gets or Sets whether the KeyFields are excluded in addition to the fields in the ExcludedFields property")]
		[Category("Data")]
		public bool HideKeyFields
		{
			get { return _hideKeyFields; }
			set { _hideKeyFields = value; }
		}

		internal XmlDocument Manifest
		{
			get { return _manifest; }
			set 
			{ 
				_manifest = value;
				RepositoryEditors.LoadFromManifest(value, this);
			}
		}

		public void TryConnectColumnToEditor(BrariVanGridColumn column)
		{
			RepositoryEditors.TryConnectColumn(this.TableName.ToLower(), column);
		}

		private void DoInitializeColumnFromManifest(BrariVanGridColumn column, string nodeXPath, XmlDocument manifest)
		{			
			if (manifest == null) return;
			
			XmlNode xmlNode = manifest.SelectSingleNode(nodeXPath);
			if (xmlNode != null)
			{							
				// Check for hidden				
				CheckHidden(column, xmlNode);
				
				// Check for Formatter
				CheckFormatter(column, xmlNode);
					
				// Check for FilterValueMode					
				CheckFilterValueMode(column, xmlNode);
					
				// Check for FilterValueCached	
				CheckFilterValueCached(column, xmlNode);
					
				// Check for Utc	
				CheckUtc(column, xmlNode);
					
				// Check for RoundDateTime
				CheckRoundDateTime(column, xmlNode);

				// Check for CurrentUserFilter
				CheckUserFilterAlias(column, xmlNode);

				// Check for Editable
				CheckEditable(column, xmlNode);
			}		
		}
		
		private void CheckEditable(BrariVanGridColumn column, XmlNode xmlNode)
		{
			XmlAttribute xmlAttribute = xmlNode.Attributes[editableAttribute];
			if (xmlAttribute != null)
			{
				int val = Convert.ToInt16(xmlAttribute.Value);
				column.OptionsColumn.AllowEdit = (val == 1);
			}
	
		}
		
		private void CheckHidden(BrariVanGridColumn column, XmlNode xmlNode)
		{
			//check hidden property
			XmlAttribute xmlAttribute = xmlNode.Attributes[hiddenAttribute];
			if (xmlAttribute != null)
			{
				int val = Convert.ToInt16(xmlAttribute.Value);

				//Add to HiddenFields if 1
				if (val == 1)
				{
					if (!HiddenFields.Contains(column.FieldName))
					{
						HiddenFields.Add(new FieldObject(column.FieldName));
					}
				}
				else
				{
					//Remove from Hidden Fields if 0
					if (HiddenFields.Contains(column.FieldName))
					{
						HiddenFields.Remove(column.FieldName);
					}
				}
			}	
		}
		
		private void CheckFormatter(BrariVanGridColumn column, XmlNode xmlNode)
		{	
			//Set FormatType
			XmlAttribute xmlAttribute = xmlNode.Attributes[formatterAttribute];
			if (xmlAttribute != null)
			{
				if (xmlAttribute.Value.Equals(numericFormatter))
				{					
					column.DisplayFormat.FormatType = FormatType.Custom;
					column.DisplayFormat.Format = new NumericValueFormatter();
					column.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom; 
				}
				if (xmlAttribute.Value.Equals(localizedFormatter))
				{
					column.DisplayFormat.FormatType = FormatType.Custom;
					column.DisplayFormat.Format = new LocalizedFormatter();
				}
				if (xmlAttribute.Value.Equals(boolFormatter))
				{
					column.DisplayFormat.FormatType = FormatType.Custom;
					column.DisplayFormat.Format = new BooleanFormatter();
				}				
				if (xmlAttribute.Value.Equals(devExpressNumeric))
				{
					column.DisplayFormat.FormatType = FormatType.Numeric;
				}
				if (xmlAttribute.Value.Equals(devExpressDateTime))
				{
					column.DisplayFormat.FormatType = FormatType.DateTime;
				}
			}	

			//Set FormatString
			xmlAttribute = xmlNode.Attributes[formatAttribute];
			if (xmlAttribute != null)
			{
				column.DisplayFormat.FormatString = xmlAttribute.Value;
			}
		}
			
		private void CheckFilterValueMode(BrariVanGridColumn column, XmlNode xmlNode)
		{
			XmlAttribute xmlAttribute = xmlNode.Attributes[filterValueModeAttribute];
			if (xmlAttribute != null)
			{
				int val = Convert.ToInt16(xmlAttribute.Value);
				column.FilterValueMode = (BrariVan.Application.Framework.WinForms.FilterValueMode)val;
			}			
		}
		
		private void CheckFilterValueCached(BrariVanGridColumn column, XmlNode xmlNode)
		{
			XmlAttribute xmlAttribute = xmlNode.Attributes[filterValuesCachedAttribute];
			if (xmlAttribute != null)
			{
				int val = Convert.ToInt16(xmlAttribute.Value);
				column.AllowFilterValueCaching = (val == 1);
			}			
		}
		
		private void CheckUtc(BrariVanGridColumn column, XmlNode xmlNode)
		{
			XmlAttribute xmlAttribute = xmlNode.Attributes[uctAttribute];
			if (xmlAttribute != null)
			{
				int val = Convert.ToInt16(xmlAttribute.Value);
				column.UtcEnabled = (val == 1);
			}			
		}
		
		private void CheckRoundDateTime(BrariVanGridColumn column, XmlNode xmlNode)
		{
			XmlAttribute xmlAttribute = xmlNode.Attributes[roundDateTimeAttribute];
			if (xmlAttribute != null)
			{
				int val = Convert.ToInt16(xmlAttribute.Value);
				column.IsRoundDateTime = (val == 1);
			}			
		}

		private void CheckUserFilterAlias(BrariVanGridColumn column, XmlNode xmlNode)
		{
			XmlAttribute xmlAttribute = xmlNode.Attributes[currentUserFilterAttribute];
			if (xmlAttribute != null)
			{
				int val = Convert.ToInt16(xmlAttribute.Value);
				column.AllowCurrentUserFilter = (val == 1);
			}
		}

		static XmlDocument _systemManifest;		
		
		#region constants

		const string devExpressNumeric = "devexpressnumeric";
		const string devExpressDateTime = "devexpressdatetime";
		const string formatterAttribute = "formatter";
		const string numericFormatter = "numeric";
		const string localizedFormatter = "localized";
		const string boolFormatter = "bool";
		const string formatAttribute = "format";
		const string filterValueModeAttribute = "filtervaluemode";
		const string filterValuesCachedAttribute = "filtervaluescached";
		const string uctAttribute = "utc";
		const string roundDateTimeAttribute = "rounddatetime";
		const string currentUserFilterAttribute = "currentuserfilter";
		const string hiddenAttribute = "hidden";
		const string editableAttribute = "editable";

		const string systemXPath = "grid/columns[@schema='{0}']/{1}";
		const string baseXPath = "grid/columns/{0}";
		#endregion

		XmlDocument _manifest;

		internal void InitializeColumnFromManifest(BrariVanGridColumn column)
		{ 
			string fieldname = column.FieldName.ToLower();
			
			string systemXPath = string.Format(ViewDefinition.systemXPath, this.TableName.ToLower(), fieldname);
			DoInitializeColumnFromManifest(column, systemXPath, ViewDefinition.SystemManifest);
			
			string baseXPath = string.Format(ViewDefinition.baseXPath, fieldname);
			DoInitializeColumnFromManifest(column, baseXPath, this.Manifest);

			TryConnectColumnToEditor(column);
		}
			
		public static XmlDocument SystemManifest
		{
			get { return _systemManifest; }
		}

		internal static void SetSystemManifest(string xml)
		{
			_systemManifest = new XmlDocument();
			_systemManifest.XmlResolver = null;
			_systemManifest.LoadXml(xml);
			RepositoryEditors.LoadFromManifest(_systemManifest, null);
		}

		public override string ToString()
		{
			if (!string.IsNullOrEmpty(this.TableName))
			{
				return this.TableName;
			}

			return base.ToString();
		}

	}
}
