namespace BrariVan.Application.Framework.WinForms
{


   [global::System.Configuration.SettingsProvider(typeof(BrariVanSettingsProvider))]
   [global::System.Runtime.CompilerServices.CompilerGenerated()]
   [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
   internal sealed partial class BrariVanToolStripSplitButtonSettings : global::System.Configuration.ApplicationSettingsBase
   {

      private static BrariVanToolStripSplitButtonSettings defaultInstance = ((BrariVanToolStripSplitButtonSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new BrariVanToolStripSplitButtonSettings())));

      public BrariVanToolStripSplitButtonSettings()
      {
      }

      public BrariVanToolStripSplitButtonSettings(global::System.ComponentModel.IComponent owner)
         : base()
      {
      }

      public BrariVanToolStripSplitButtonSettings(global::System.ComponentModel.IComponent owner, global::System.String settingsKey)
         : base(settingsKey)
      {
            Context["SettingsKey"] = settingsKey;
      }

      public static BrariVanToolStripSplitButtonSettings Default
      {
         get
         {
            return defaultInstance;
         }
      }

      [global::System.Configuration.UserScopedSettingAttribute()]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.Configuration.DefaultSettingValueAttribute("0")]
      public int DefaultItemIndex
      {
         get
         {
            return ((int)(this["DefaultItemIndex"]));
         }
         set
         {
            this["DefaultItemIndex"] = value;
         }
      }
   }
}
