namespace JpkVat7 {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed class _FormSizeSerializer : global::System.Configuration.ApplicationSettingsBase {
        
        private static _FormSizeSerializer defaultInstance = ((_FormSizeSerializer)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new _FormSizeSerializer())));
        
        public static _FormSizeSerializer Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.Binary)]
        public global::System.Collections.Generic.Dictionary<string, global::System.Drawing.Size> WindowSize {
            get {
                return ((global::System.Collections.Generic.Dictionary<string, global::System.Drawing.Size>)(this["WindowSize"]));
            }
            set {
                this["WindowSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.Binary)]
        public global::System.Collections.Generic.Dictionary<string, global::System.Windows.Forms.FormWindowState> WindowState {
            get {
                return ((global::System.Collections.Generic.Dictionary<string, global::System.Windows.Forms.FormWindowState>)(this["WindowState"]));
            }
            set {
                this["WindowState"] = value;
            }
        }
    }
}

namespace JpkVat7 {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed class _SearchSerializer : global::System.Configuration.ApplicationSettingsBase {
        
        private static _SearchSerializer defaultInstance = ((_SearchSerializer)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new _SearchSerializer())));
        
        public static _SearchSerializer Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.Binary)]
        public global::System.Collections.Generic.Dictionary<string, string> Fields {
            get {
                return ((global::System.Collections.Generic.Dictionary<string, string>)(this["Fields"]));
            }
            set {
                this["Fields"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.Binary)]
        public global::System.Collections.Generic.Dictionary<string, string> Dates {
            get {
                return ((global::System.Collections.Generic.Dictionary<string, string>)(this["Dates"]));
            }
            set {
                this["Dates"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.Binary)]
        public global::System.Collections.Generic.Dictionary<string, global::System.DateTime> DatesStart {
            get {
                return ((global::System.Collections.Generic.Dictionary<string, global::System.DateTime>)(this["DatesStart"]));
            }
            set {
                this["DatesStart"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.Binary)]
        public global::System.Collections.Generic.Dictionary<string, global::System.DateTime> DatesEnd {
            get {
                return ((global::System.Collections.Generic.Dictionary<string, global::System.DateTime>)(this["DatesEnd"]));
            }
            set {
                this["DatesEnd"] = value;
            }
        }
    }
}
