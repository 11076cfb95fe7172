namespace BrariVan.Application.Framework.WinForms {

    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    [global::System.Configuration.SettingsProvider(typeof(BrariVanSettingsProvider))]
    internal sealed partial class BrariVanTabControlSettings : global::System.Configuration.ApplicationSettingsBase, BrariVan.Utility.Common.IVersionable {

        private static BrariVanTabControlSettings defaultInstance = ((BrariVanTabControlSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new BrariVanTabControlSettings())));

        public BrariVanTabControlSettings() {
        }

        public BrariVanTabControlSettings(global::System.ComponentModel.IComponent owner)
            : base() {
        }
        public BrariVanTabControlSettings(global::System.ComponentModel.IComponent owner, string settingsKey)
            : base(settingsKey) {
            // Mono's ApplicationSettingsBase does not put the key into the context the provider reads.
            Context["SettingsKey"] = settingsKey;
        }

        System.IComparable BrariVan.Utility.Common.IVersionable.Version
        {
            get 
            {
                return Version;
            }
        }

        public static BrariVanTabControlSettings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection SortedVisiblePages {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["SortedVisiblePages"]));
            }
            set {
                this["SortedVisiblePages"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsMinimized {
            get {
                return ((bool)(this["IsMinimized"]));
            }
            set {
                this["IsMinimized"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string SelectedTabPage {
            get {
                return ((string)(this["SelectedTabPage"]));
            }
            set {
                this["SelectedTabPage"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int Version {
            get {
                return ((int)(this["Version"]));
            }
            set {
                this["Version"] = value;
            }
        }
    }
}
