/*
 * Builds HTML previews of grid records from a template and a query. Configuration supplies one SQL
 * statement per table and a list of label keys. The statements run into one DataSet, and a stored
 * XSL template has those labels replaced with localized text. The compiled transform then turns
 * the DataSet's XML into HTML for the grid's HTML renderer. The steps chain through their results
 * in this order: GetConfigurationData, GetDatasetForPreview, GetXSLTemplate, TranslateXSLTemplate,
 * TransformDataSet, then RenderPreview. The only state kept between calls is the compiled
 * transform and the template text it was built from, so repeated previews with the same template
 * skip recompilation.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Xsl;
using DevExpress.XtraGrid;
using BrariVan.Core.Configuration;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Licensing;
using BrariVan.Core.Localization;
using BrariVan.Utility.Common;
using BrariVan.Utility.Common.Logging;
using BrariVan.Utility.Common.Xml;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Helper class used to support the preview pane.
    /// </summary>
    public class PreviewHelper
    {
        /// <summary>
        /// Compiled transform reused across TransformDataSet calls; it always matches the text held
        /// in cachedXSLString.
        /// </summary>
        private XslCompiledTransform _xslTran;
        /// <summary>
        /// Enables the XSLT document() function and embedded script blocks when a template is
        /// compiled.
        /// </summary>
        private XsltSettings _settings;
        /// <summary>
        /// UTF-16 encoding used both to write the transform output and to read it back, so the two
        /// sides always agree.
        /// </summary>
        private UnicodeEncoding _uniEncoding;
        private DataAccess _dataAccess;
        private const string PreviewPaneConfigName = "PreviewPaneConfig";
        private const string PreviewDataSectionName = "previewData";
        private const string PreviewLocalizationSectionName = "previewLocalization";
        private const string TableNameAttributeName = "tableName";
        private const string SQLAttributeName = "sql";
        private const string IndexAttributeName = "index";
        /// <summary>
        /// Each SQL statement is appended followed by a semicolon, which GetDatasetForPreview later
        /// splits on to recover the statements.
        /// </summary>
        private const string StringBuilderFormatString = "{0};";
        private const string FieldsParameterName = "fields";
        private const string UndefinedMetadataText = "Undefined";
        private const char SemicolonSeparator = ';';
        /// <summary>
        /// Raw bytes of the last template read by GetXSLTemplate; this class only ever writes it.
        /// </summary>
        private byte[] _xslBytes;
        private ASCIIEncoding _asciiEncoding;

        /// <summary>
        /// Template text currently compiled into _xslTran; TransformDataSet compares against it to
        /// decide whether to recompile.
        /// </summary>
        private string cachedXSLString = string.Empty;
        /// <summary>
        /// Constructor that sets up encoding and initializes the lower level XSL compiler.
        /// </summary>
        public PreviewHelper()
        {
            _xslTran = new XslCompiledTransform();
            _settings = new XsltSettings(true, true);
            _asciiEncoding = new ASCIIEncoding();
            _uniEncoding = new UnicodeEncoding();
            _dataAccess = DataAccessFactory.GetInstance();
        }

        /// <summary>
        /// Process the SQL statements and query data returning it back as a DataSet.
        /// NOTE: This dataset will only contain TableAdapters and Data.  NO Schema.
        /// </summary>
        /// <param name="session">A database session object.</param>
        /// <param name="sql">Sql statements to be parsed.</param>
        /// <param name="tables">The table names that the SQL returns.</param>
        /// <returns></returns>
        public DataSet GetDatasetForPreview(DBSession session, string sql, string[] tables)
        {
            DataSet newDataSet = new DataSet();

            // Statements are paired with tables by position: block i feeds table i. For two tables
            // and "SELECT a;SELECT b;" the split gives three blocks, and the trailing empty one is
            // never used. A statement containing its own semicolon shifts every later pairing.
            // Fewer blocks than tables throws IndexOutOfRangeException.
            string[] sqlBlocks = sql.Split(SemicolonSeparator);
            for (int currentTable = 0; currentTable < tables.Length; currentTable++)
            {
                string[] tableNames = { tables[currentTable] };
                // Each statement runs on its own, and its single result table is named after the
                // matching entry in tables.
                DataSet queryResults = _dataAccess.ExecuteSQLQueryAsDataSet(session, sqlBlocks[currentTable], tableNames, false);

                foreach (DataColumn column in queryResults.Tables[0].Columns)
                {
                    // Column names are forced to upper case, so the XML later produced by GetXml
                    // always uses upper-case element names, whatever case the database returns.
                    column.ColumnName = column.ColumnName.ToUpper();
                }

                // Loading with a one-element table name array copies the reader's rows into the
                // table of that name in the combined DataSet, creating it when absent.
                newDataSet.Load(queryResults.CreateDataReader(), LoadOption.OverwriteChanges, tableNames);
            }
            return newDataSet;
        }

        /// <summary>
        /// Reads the configuration entries so that we can create a structured SQL Query.
        /// </summary>
        /// <param name="fileName">configuration file name.</param>
        /// <param name="moduleSectionName">Name of the module section.</param>
        /// <param name="templateSectionName">Name of the template section.</param>
        /// <param name="tables">All the tables to query.</param>
        /// <param name="unformattedQueryStrings">The unformatted query strings.</param>
        /// <param name="localizationStrings">The localization strings.</param>
        /// <returns>True/False if successful</returns>
        public bool GetConfigurationData(string fileName, string moduleSectionName, string templateSectionName,
                                         out string[] tables, out StringBuilder unformattedQueryStrings, out string localizationStrings)
        {
            // When the previewData section has no parameters, the method returns false and leaves
            // tables and unformattedQueryStrings null; localizationStrings is read either way.
            var query = false;
            tables = null;
            unformattedQueryStrings = null;
            // The lookup walks from the component file to the module, then the template, then the
            // previewData and previewLocalization subsections beneath that template.
            ConfigurationSection componentConfiguration = RampComponentConfiguration.GetComponentConfiguration(fileName);
            ConfigurationSection modulesConfigurationSection = componentConfiguration.GetSubsection(moduleSectionName, true);
            ConfigurationSection templateConfigurationSection = modulesConfigurationSection.GetSubsection(templateSectionName, true);
            ConfigurationSection previewDataConfigurationSection = templateConfigurationSection.GetSubsection(PreviewDataSectionName, true);
            ConfigurationSection previewLocalizationConfigurationSection = templateConfigurationSection.GetSubsection(PreviewLocalizationSectionName, true);
            ConfigurationParametersDictionary parameters = previewDataConfigurationSection.GetParameters();

            // Read all of the language localisation field names.
            localizationStrings = previewLocalizationConfigurationSection.GetStringParameterValue(FieldsParameterName, true);

            // A single parameter is used for all of the tables...hence the separation of SQL statements.
            int queryCount = parameters.Count;
            if (queryCount > 0)
            {
                tables = new string[queryCount];
                unformattedQueryStrings = new StringBuilder();
                int index = 0;
                foreach (ConfigurationParameter parameter in parameters.Values)
                {
                    // Each parameter's index attribute picks its slot in tables, while its SQL is
                    // appended in enumeration order. Indexes must run from 0 to count-1 and follow
                    // that same order, or the SQL blocks stop lining up with the table names. An
                    // index outside that range throws IndexOutOfRangeException.
                    index = Convert.ToInt32(parameter.GetAttribute(IndexAttributeName).Value);
                    tables[index] = parameter.GetAttribute(TableNameAttributeName).Value;
                    unformattedQueryStrings.AppendFormat(StringBuilderFormatString, parameter.GetAttribute(SQLAttributeName).Value);
                }

                query = true;
            }
            return query;
        }

        /// <summary>
        /// Reads the XSL file and returns it to the caller as a string.
        /// </summary>
        /// <param name="templateName">Name of the template.</param>
        /// <returns>XSL String</returns>
        public string GetXSLTemplate(string templateName)
        {
            string xslString = null;
            // The template is located by the preview pane configuration name plus the template
            // name; if no section is found, the result stays null.
            ConfigurationLocator locator = ConfigurationLocatorFactory.GetPreviewPaneConfigurationLocator(PreviewPaneConfigName, templateName);
            using (Configuration config = ConfigurationFactory.GetInstance())
            {
                ConfigurationSection contentSection = config.GetRootSection(locator, ConfigurationContentType.Selected);

                if (contentSection != null)
                {
                    _xslBytes = contentSection.ConfigurationData.Content;
                    // Content is decoded as ASCII, so any byte above 127 becomes '?' in the
                    // returned text.
                    xslString = _asciiEncoding.GetString(_xslBytes);
                }
            }

            return xslString;
        }

        /// <summary>
        /// Provides the ability to set the visible BrariVanGrid to HTML rendering.
        /// </summary>
        /// <param name="grid">The visible brarivan grid.</param>
        /// <param name="renderType">The new render type.</param>
        public void SetActiveRenderer(BrariVanGrid grid, RenderType renderType)
        {
            // A null grid is ignored, and the property is assigned only when the render type
            // actually changes.
            if (grid != null && grid.ActiveRenderType != renderType)
            {
                grid.ActiveRenderType = renderType;
            }
        }

        /// <summary>
        /// Provides the ability to change the ID that the string representation references.
        /// </summary>
        /// <param name="stringKey">The string key that needs to be translated.</param>
        /// <returns>The ID for the string provided.</returns>
        public int GenerateIdForString(string stringKey)
        {
            // Ids come from the hash of the trimmed, upper-cased key, so " status " and "STATUS"
            // give the same id. Positive hashes are negated, which makes every id zero or
            // negative.
            int id = stringKey.Trim().ToUpper().GetHashCode();
            if (id > 0)
                id = -id;
            return id;
        }

        /// <summary>
        /// Get the localized value based on the resource key.
        /// </summary>
        /// <param name="localizer">Localizer used for translation.</param>
        /// <param name="resourceKey">Local string identifier.</param>
        /// <returns>Localized text as string</returns>
        public string LocalizePreviewResource(ILocalizer localizer, string resourceKey)
        {
            string localizedResource = null;
            int id = GenerateIdForString(resourceKey);
            localizedResource = localizer.GetLabelLocalized(id);

            // Both conditions are evaluated. When the lookup gives null, empty or "Undefined", the
            // result becomes that text followed by the key and its id, for example "Undefined
            // Status -12345", so an untranslated label still shows in the preview.
            if (ValueUtility.IsEmptyOrNullString(localizedResource) | localizedResource == UndefinedMetadataText)
            {
                localizedResource = localizedResource + " " + resourceKey + " " + id;
            }

            return localizedResource;
        }

        /// <summary>
        /// Runs the XSL Template through and makes sure we have the correct localised data to place in the UI.
        /// </summary>
        /// <param name="localizer">Localizer used for translation.</param>
        /// <param name="xslString">template to be processed.</param>
        /// <param name="nativeFieldNames">fields to be translated.</param>
        /// <returns>Translated XSL ready to be processed.</returns>
        public string TranslateXSLTemplate(ILocalizer localizer, string xslString, string nativeFieldNames)
        {
            string translatedXSLString = xslString;
            string[] fields = nativeFieldNames.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            if (fields.Length > 0)
            {
                // Fields are replaced one after another on the accumulated result. Every
                // occurrence of a name anywhere in the template text is affected, including
                // markup. A name that is part of a later field, or that appears inside an earlier
                // translation, is replaced there too, so the order of the list matters.
                for (int field = 0; field < fields.Length; field++)
                {
                    translatedXSLString = TranslateXSLLabel(localizer, translatedXSLString, fields[field]);
                }
            }
            return translatedXSLString;
        }

        /// <summary>
        /// Transform the Grid into HTML with the specified XSL.
        /// </summary>
        /// <param name="dataSet">The query that was ran against the database.</param>
        /// <param name="xslString">The XSL transformation.</param>
        /// <returns>Html text</returns>
        public string TransformDataSet(DataSet dataSet, string xslString)
        {
            XmlDocument xmlDocument = new XmlDocument();

            // The DataSet is serialized to XML text and reparsed, so the transform runs over a
            // navigator of the whole document.
            xmlDocument.LoadXml(dataSet.GetXml());

            // The template is recompiled only when its text differs from the last one compiled;
            // alternating between two templates recompiles on every switch.
            if (xslString != cachedXSLString)
            {
                XmlReader xslNode = XmlReader.Create(new StringReader(xslString));
                _xslTran.Load(xslNode, _settings, null);
                cachedXSLString = xslString;
            }

            using (MemoryStream memoryStream = new MemoryStream())
            {
                // Output is written as UTF-16 into memory and decoded with the same encoding to
                // form the returned HTML string.
                XmlTextWriter writer = new XmlTextWriter(memoryStream, _uniEncoding);
                _xslTran.Transform(xmlDocument.CreateNavigator(), writer);
                return _uniEncoding.GetString(memoryStream.ToArray());
            }
        }

        /// <summary>
        /// Responsible for rendering the grid into HTML on the screen.
        /// </summary>
        /// <param name="grid">The grid.</param>
        /// <param name="rawHTML">The raw HTML.</param>
        public void RenderPreview(BrariVanGrid grid, string rawHTML)
        {
            // The HTML is assigned first, and only then is Render called to draw it.
            grid.HtmlRenderer.RawHtml = rawHTML;
            grid.HtmlRenderer.Render();
        }

        /// <summary>
        /// Adds the render timings to HTML.
        /// NOTE: The timings are only added if timing logging is enabled.
        /// </summary>
        /// <param name="fetchStopwatch">The fetch stopwatch.</param>
        /// <param name="transformStopwatch">The transform stopwatch.</param>
        /// <param name="overallStopwatch">The overall stopwatch.</param>
        /// <param name="htmlString">String containing the HTML preview</param>
        public void AddRenderTimingsToHTML(Stopwatch fetchStopwatch, Stopwatch transformStopwatch, Stopwatch overallStopwatch, ref string htmlString)
        {
            StringBuilder appendString = new StringBuilder(htmlString);
            // With timing logging off, the stopwatches are not stopped and the HTML comes back
            // unchanged. Otherwise three lines giving the fetch, transform and overall seconds are
            // appended after the existing HTML, each ending in <br>.
            if (Log.IsTimingLoggingEnabled)
            {
                // Fetch timing
                appendString.Append(string.Format(" Fetch Timing: {0} seconds <br>", fetchStopwatch.Stop().ElapsedSeconds().ToString()));

                // Transform timing.
                appendString.Append(string.Format(" Transform : {0} seconds <br>", transformStopwatch.Stop().ElapsedSeconds().ToString()));

                // Preview Timing.
                appendString.Append(string.Format(" Overall : {0} seconds <br>", overallStopwatch.Stop().ElapsedSeconds().ToString()));
            }
            htmlString = appendString.ToString();
        }

        /// <summary>
        /// Translates the XSL label.
        /// </summary>
        /// <param name="localizer">Localizer used for translation.</param>
        /// <param name="xslString">XSL to be translated.</param>
        /// <param name="labelString">Label to translate.</param>
        /// <returns>Translted label.</returns>
        private string TranslateXSLLabel(ILocalizer localizer, string xslString, string labelString)
        {
            string localizedString = LocalizePreviewResource(localizer, labelString);
            // The localized text goes through EscapeTextForXML before substitution, because
            // TransformDataSet later parses the resulting template as XML.
            localizedString = StringUtility.EscapeTextForXML(localizedString);
            string translatedXSLString = xslString.Replace(labelString, localizedString);
            return translatedXSLString;
        }
    }
}
