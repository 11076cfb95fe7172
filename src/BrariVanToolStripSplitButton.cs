using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Configuration;

using BrariVan.Application.Framework.AOM;
using BrariVan.Utility.Common;
using BrariVan.Utility.Threading;
using System.Security.Permissions;

namespace BrariVan.Application.Framework.WinForms
{
   /// <summary>
   /// This class is a BrariVan-specific implementation of the BrariVan.Application.Framework.AOM.ICommandObserver interface.
   /// Clients of this control should use the UserCommanderFX to interact with this control.
   /// This control does not fire a double trigger event.
   /// </summary>
   public class BrariVanToolStripSplitButton :
      ToolStripSplitButton,
      IMetadataLinkable,
      ICommandObserver, 
      IPersistComponentSettings,
      IVersionable
   {
      #region Private Data
      private string _settingsKey = string.Empty;
      private bool _saveSettings = true;     
      private BrariVanToolStripSplitButtonSettings _userSettings;
      private int _version;
      #endregion
      #region private methods 
      private BrariVanToolStripSplitButtonSettings UserSettings
      {
         get
         {
            if(_userSettings == null)
            {
               _userSettings = new BrariVanToolStripSplitButtonSettings(this, SettingsKey);
            }
            return _userSettings;
         }
      }
      #endregion
      #region Public Instance Properties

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

      #region Public Instance Methods

      /// <summary>
      /// Loads this component's settings.
      /// </summary>
      public void LoadComponentSettings()
      {
         if(TDE.IsRunning && !String.IsNullOrEmpty(SettingsKey) && this.DropDownItems.Count > 0) //we don't load settings in the designer
         {
            int itemIndex = UserSettings.DefaultItemIndex;

            if(itemIndex >= this.DropDownItems.Count) //the DropDownItems may changed, resulting in safeguard
            {
               itemIndex = 0;
            }
            DefaultItem = this.DropDownItems[itemIndex]; 
         }
         if(DefaultItem != null) //this split button can be created with a null DefaultItem
         {
            this.Text = DefaultItem.Text;
            this.Image = DefaultItem.Image;
            this.AccessibleName = DefaultItem.AccessibleName;
            this.DefaultItem.TextChanged += new EventHandler(OnDefaultItemTextChanged);
         }
      }

      private void OnDefaultItemTextChanged(object sender, EventArgs e)
      {
         this.Text = DefaultItem.Text;
         //Don't call AccessibleName = Text; as AccessibleName because it is localized during localization scan
         this.AccessibleName = DefaultItem.AccessibleName;
         //one needs to unhook
         ((ToolStripItem)sender).TextChanged -= new EventHandler(OnDefaultItemTextChanged); 

      }

      /// <summary>
      /// Saves this component's settings.
      /// </summary>
      public void SaveComponentSettings()
      {
         if(TDE.IsRunning && !String.IsNullOrEmpty(SettingsKey)) //we don't save modified properties in the designer
         {
            UserSettings.DefaultItemIndex = GetItemIndex(DefaultItem);
            UserSettings.Save();
         }
      }

      /// <summary>
      /// Gets the item index.
      /// </summary>
      /// <param name="item">The item.</param>
      /// <returns></returns>
      private int GetItemIndex(ToolStripItem item)
      {
         int index = 0; //default to the first item

         if(item != null && this.DropDownItems.Count > 0)
         {
            for(int i = 0; i < this.DropDownItems.Count; i++)
            {
               if(item == this.DropDownItems[i]) //if the reference is equal
               {
                  index = i;
                  break;
               }
            }
         }
         return index;
      }

      /// <summary>
      /// Resets the component settings.
      /// </summary>
      public void ResetComponentSettings()
      {
         UserSettings.DefaultItemIndex = 0; //provide the safeguard
      }

      /// <summary>
      /// Property
      /// </summary>
      [DefaultValue(true)]
      public bool SaveSettings //we want users to be able to switch off the feature if they wish so
      {
         get { return _saveSettings; }
         set
         {
            _saveSettings = value;
         }
      }

      /// <summary>
      /// Property
      /// </summary>
      [DefaultValue("")]
      public string SettingsKey
      {
         get { return _settingsKey; }
         set { _settingsKey = value; }
      }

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

      /// <summary>
      /// if this split button's text is also one of the DropDown item's text, returns true; otherwise false.
      /// </summary>
      /// <returns></returns>
      public bool IsTextInDropDown()
      {
         foreach(ToolStripItem item in this.DropDown.Items)
         {
            if(item.Text == this.Text)
            {
               return true;
            }
         }
         return false;
      }
      #endregion

      #region overriden methods
      protected override void OnDropDownItemClicked(ToolStripItemClickedEventArgs e)
      {
         base.OnDropDownItemClicked(e); //fire Click event

         DefaultItem = e.ClickedItem; //set the newly clicked item as default

         this.Text = DefaultItem.Text;
         if(DefaultItem.Image != null)
         {
            this.Image = DefaultItem.Image;
         }
         //Don't call AccessibleName = Text; as AccessibleName because it is localized during localization scan
         this.AccessibleName = DefaultItem.AccessibleName;
      }

      protected override void OnButtonClick(EventArgs e)
      {

         ToolStripMenuItem item = DefaultItem as ToolStripMenuItem;
         if(item == null)
         {
            base.OnButtonClick(e);
            return;
         } 
         
         item.PerformClick();
      }

      protected override void Dispose(bool disposing)
      {
         if(disposing && SaveSettings)
         {
            SaveComponentSettings();
            _userSettings = null;
         }

         base.Dispose(disposing);
      }

      #endregion
      
      #region IVersionable Members
      IComparable IVersionable.Version { get { return Version; } }
      #endregion

      #region Public Instance Properties

      /// <summary>
      /// Property
      /// </summary>
      [DefaultValue(0)]
      public int Version
      {
         get { return _version; }
         set { _version = value; }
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
      #region ICommandObserver Members

      bool ICommandObserver.Visible
      {
         get { return Visible; }
         set { Visible = value; }
      }

      #endregion
   }
}
