namespace BrariVan.Application.Framework.WinForms {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    [global::System.Configuration.SettingsProviderAttribute(typeof(global::BrariVan.Application.Framework.WinForms.BrariVanSettingsProvider))]
    internal sealed partial class BrariVanGridLookUpEditSettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static BrariVanGridLookUpEditSettings defaultInstance = ((BrariVanGridLookUpEditSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new BrariVanGridLookUpEditSettings())));
        
        public BrariVanGridLookUpEditSettings() {
        }
        
        public BrariVanGridLookUpEditSettings(global::System.ComponentModel.IComponent owner) : 
                base() {
        }
        
        public BrariVanGridLookUpEditSettings(global::System.ComponentModel.IComponent owner, string settingsKey) : 
                base(settingsKey) {
            Context["SettingsKey"] = settingsKey;
        }
        
        public static BrariVanGridLookUpEditSettings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AutoFilterRowFocusedColumnName {
            get {
                return ((string)(this["AutoFilterRowFocusedColumnName"]));
            }
            set {
                this["AutoFilterRowFocusedColumnName"] = value;
            }
        }
    }
}
