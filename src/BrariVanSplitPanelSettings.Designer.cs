using System.ComponentModel;
using System.Configuration;

namespace BrariVan.Application.Framework.WinForms
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    [SettingsProvider(typeof(BrariVanSettingsProvider))]
    internal sealed partial class BrariVanSplitPanelSettings : global::System.Configuration.ApplicationSettingsBase
    {
        public static BrariVanSplitPanelSettings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        public BrariVanSplitPanelSettings()
        {
        }

        public BrariVanSplitPanelSettings(IComponent owner)
            : base()
        {
        }

        public BrariVanSplitPanelSettings(IComponent owner, string settingsKey)
            : base(settingsKey)
        {
            Context["SettingsKey"] = settingsKey;
        }

        private static BrariVanSplitPanelSettings defaultInstance = ((BrariVanSplitPanelSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new BrariVanSplitPanelSettings())));

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsMinimized {
            get {
                return ((bool)(this["IsMinimized"]));
            }
            set {
                this["IsMinimized"] = value;
            }
        }
    }
}
