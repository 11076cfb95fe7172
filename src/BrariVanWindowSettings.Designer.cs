#pragma warning disable 1591

namespace BrariVan.Application.Framework.WinForms
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    [global::System.Configuration.SettingsProviderAttribute(typeof(global::BrariVan.Application.Framework.WinForms.BrariVanSettingsProvider))]
    internal sealed partial class BrariVanWindowSettings : global::System.Configuration.ApplicationSettingsBase
    {
        
        private static BrariVanWindowSettings defaultInstance = ((BrariVanWindowSettings)(global::System.Configuration.SettingsBase.Synchronized(new BrariVanWindowSettings())));
        
        public BrariVanWindowSettings()
        {
        }

        public BrariVanWindowSettings(System.ComponentModel.IComponent owner) : base()
        {
        }

        public BrariVanWindowSettings(System.ComponentModel.IComponent owner, string settingsKey) : base(settingsKey)
        {
            // Mono's ApplicationSettingsBase does not put the key into the context the provider reads.
            Context["SettingsKey"] = settingsKey;
        }

        public static BrariVanWindowSettings Default {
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
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Size Size {
            get {
                return ((global::System.Drawing.Size)(this["Size"]));
            }
            set {
                this["Size"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal")]
        public global::System.Windows.Forms.FormWindowState WindowState {
            get {
                return ((global::System.Windows.Forms.FormWindowState)(this["WindowState"]));
            }
            set {
                this["WindowState"] = value;
            }
        }
    }
}

#pragma warning restore 1591
