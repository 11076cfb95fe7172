using System.Windows.Forms;
using System.ComponentModel;

using BrariVan.Application.Framework.AOM;

namespace BrariVan.Application.Framework.WinForms
{
   /// <summary>
   /// This class is a BrariVan-specific implementation of the BrariVan.Application.Framework.AOM.ICommandObserver interface.
   /// Clients of this control should use the UserCommanderFX to interact with this control.
   /// This control does not fire a double trigger event.
   /// </summary>
   public class BrariVanToolStripTextBox :
      ToolStripTextBox,
      ICommandObserver,
      IReusableMnemonicsCapable,
      IMetadataLinkable
   {
       #region Public Instance Properties
      private bool _allowDynamicAccelerator = true;

      /// <summary>
      /// Deprecated. Use the Text property instead.
      /// </summary>
      [Browsable(false), ReadOnly(true)]
      public virtual string Label
      {
         get { return this.Text; }
         set { this.Text = value; }
      }

      /// <summary>
      /// Deprecated. Not in use.
      /// </summary>
      [Browsable(false), ReadOnly(true)]
      public virtual string Mask
      {
         get { return "Undefined"; }
         set { }
      }

      /// <summary>
      /// Deprecated. Not in use.
      /// </summary>
      [Browsable(false), ReadOnly(true)]
      public virtual string DataType
      {
         get { return "Undefined"; }
         set { }
      }

      /// <summary>
      /// Deprecated. Not in use.
      /// </summary>
      [Browsable(false), ReadOnly(true)]
      public virtual string DefaultValue
      {
         get { return "Undefined"; }
         set { }
      }

      /// <summary>
      /// Deprecated. Not in use.
      /// </summary>
      [Browsable(false), ReadOnly(true)]
      public virtual int MaxFieldLength
      {
         get { return -1; }
         set { }
      }
      #endregion

      #region Public Properties
      [DefaultValue(true)]
      [Category("Behavior")]
      public bool AllowDynamicAccelerator
      { 
         get { return _allowDynamicAccelerator; }
         set { _allowDynamicAccelerator = value; }
      }

      #endregion
      /// <param name="toolTipText"></param>
      public virtual void SetToolTip(string toolTipText)
      {
         this.AutoToolTip = true;
         this.ToolTipText = toolTipText;
      }

      /// <summary>
      /// Deprecated. Not in use.
      /// </summary>
      /// <param name="helpText"></param>
      public virtual void SetHelp(string helpText)
      {
      }

      #region ICommandObserver Members

      bool ICommandObserver.Visible
      {
         get { return Visible; }
         set { Visible = value; }
      }

      #endregion

      #region IMetadataLinkable Members

      string IMetadataLinkable.AccessibleDefaultActionDescription
      {
         get { return base.AccessibleDefaultActionDescription; }
         set { base.AccessibleDefaultActionDescription = value; }
      }

      string IMetadataLinkable.AccessibleDescription
      {
         get { return base.AccessibleDescription; }
         set { base.AccessibleDescription = value; }
      }

      string IMetadataLinkable.AccessibleName
      {
         get { return base.AccessibleName; }
         set { base.AccessibleName = value; }
      }
      #endregion
   }
}
