namespace BrariVan.Application.Framework.WinForms {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    [global::System.Configuration.SettingsProviderAttribute(typeof(BrariVanGlobalSettingsProvider))]
    internal sealed partial class BrariVanGlobalToolStripSettings : global::System.Configuration.ApplicationSettingsBase, BrariVan.Utility.Common.IVersionable, IBrariVanToolStripSettings {
        
        private static BrariVanGlobalToolStripSettings defaultInstance = ((BrariVanGlobalToolStripSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new BrariVanGlobalToolStripSettings())));
        
        public BrariVanGlobalToolStripSettings() {
        }
        
        public BrariVanGlobalToolStripSettings(global::System.ComponentModel.IComponent owner) 
                : base() {
        }

        public BrariVanGlobalToolStripSettings(global::System.ComponentModel.IComponent owner, string settingsKey)
                : base(settingsKey)
        {
            Context["SettingsKey"] = settingsKey;
        }

        System.IComparable BrariVan.Utility.Common.IVersionable.Version
        {
            get { return (System.IComparable)this.Version; }
        }

        public static BrariVanGlobalToolStripSettings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        [global::System.Configuration.SettingsProviderAttribute(typeof(BrariVanSettingsProvider))]
        public global::System.Drawing.Point Location {
            get {
                return ((global::System.Drawing.Point)(this["Location"]));
            }
            set {
                this["Location"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Configuration.SettingsProviderAttribute(typeof(BrariVanSettingsProvider))]
        public bool Visible {
            get {
                return ((bool)(this["Visible"]));
            }
            set {
                this["Visible"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection SortedVisibleItems {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["SortedVisibleItems"]));
            }
            set {
                this["SortedVisibleItems"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public BrariVan.Application.Framework.AOM.CustomToolStripCommandCollection CustomItems {
            get {
                return ((BrariVan.Application.Framework.AOM.CustomToolStripCommandCollection)(this["CustomItems"]));
            }
            set {
                this["CustomItems"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Version {
            get {
                return ((int)(this["Version"]));
            }
            set {
                this["Version"] = value;
            }
        }

        string IBrariVanToolStripSettings.SettingsKey
        {
            get { return this.SettingsKey; }
            set { this.SettingsKey = value; }
        }

        void IBrariVanToolStripSettings.Reset()
        {
            this.Reset();
        }
    }
}
