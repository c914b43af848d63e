namespace PokemonPartyCapture.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PokemonPartyCapture.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string StringAppName {
            get {
                return ResourceManager.GetString("StringAppName", resourceCulture);
            }
        }
        
        public static string StringAppUrl {
            get {
                return ResourceManager.GetString("StringAppUrl", resourceCulture);
            }
        }
        
        public static string StringAuthor {
            get {
                return ResourceManager.GetString("StringAuthor", resourceCulture);
            }
        }
        
        public static string StringAutoCapture {
            get {
                return ResourceManager.GetString("StringAutoCapture", resourceCulture);
            }
        }
        
        public static string StringAutoSave {
            get {
                return ResourceManager.GetString("StringAutoSave", resourceCulture);
            }
        }
        
        public static string StringAutoSize {
            get {
                return ResourceManager.GetString("StringAutoSize", resourceCulture);
            }
        }
        
        public static string StringBackImageEnemyPartyWindow {
            get {
                return ResourceManager.GetString("StringBackImageEnemyPartyWindow", resourceCulture);
            }
        }
        
        public static string StringBackImageMyPartyWindow {
            get {
                return ResourceManager.GetString("StringBackImageMyPartyWindow", resourceCulture);
            }
        }
        
        public static string StringBattleResult {
            get {
                return ResourceManager.GetString("StringBattleResult", resourceCulture);
            }
        }
        
        public static string StringBitmapEncoder {
            get {
                return ResourceManager.GetString("StringBitmapEncoder", resourceCulture);
            }
        }
        
        public static string StringCancel {
            get {
                return ResourceManager.GetString("StringCancel", resourceCulture);
            }
        }
        
        public static string StringCapture {
            get {
                return ResourceManager.GetString("StringCapture", resourceCulture);
            }
        }
        
        public static string StringCaptureCheck {
            get {
                return ResourceManager.GetString("StringCaptureCheck", resourceCulture);
            }
        }
        
        public static string StringCaptureDelay {
            get {
                return ResourceManager.GetString("StringCaptureDelay", resourceCulture);
            }
        }
        
        public static string StringCaptureTime {
            get {
                return ResourceManager.GetString("StringCaptureTime", resourceCulture);
            }
        }
        
        public static string StringCircleSize {
            get {
                return ResourceManager.GetString("StringCircleSize", resourceCulture);
            }
        }
        
        public static string StringClear {
            get {
                return ResourceManager.GetString("StringClear", resourceCulture);
            }
        }
        
        public static string StringClose {
            get {
                return ResourceManager.GetString("StringClose", resourceCulture);
            }
        }
        
        public static string StringCoolTime {
            get {
                return ResourceManager.GetString("StringCoolTime", resourceCulture);
            }
        }
        
        public static string StringDelete {
            get {
                return ResourceManager.GetString("StringDelete", resourceCulture);
            }
        }
        
        public static string StringEnemyColorPosition {
            get {
                return ResourceManager.GetString("StringEnemyColorPosition", resourceCulture);
            }
        }
        
        public static string StringEnemyColorPositionClick {
            get {
                return ResourceManager.GetString("StringEnemyColorPositionClick", resourceCulture);
            }
        }
        
        public static string StringEnemyDataWindow {
            get {
                return ResourceManager.GetString("StringEnemyDataWindow", resourceCulture);
            }
        }
        
        public static string StringEnemyParty {
            get {
                return ResourceManager.GetString("StringEnemyParty", resourceCulture);
            }
        }
        
        public static string StringEnemyPartyPosition {
            get {
                return ResourceManager.GetString("StringEnemyPartyPosition", resourceCulture);
            }
        }
        
        public static string StringFile {
            get {
                return ResourceManager.GetString("StringFile", resourceCulture);
            }
        }
        
        public static string StringGotColor {
            get {
                return ResourceManager.GetString("StringGotColor", resourceCulture);
            }
        }
        
        public static string StringHelp {
            get {
                return ResourceManager.GetString("StringHelp", resourceCulture);
            }
        }
        
        public static string StringHelpWindow {
            get {
                return ResourceManager.GetString("StringHelpWindow", resourceCulture);
            }
        }
        
        public static string StringHomePage {
            get {
                return ResourceManager.GetString("StringHomePage", resourceCulture);
            }
        }
        
        public static string StringHomePageName {
            get {
                return ResourceManager.GetString("StringHomePageName", resourceCulture);
            }
        }
        
        public static string StringHomePageUrl {
            get {
                return ResourceManager.GetString("StringHomePageUrl", resourceCulture);
            }
        }
        
        public static string StringItemSize {
            get {
                return ResourceManager.GetString("StringItemSize", resourceCulture);
            }
        }
        
        public static string StringLanguageFile {
            get {
                return ResourceManager.GetString("StringLanguageFile", resourceCulture);
            }
        }
        
        public static string StringMenu {
            get {
                return ResourceManager.GetString("StringMenu", resourceCulture);
            }
        }
        
        public static string StringMilliSecond {
            get {
                return ResourceManager.GetString("StringMilliSecond", resourceCulture);
            }
        }
        
        public static string StringModeCheckCircle {
            get {
                return ResourceManager.GetString("StringModeCheckCircle", resourceCulture);
            }
        }
        
        public static string StringModeCheckCross {
            get {
                return ResourceManager.GetString("StringModeCheckCross", resourceCulture);
            }
        }
        
        public static string StringModeFree {
            get {
                return ResourceManager.GetString("StringModeFree", resourceCulture);
            }
        }
        
        public static string StringModeNone {
            get {
                return ResourceManager.GetString("StringModeNone", resourceCulture);
            }
        }
        
        public static string StringModeNumberCircle {
            get {
                return ResourceManager.GetString("StringModeNumberCircle", resourceCulture);
            }
        }
        
        public static string StringModeNumberCross {
            get {
                return ResourceManager.GetString("StringModeNumberCross", resourceCulture);
            }
        }
        
        public static string StringModeOX {
            get {
                return ResourceManager.GetString("StringModeOX", resourceCulture);
            }
        }
        
        public static string StringMyColorPosition {
            get {
                return ResourceManager.GetString("StringMyColorPosition", resourceCulture);
            }
        }
        
        public static string StringMyColorPositionClick {
            get {
                return ResourceManager.GetString("StringMyColorPositionClick", resourceCulture);
            }
        }
        
        public static string StringMyDataWindow {
            get {
                return ResourceManager.GetString("StringMyDataWindow", resourceCulture);
            }
        }
        
        public static string StringMyParty {
            get {
                return ResourceManager.GetString("StringMyParty", resourceCulture);
            }
        }
        
        public static string StringMyPartyPosition {
            get {
                return ResourceManager.GetString("StringMyPartyPosition", resourceCulture);
            }
        }
        
        public static string StringMyPartyWindow {
            get {
                return ResourceManager.GetString("StringMyPartyWindow", resourceCulture);
            }
        }
        
        public static string StringNoLanguageFile {
            get {
                return ResourceManager.GetString("StringNoLanguageFile", resourceCulture);
            }
        }
        
        public static string StringNotRead {
            get {
                return ResourceManager.GetString("StringNotRead", resourceCulture);
            }
        }
        
        public static string StringNotUnderTessdata {
            get {
                return ResourceManager.GetString("StringNotUnderTessdata", resourceCulture);
            }
        }
        
        public static string StringNoUpdate {
            get {
                return ResourceManager.GetString("StringNoUpdate", resourceCulture);
            }
        }
        
        public static string StringOpen {
            get {
                return ResourceManager.GetString("StringOpen", resourceCulture);
            }
        }
        
        public static string StringOperation {
            get {
                return ResourceManager.GetString("StringOperation", resourceCulture);
            }
        }
        
        public static string StringOption {
            get {
                return ResourceManager.GetString("StringOption", resourceCulture);
            }
        }
        
        public static string StringPartyMargin {
            get {
                return ResourceManager.GetString("StringPartyMargin", resourceCulture);
            }
        }
        
        public static string StringPenColor {
            get {
                return ResourceManager.GetString("StringPenColor", resourceCulture);
            }
        }
        
        public static string StringPenThickness {
            get {
                return ResourceManager.GetString("StringPenThickness", resourceCulture);
            }
        }
        
        public static string StringPictureMix {
            get {
                return ResourceManager.GetString("StringPictureMix", resourceCulture);
            }
        }
        
        public static string StringProgramPage {
            get {
                return ResourceManager.GetString("StringProgramPage", resourceCulture);
            }
        }
        
        public static string StringRead {
            get {
                return ResourceManager.GetString("StringRead", resourceCulture);
            }
        }
        
        public static string StringReadMe {
            get {
                return ResourceManager.GetString("StringReadMe", resourceCulture);
            }
        }
        
        public static string StringRomVersionSv {
            get {
                return ResourceManager.GetString("StringRomVersionSv", resourceCulture);
            }
        }
        
        public static string StringRomVersionSwsh {
            get {
                return ResourceManager.GetString("StringRomVersionSwsh", resourceCulture);
            }
        }
        
        public static string StringSaveImage {
            get {
                return ResourceManager.GetString("StringSaveImage", resourceCulture);
            }
        }
        
        public static string StringSecond {
            get {
                return ResourceManager.GetString("StringSecond", resourceCulture);
            }
        }
        
        public static string StringSelect {
            get {
                return ResourceManager.GetString("StringSelect", resourceCulture);
            }
        }
        
        public static string StringSelectTime {
            get {
                return ResourceManager.GetString("StringSelectTime", resourceCulture);
            }
        }
        
        public static string StringSelectTimePosition {
            get {
                return ResourceManager.GetString("StringSelectTimePosition", resourceCulture);
            }
        }
        
        public static string StringSettingsReset {
            get {
                return ResourceManager.GetString("StringSettingsReset", resourceCulture);
            }
        }
        
        public static string StringSetUp {
            get {
                return ResourceManager.GetString("StringSetUp", resourceCulture);
            }
        }
        
        public static string StringTessData {
            get {
                return ResourceManager.GetString("StringTessData", resourceCulture);
            }
        }
        
        public static string StringTextSize {
            get {
                return ResourceManager.GetString("StringTextSize", resourceCulture);
            }
        }
        
        public static string StringTopmost {
            get {
                return ResourceManager.GetString("StringTopmost", resourceCulture);
            }
        }
        
        public static string StringUpdate {
            get {
                return ResourceManager.GetString("StringUpdate", resourceCulture);
            }
        }
        
        public static string StringUpdateAvailable {
            get {
                return ResourceManager.GetString("StringUpdateAvailable", resourceCulture);
            }
        }
        
        public static string StringVersion {
            get {
                return ResourceManager.GetString("StringVersion", resourceCulture);
            }
        }
        
        public static string StringView {
            get {
                return ResourceManager.GetString("StringView", resourceCulture);
            }
        }
        
        public static string StringWindowPosition {
            get {
                return ResourceManager.GetString("StringWindowPosition", resourceCulture);
            }
        }
        
        public static string StringWindowRect {
            get {
                return ResourceManager.GetString("StringWindowRect", resourceCulture);
            }
        }
        
        public static string StringWindowSize {
            get {
                return ResourceManager.GetString("StringWindowSize", resourceCulture);
            }
        }
        
        public static string StringXmlCouldNotBeRead {
            get {
                return ResourceManager.GetString("StringXmlCouldNotBeRead", resourceCulture);
            }
        }
    }
}
