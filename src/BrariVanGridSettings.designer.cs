namespace BrariVan.Application.Framework.WinForms{
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    [global::System.Configuration.SettingsProviderAttribute(typeof(BrariVanSettingsProvider))]
    internal sealed partial class BrariVanGridSettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static BrariVanGridSettings defaultInstance = ((BrariVanGridSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new BrariVanGridSettings())));
        
        public BrariVanGridSettings() {
        }
        
        public BrariVanGridSettings(global::System.ComponentModel.IComponent owner) : 
                base() {
        }
        
        public BrariVanGridSettings(global::System.ComponentModel.IComponent owner, string settingsKey) : 
                base(settingsKey) {
            Context["SettingsKey"] = settingsKey;
        }
        
        public static BrariVanGridSettings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int PreviewLocation {
            get {
                return ((int)(this["PreviewLocation"]));
            }
            set {
                this["PreviewLocation"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("200")]
        public int PreviewHeight {
            get {
                return ((int)(this["PreviewHeight"]));
            }
            set {
                this["PreviewHeight"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PreviewShowGroupTree {
            get {
                return ((bool)(this["PreviewShowGroupTree"]));
            }
            set {
                this["PreviewShowGroupTree"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PreviewShowStatusBar {
            get {
                return ((bool)(this["PreviewShowStatusBar"]));
            }
            set {
                this["PreviewShowStatusBar"] = value;
            }
        }
    }
}
