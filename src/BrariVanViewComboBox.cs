/*
 * Subclasses ViewComboBox so it can be linked to metadata through IMetadataLinkable. Label, Mask,
 * DataType and DefaultValue always read back "Undefined" and MaxFieldLength always reads -1,
 * because their setters discard what is assigned. SetToolTip and SetHelp do nothing. Only the
 * three accessibility members pass values through, to the control's inherited accessibility
 * properties.
 */
using System.ComponentModel;

using System.Windows.Forms;

using BrariVan.Utility.Threading;
using BrariVan.Utility.Common;
using BrariVan.Application.Framework.AOM;

using BrariVan.Core.Security;
using BrariVan.Core.BOM.Category;

using BrariVan.Core.Localization;

using BrariVan.Framework.ErrorHandling;
using BrariVan.Core.Security.Permission;

namespace BrariVan.Application.Framework.WinForms
{
   /// <summary>
   /// This class is a BrariVan-specific implementation of the IMetadataLinkable interface.
   /// </summary>
   public class BrariVanViewComboBox : ViewComboBox, IMetadataLinkable
   {
      /// <summary>
      /// Deprecated.
      /// </summary>
      [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public string Label
      {
         get
         {
            // Unlike the tool strip controls in this namespace, Label is not mapped to Text here,
            // so a label applied from metadata leaves the displayed text unchanged.
            return "Undefined";
         }
         set
         {
            //do nothing
         }
      }

      /// <summary>
      /// Deprecated
      /// </summary>
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
      public string Mask
      {
         get
         {
            return "Undefined";
         }
         set
         {
            //do nothing
         }
      }

      /// <summary>
      /// Deprecated
      /// </summary>
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
      public string DataType
      {
         get
         {
            return "Undefined";
         }
         set
         {
            //do nothing
         }
      }

      /// <summary>
      /// Deprecated.
      /// </summary>
      [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public string DefaultValue
      {
         get
         {
            return "Undefined";
         }
         set
         {
            //do nothing
         }
      }

      /// <summary>
      /// Deprecated.
      /// </summary>
      [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public int MaxFieldLength
      {
         get
         {
            // Every read returns -1, so an assigned field length never takes effect on this combo
            // box.
            return -1;
         }
         set
         {
            //do nothing
         }
      }

      /// <summary>
      /// Deprecated.
      /// </summary>
      /// <param name="toolTipText"></param>
      public void SetToolTip(string toolTipText)
      {

      }

      /// <summary>
      /// Deprecated.
      /// </summary>
      /// <param name="helpText"></param>
      public void SetHelp(string helpText)
      {
         //do noting
      }

      #region IMetadataLinkable Members

      string IMetadataLinkable.AccessibleDefaultActionDescription
      {
         // Inside an explicit interface member, this.AccessibleDefaultActionDescription resolves
         // to the inherited public property and not back to this interface member, so neither get
         // nor set recurses.
         get { return this.AccessibleDefaultActionDescription; }
         set { this.AccessibleDefaultActionDescription = value; }
      }

      string IMetadataLinkable.AccessibleDescription
      {
         get { return this.AccessibleDescription; }
         set { this.AccessibleDescription = value; }
      }

      string IMetadataLinkable.AccessibleName
      {
         // A name applied through metadata is stored on the control itself, so it is the name that
         // accessibility clients read.
         get { return this.AccessibleName; }
         set { this.AccessibleName = value; }
      }
      #endregion
   }
}
