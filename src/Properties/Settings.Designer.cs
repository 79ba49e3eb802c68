namespace Mega_Lotto.Properties {
    
    /// <summary>
    /// The program's settings, in the form Visual Studio's settings designer writes. User-scoped
    /// values persist per user through Save; the two feed addresses are application-scoped and
    /// can be changed in the program's .exe.config (see App.config).
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string bet_1 {
            get {
                return ((string)(this["bet_1"]));
            }
            set {
                this["bet_1"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string bet_2 {
            get {
                return ((string)(this["bet_2"]));
            }
            set {
                this["bet_2"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string bet_3 {
            get {
                return ((string)(this["bet_3"]));
            }
            set {
                this["bet_3"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string bet_4 {
            get {
                return ((string)(this["bet_4"]));
            }
            set {
                this["bet_4"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string bet_5 {
            get {
                return ((string)(this["bet_5"]));
            }
            set {
                this["bet_5"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string bet_6 {
            get {
                return ((string)(this["bet_6"]));
            }
            set {
                this["bet_6"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string bet_7 {
            get {
                return ((string)(this["bet_7"]));
            }
            set {
                this["bet_7"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string bet_8 {
            get {
                return ((string)(this["bet_8"]));
            }
            set {
                this["bet_8"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string bet_9 {
            get {
                return ((string)(this["bet_9"]));
            }
            set {
                this["bet_9"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string bet_10 {
            get {
                return ((string)(this["bet_10"]));
            }
            set {
                this["bet_10"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string winners {
            get {
                return ((string)(this["winners"]));
            }
            set {
                this["winners"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Congratulations, you have a winning ticket")]
        public string congratulations {
            get {
                return ((string)(this["congratulations"]));
            }
            set {
                this["congratulations"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool playFor_0 {
            get {
                return ((bool)(this["playFor_0"]));
            }
            set {
                this["playFor_0"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool noSounds {
            get {
                return ((bool)(this["noSounds"]));
            }
            set {
                this["noSounds"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool playForAnyWinner {
            get {
                return ((bool)(this["playForAnyWinner"]));
            }
            set {
                this["playForAnyWinner"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool playFor150Winner {
            get {
                return ((bool)(this["playFor150Winner"]));
            }
            set {
                this["playFor150Winner"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool useFloyd {
            get {
                return ((bool)(this["useFloyd"]));
            }
            set {
                this["useFloyd"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool useLauper {
            get {
                return ((bool)(this["useLauper"]));
            }
            set {
                this["useLauper"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool useMiller {
            get {
                return ((bool)(this["useMiller"]));
            }
            set {
                this["useMiller"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool useXylophone {
            get {
                return ((bool)(this["useXylophone"]));
            }
            set {
                this["useXylophone"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool useCharge {
            get {
                return ((bool)(this["useCharge"]));
            }
            set {
                this["useCharge"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool useSpeech {
            get {
                return ((bool)(this["useSpeech"]));
            }
            set {
                this["useSpeech"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool neverAutoStart {
            get {
                return ((bool)(this["neverAutoStart"]));
            }
            set {
                this["neverAutoStart"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool autoStart {
            get {
                return ((bool)(this["autoStart"]));
            }
            set {
                this["autoStart"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool selectiveAutoStart {
            get {
                return ((bool)(this["selectiveAutoStart"]));
            }
            set {
                this["selectiveAutoStart"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool noHints {
            get {
                return ((bool)(this["noHints"]));
            }
            set {
                this["noHints"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool isResizable {
            get {
                return ((bool)(this["isResizable"]));
            }
            set {
                this["isResizable"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool isMinimized {
            get {
                return ((bool)(this["isMinimized"]));
            }
            set {
                this["isMinimized"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool shortcutCreated {
            get {
                return ((bool)(this["shortcutCreated"]));
            }
            set {
                this["shortcutCreated"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("01/01/2013 00:00:00")]
        public global::System.DateTime playThroughDate {
            get {
                return ((global::System.DateTime)(this["playThroughDate"]));
            }
            set {
                this["playThroughDate"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("01/01/2013 00:00:00")]
        public global::System.DateTime lastDrawingDate {
            get {
                return ((global::System.DateTime)(this["lastDrawingDate"]));
            }
            set {
                this["lastDrawingDate"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("01/01/2013 00:00:00")]
        public global::System.DateTime nextDrawingDateTime {
            get {
                return ((global::System.DateTime)(this["nextDrawingDateTime"]));
            }
            set {
                this["nextDrawingDateTime"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("01/01/2013 00:00:00")]
        public global::System.DateTime initialNarrativeDate {
            get {
                return ((global::System.DateTime)(this["initialNarrativeDate"]));
            }
            set {
                this["initialNarrativeDate"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double minMainWidth {
            get {
                return ((double)(this["minMainWidth"]));
            }
            set {
                this["minMainWidth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double minMainHeight {
            get {
                return ((double)(this["minMainHeight"]));
            }
            set {
                this["minMainHeight"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0,0,0,0")]
        public global::System.Windows.Rect mainBounds {
            get {
                return ((global::System.Windows.Rect)(this["mainBounds"]));
            }
            set {
                this["mainBounds"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0,0,0,0")]
        public global::System.Windows.Rect mainOrigBounds {
            get {
                return ((global::System.Windows.Rect)(this["mainOrigBounds"]));
            }
            set {
                this["mainOrigBounds"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0,0,0,0")]
        public global::System.Windows.Rect minimizedBounds {
            get {
                return ((global::System.Windows.Rect)(this["minimizedBounds"]));
            }
            set {
                this["minimizedBounds"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0,0,0,0")]
        public global::System.Windows.Rect prefBounds {
            get {
                return ((global::System.Windows.Rect)(this["prefBounds"]));
            }
            set {
                this["prefBounds"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0,0,0,0")]
        public global::System.Windows.Rect betBounds {
            get {
                return ((global::System.Windows.Rect)(this["betBounds"]));
            }
            set {
                this["betBounds"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://mdlottery.com/?feed=drawings&game=megaMillions")]
        public string megaResultsURL {
            get {
                return ((string)(this["megaResultsURL"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://feeds.feedburner.com/ohiolottery/mega-millions")]
        public string narrativeURL {
            get {
                return ((string)(this["narrativeURL"]));
            }
        }
    }
}
