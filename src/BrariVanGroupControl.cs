using System.ComponentModel;
using DevExpress.XtraEditors;

namespace BrariVan.Application.Framework.WinForms
{
   /// <summary>
   /// Represents the DevExpress.XtraEditors.GroupControl linked to metadata.
   /// </summary>
   public class BrariVanGroupControl : GroupControl, IMetadataLinkable
   {
      #region IMetadataLinkable Members

      [Browsable(false), ReadOnly(true)]
      string IMetadataLinkable.AccessibleDefaultActionDescription
      {
         get { return base.AccessibleDefaultActionDescription; }
         set { base.AccessibleDefaultActionDescription = value; }
      }

      [Browsable(false), ReadOnly(true)]
      string IMetadataLinkable.AccessibleDescription
      {
         get { return base.AccessibleDescription; }
         set { base.AccessibleDescription = value; }
      }

      [Browsable(false), ReadOnly(true)]
      string IMetadataLinkable.AccessibleName
      {
         get { return base.AccessibleName; }
         set { base.AccessibleName = value; }
      }

      /// <summary>
      /// Deprecated. Use the Text property instead.
      /// </summary>
      [Browsable(false), ReadOnly(true)]
      string IMetadataLinkable.Label
      {
         get { return this.Text; }
         set { this.Text = value; }
      }

      /// <summary>
      /// Deprecated. Not in use.
      /// </summary>
      [Browsable(false), ReadOnly(true)]
      string IMetadataLinkable.Mask
      {
         get { return "Undefined"; }
         set { }
      }

      /// <summary>
      /// Deprecated. Not in use.
      /// </summary>
      [Browsable(false), ReadOnly(true)]
      string IMetadataLinkable.DataType
      {
         get { return "Undefined"; }
         set { }
      }

      /// <summary>
      /// Deprecated. Not in use.
      /// </summary>
      [Browsable(false), ReadOnly(true)]
      string IMetadataLinkable.DefaultValue
      {
         get { return "Undefined"; }
         set { }
      }

      /// <summary>
      /// Deprecated. Not in use.
      /// </summary>
      [Browsable(false), ReadOnly(true)]
      int IMetadataLinkable.MaxFieldLength
      {
         get { return -1; }
         set { }
      }

      /// <summary>
      /// Deprecated. Not in use.
      /// </summary>
      /// <param name="toolTipText"></param>
      void IMetadataLinkable.SetToolTip(string toolTipText)
      {
      }

      /// <summary>
      /// Deprecated. Not in use.
      /// </summary>
      /// <param name="helpText"></param>
      void IMetadataLinkable.SetHelp(string helpText)
      {
      }
      #endregion
   }
}
