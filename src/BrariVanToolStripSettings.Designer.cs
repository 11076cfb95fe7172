namespace BrariVan.Application.Framework.WinForms {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    [global::System.Configuration.SettingsProvider(typeof(BrariVanSettingsProvider))]
    internal sealed partial class BrariVanToolStripSettings : global::System.Configuration.ApplicationSettingsBase, BrariVan.Utility.Common.IVersionable, IBrariVanToolStripSettings {
        
        public BrariVanToolStripSettings() {
        }

        public BrariVanToolStripSettings(global::System.ComponentModel.IComponent owner) : 
                base() {
        }

        public BrariVanToolStripSettings(global::System.ComponentModel.IComponent owner, string settingsKey) : 
                base(settingsKey) {
            Context["SettingsKey"] = settingsKey;
        }
        
        #region IVersionable Members
        
        System.IComparable BrariVan.Utility.Common.IVersionable.Version
        {
            get
            {
                return this.Version;
            }
        }
        #endregion
        
        #region IBrariVanToolStripSettings members
        string IBrariVanToolStripSettings.SettingsKey
        {
            get
            {
                return this.SettingsKey;
            }
            set
            {
                this.SettingsKey = value;
            }
        }
        
        void IBrariVanToolStripSettings.Reset()
        {
            this.Reset();
        }
        #endregion

        private static BrariVanToolStripSettings defaultInstance = ((BrariVanToolStripSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new BrariVanToolStripSettings())));
        
        public static BrariVanToolStripSettings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point Location {
            get {
                return ((global::System.Drawing.Point)(this["Location"]));
            }
            set {
                this["Location"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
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
        public global::BrariVan.Application.Framework.AOM.CustomToolStripCommandCollection CustomItems {
            get {
                return ((global::BrariVan.Application.Framework.AOM.CustomToolStripCommandCollection)(this["CustomItems"]));
            }
            set {
                this["CustomItems"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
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
    }
}
