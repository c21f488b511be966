#pragma warning disable 1591
namespace SensoWin {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class LangResource_es {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LangResource_es() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SensoWin.LangResource_es", typeof(LangResource_es).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string dispositivos_de_búsqueda {
            get {
                return ResourceManager.GetString("dispositivos de búsqueda", resourceCulture);
            }
        }

        internal static string KEY_ACT {
            get {
                return ResourceManager.GetString("KEY_ACT", resourceCulture);
            }
        }

        internal static string KEY_ACT_MIN_MAX {
            get {
                return ResourceManager.GetString("KEY_ACT_MIN_MAX", resourceCulture);
            }
        }

        internal static string KEY_AUTO {
            get {
                return ResourceManager.GetString("KEY_AUTO", resourceCulture);
            }
        }

        internal static string KEY_AUTO_READY {
            get {
                return ResourceManager.GetString("KEY_AUTO_READY", resourceCulture);
            }
        }

        internal static string KEY_AUTO_REPEAT {
            get {
                return ResourceManager.GetString("KEY_AUTO_REPEAT", resourceCulture);
            }
        }

        internal static string KEY_AUTO_SAVE {
            get {
                return ResourceManager.GetString("KEY_AUTO_SAVE", resourceCulture);
            }
        }

        internal static string KEY_AUTO_SCALING {
            get {
                return ResourceManager.GetString("KEY_AUTO_SCALING", resourceCulture);
            }
        }

        internal static string KEY_AXIS {
            get {
                return ResourceManager.GetString("KEY_AXIS", resourceCulture);
            }
        }

        internal static string KEY_BUTTON_REC {
            get {
                return ResourceManager.GetString("KEY_BUTTON_REC", resourceCulture);
            }
        }

        internal static string KEY_BUTTON_VIEW_LEGEND {
            get {
                return ResourceManager.GetString("KEY_BUTTON_VIEW_LEGEND", resourceCulture);
            }
        }

        internal static string KEY_CANCEL {
            get {
                return ResourceManager.GetString("KEY_CANCEL", resourceCulture);
            }
        }

        internal static string KEY_CHANNEL {
            get {
                return ResourceManager.GetString("KEY_CHANNEL", resourceCulture);
            }
        }

        internal static string KEY_CLOCK {
            get {
                return ResourceManager.GetString("KEY_CLOCK", resourceCulture);
            }
        }

        internal static string KEY_COLOR {
            get {
                return ResourceManager.GetString("KEY_COLOR", resourceCulture);
            }
        }

        internal static string KEY_COM_CLOSE {
            get {
                return ResourceManager.GetString("KEY_COM_CLOSE", resourceCulture);
            }
        }

        internal static string KEY_COM_CONNECTED {
            get {
                return ResourceManager.GetString("KEY_COM_CONNECTED", resourceCulture);
            }
        }

        internal static string KEY_COM_OPEN {
            get {
                return ResourceManager.GetString("KEY_COM_OPEN", resourceCulture);
            }
        }

        internal static string KEY_CONFIRM_DELETE_FILE {
            get {
                return ResourceManager.GetString("KEY_CONFIRM_DELETE_FILE", resourceCulture);
            }
        }

        internal static string KEY_CSV_ACT_VALUE {
            get {
                return ResourceManager.GetString("KEY_CSV_ACT_VALUE", resourceCulture);
            }
        }

        internal static string KEY_CSV_CHANNEL {
            get {
                return ResourceManager.GetString("KEY_CSV_CHANNEL", resourceCulture);
            }
        }

        internal static string KEY_CSV_CHANNEL_INDEX {
            get {
                return ResourceManager.GetString("KEY_CSV_CHANNEL_INDEX", resourceCulture);
            }
        }

        internal static string KEY_CSV_CHANNEL_NAME {
            get {
                return ResourceManager.GetString("KEY_CSV_CHANNEL_NAME", resourceCulture);
            }
        }

        internal static string KEY_CSV_DATE {
            get {
                return ResourceManager.GetString("KEY_CSV_DATE", resourceCulture);
            }
        }

        internal static string KEY_CSV_MAX_VALUE {
            get {
                return ResourceManager.GetString("KEY_CSV_MAX_VALUE", resourceCulture);
            }
        }

        internal static string KEY_CSV_MEAN_VALUE {
            get {
                return ResourceManager.GetString("KEY_CSV_MEAN_VALUE", resourceCulture);
            }
        }

        internal static string KEY_CSV_MEASUREMENT_FILE_NAME {
            get {
                return ResourceManager.GetString("KEY_CSV_MEASUREMENT_FILE_NAME", resourceCulture);
            }
        }

        internal static string KEY_CSV_MEASUREMENT_NAME {
            get {
                return ResourceManager.GetString("KEY_CSV_MEASUREMENT_NAME", resourceCulture);
            }
        }

        internal static string KEY_CSV_MIN_VALUE {
            get {
                return ResourceManager.GetString("KEY_CSV_MIN_VALUE", resourceCulture);
            }
        }

        internal static string KEY_CSV_TIME {
            get {
                return ResourceManager.GetString("KEY_CSV_TIME", resourceCulture);
            }
        }

        internal static string KEY_CSV_TIME_POINTS {
            get {
                return ResourceManager.GetString("KEY_CSV_TIME_POINTS", resourceCulture);
            }
        }

        internal static string KEY_CSV_UNIT {
            get {
                return ResourceManager.GetString("KEY_CSV_UNIT", resourceCulture);
            }
        }

        internal static string KEY_DATA_FORMAT {
            get {
                return ResourceManager.GetString("KEY_DATA_FORMAT", resourceCulture);
            }
        }

        internal static string KEY_DATA_NOT_SAVED {
            get {
                return ResourceManager.GetString("KEY_DATA_NOT_SAVED", resourceCulture);
            }
        }

        internal static string KEY_DATA_VIEW_TYPE {
            get {
                return ResourceManager.GetString("KEY_DATA_VIEW_TYPE", resourceCulture);
            }
        }

        internal static string KEY_DATA_VIEW_TYPE_ACT {
            get {
                return ResourceManager.GetString("KEY_DATA_VIEW_TYPE_ACT", resourceCulture);
            }
        }

        internal static string KEY_DATA_VIEW_TYPE_FAST {
            get {
                return ResourceManager.GetString("KEY_DATA_VIEW_TYPE_FAST", resourceCulture);
            }
        }

        internal static string KEY_DATA_VIEW_TYPE_MAX {
            get {
                return ResourceManager.GetString("KEY_DATA_VIEW_TYPE_MAX", resourceCulture);
            }
        }

        internal static string KEY_DATA_VIEW_TYPE_MID {
            get {
                return ResourceManager.GetString("KEY_DATA_VIEW_TYPE_MID", resourceCulture);
            }
        }

        internal static string KEY_DATA_VIEW_TYPE_MIN {
            get {
                return ResourceManager.GetString("KEY_DATA_VIEW_TYPE_MIN", resourceCulture);
            }
        }

        internal static string KEY_DATA_VIEW_TYPE_MIN_MAX {
            get {
                return ResourceManager.GetString("KEY_DATA_VIEW_TYPE_MIN_MAX", resourceCulture);
            }
        }

        internal static string KEY_DATE_TIME {
            get {
                return ResourceManager.GetString("KEY_DATE_TIME", resourceCulture);
            }
        }

        internal static string KEY_DEVICE_SCAN {
            get {
                return ResourceManager.GetString("KEY_DEVICE_SCAN", resourceCulture);
            }
        }

        internal static string KEY_DEVICE_SCAN_FINISHED {
            get {
                return ResourceManager.GetString("KEY_DEVICE_SCAN_FINISHED", resourceCulture);
            }
        }

        internal static string KEY_DISPLAY_LINES {
            get {
                return ResourceManager.GetString("KEY_DISPLAY_LINES", resourceCulture);
            }
        }

        internal static string KEY_DLG_ABOUT_TITEL {
            get {
                return ResourceManager.GetString("KEY_DLG_ABOUT_TITEL", resourceCulture);
            }
        }

        internal static string KEY_DLG_ANALYSE_FUNC_CHANNEL_NR {
            get {
                return ResourceManager.GetString("KEY_DLG_ANALYSE_FUNC_CHANNEL_NR", resourceCulture);
            }
        }

        internal static string KEY_DLG_ANALYSE_FUNC_CURSOR_A {
            get {
                return ResourceManager.GetString("KEY_DLG_ANALYSE_FUNC_CURSOR_A", resourceCulture);
            }
        }

        internal static string KEY_DLG_ANALYSE_FUNC_CURSOR_A_MINUS_B {
            get {
                return ResourceManager.GetString("KEY_DLG_ANALYSE_FUNC_CURSOR_A_MINUS_B", resourceCulture);
            }
        }

        internal static string KEY_DLG_ANALYSE_FUNC_CURSOR_A_PLUS_B {
            get {
                return ResourceManager.GetString("KEY_DLG_ANALYSE_FUNC_CURSOR_A_PLUS_B", resourceCulture);
            }
        }

        internal static string KEY_DLG_ANALYSE_FUNC_CURSOR_B {
            get {
                return ResourceManager.GetString("KEY_DLG_ANALYSE_FUNC_CURSOR_B", resourceCulture);
            }
        }

        internal static string KEY_DLG_ANALYSE_FUNC_CURSOR_B_MINUS_A {
            get {
                return ResourceManager.GetString("KEY_DLG_ANALYSE_FUNC_CURSOR_B_MINUS_A", resourceCulture);
            }
        }

        internal static string KEY_DLG_ANALYSE_FUNC_DUTY_FACTOR {
            get {
                return ResourceManager.GetString("KEY_DLG_ANALYSE_FUNC_DUTY_FACTOR", resourceCulture);
            }
        }

        internal static string KEY_DLG_ANALYSE_FUNC_FREQUENCY {
            get {
                return ResourceManager.GetString("KEY_DLG_ANALYSE_FUNC_FREQUENCY", resourceCulture);
            }
        }

        internal static string KEY_DLG_ANALYSE_FUNC_INTEGRAL {
            get {
                return ResourceManager.GetString("KEY_DLG_ANALYSE_FUNC_INTEGRAL", resourceCulture);
            }
        }

        internal static string KEY_DLG_ANALYSE_FUNC_MAX {
            get {
                return ResourceManager.GetString("KEY_DLG_ANALYSE_FUNC_MAX", resourceCulture);
            }
        }

        internal static string KEY_DLG_ANALYSE_FUNC_MAX_AB {
            get {
                return ResourceManager.GetString("KEY_DLG_ANALYSE_FUNC_MAX_AB", resourceCulture);
            }
        }

        internal static string KEY_DLG_ANALYSE_FUNC_MEDIAN {
            get {
                return ResourceManager.GetString("KEY_DLG_ANALYSE_FUNC_MEDIAN", resourceCulture);
            }
        }

        internal static string KEY_DLG_ANALYSE_FUNC_MIN {
            get {
                return ResourceManager.GetString("KEY_DLG_ANALYSE_FUNC_MIN", resourceCulture);
            }
        }

        internal static string KEY_DLG_ANALYSE_FUNC_MIN_AB {
            get {
                return ResourceManager.GetString("KEY_DLG_ANALYSE_FUNC_MIN_AB", resourceCulture);
            }
        }

        internal static string KEY_DLG_ANALYSE_FUNC_PULSE {
            get {
                return ResourceManager.GetString("KEY_DLG_ANALYSE_FUNC_PULSE", resourceCulture);
            }
        }

        internal static string KEY_DLG_ANALYSE_FUNC_RMS {
            get {
                return ResourceManager.GetString("KEY_DLG_ANALYSE_FUNC_RMS", resourceCulture);
            }
        }

        internal static string KEY_DLG_ANALYSE_FUNC_TITEL {
            get {
                return ResourceManager.GetString("KEY_DLG_ANALYSE_FUNC_TITEL", resourceCulture);
            }
        }

        internal static string KEY_DLG_BASIC_SETTINGS_CHECKBOX_DECIMAL {
            get {
                return ResourceManager.GetString("KEY_DLG_BASIC_SETTINGS_CHECKBOX_DECIMAL", resourceCulture);
            }
        }

        internal static string KEY_DLG_BASIC_SETTINGS_CHECKBOX_EXPERT {
            get {
                return ResourceManager.GetString("KEY_DLG_BASIC_SETTINGS_CHECKBOX_EXPERT", resourceCulture);
            }
        }

        internal static string KEY_DLG_BASIC_SETTINGS_FILTER {
            get {
                return ResourceManager.GetString("KEY_DLG_BASIC_SETTINGS_FILTER", resourceCulture);
            }
        }

        internal static string KEY_DLG_BASIC_SETTINGS_GROUPING_CHEKBOX {
            get {
                return ResourceManager.GetString("KEY_DLG_BASIC_SETTINGS_GROUPING_CHEKBOX", resourceCulture);
            }
        }

        internal static string KEY_DLG_BASIC_SETTINGS_GROUPING_DECIMAL {
            get {
                return ResourceManager.GetString("KEY_DLG_BASIC_SETTINGS_GROUPING_DECIMAL", resourceCulture);
            }
        }

        internal static string KEY_DLG_BASIC_SETTINGS_GROUPING_Y_AXIS {
            get {
                return ResourceManager.GetString("KEY_DLG_BASIC_SETTINGS_GROUPING_Y_AXIS", resourceCulture);
            }
        }

        internal static string KEY_DLG_BASIC_SETTINGS_GROUPING_Y_AXIS1 {
            get {
                return ResourceManager.GetString("KEY_DLG_BASIC_SETTINGS_GROUPING_Y_AXIS1", resourceCulture);
            }
        }

        internal static string KEY_DLG_BASIC_SETTINGS_GROUPING_Y_AXIS2 {
            get {
                return ResourceManager.GetString("KEY_DLG_BASIC_SETTINGS_GROUPING_Y_AXIS2", resourceCulture);
            }
        }

        internal static string KEY_DLG_BASIC_SETTINGS_GROUPING_Y_AXIS3 {
            get {
                return ResourceManager.GetString("KEY_DLG_BASIC_SETTINGS_GROUPING_Y_AXIS3", resourceCulture);
            }
        }

        internal static string KEY_DLG_BASIC_SETTINGS_LANGUAGE {
            get {
                return ResourceManager.GetString("KEY_DLG_BASIC_SETTINGS_LANGUAGE", resourceCulture);
            }
        }

        internal static string KEY_DLG_BASIC_SETTINGS_LANGUAGE_HINT {
            get {
                return ResourceManager.GetString("KEY_DLG_BASIC_SETTINGS_LANGUAGE_HINT", resourceCulture);
            }
        }

        internal static string KEY_DLG_BASIC_SETTINGS_MEASUREMENT_DIRECTORY {
            get {
                return ResourceManager.GetString("KEY_DLG_BASIC_SETTINGS_MEASUREMENT_DIRECTORY", resourceCulture);
            }
        }

        internal static string KEY_DLG_BASIC_SETTINGS_OPEN_SETTING_FILE {
            get {
                return ResourceManager.GetString("KEY_DLG_BASIC_SETTINGS_OPEN_SETTING_FILE", resourceCulture);
            }
        }

        internal static string KEY_DLG_BASIC_SETTINGS_SAVE_SETTING_FILE {
            get {
                return ResourceManager.GetString("KEY_DLG_BASIC_SETTINGS_SAVE_SETTING_FILE", resourceCulture);
            }
        }

        internal static string KEY_DLG_BASIC_SETTINGS_SCALING_Y_AXIS {
            get {
                return ResourceManager.GetString("KEY_DLG_BASIC_SETTINGS_SCALING_Y_AXIS", resourceCulture);
            }
        }

        internal static string KEY_DLG_BASIC_SETTINGS_SCALING_Y_AXIS1 {
            get {
                return ResourceManager.GetString("KEY_DLG_BASIC_SETTINGS_SCALING_Y_AXIS1", resourceCulture);
            }
        }

        internal static string KEY_DLG_BASIC_SETTINGS_SCALING_Y_AXIS2 {
            get {
                return ResourceManager.GetString("KEY_DLG_BASIC_SETTINGS_SCALING_Y_AXIS2", resourceCulture);
            }
        }

        internal static string KEY_DLG_BASIC_SETTINGS_SETTINGFILE {
            get {
                return ResourceManager.GetString("KEY_DLG_BASIC_SETTINGS_SETTINGFILE", resourceCulture);
            }
        }

        internal static string KEY_DLG_BASIC_SETTINGS_TITEL {
            get {
                return ResourceManager.GetString("KEY_DLG_BASIC_SETTINGS_TITEL", resourceCulture);
            }
        }

        internal static string KEY_DLG_BASIC_SETTINGS_VNC_APPLICATION {
            get {
                return ResourceManager.GetString("KEY_DLG_BASIC_SETTINGS_VNC_APPLICATION", resourceCulture);
            }
        }

        internal static string KEY_DLG_CALC_CHANNEL_ERROR {
            get {
                return ResourceManager.GetString("KEY_DLG_CALC_CHANNEL_ERROR", resourceCulture);
            }
        }

        internal static string KEY_DLG_CALC_CHANNEL_PROP_FORMULA {
            get {
                return ResourceManager.GetString("KEY_DLG_CALC_CHANNEL_PROP_FORMULA", resourceCulture);
            }
        }

        internal static string KEY_DLG_CALC_CHANNEL_PROP_TITEL {
            get {
                return ResourceManager.GetString("KEY_DLG_CALC_CHANNEL_PROP_TITEL", resourceCulture);
            }
        }

        internal static string KEY_DLG_CALC_CHANNEL_PROP_U_MIN {
            get {
                return ResourceManager.GetString("KEY_DLG_CALC_CHANNEL_PROP_U_MIN", resourceCulture);
            }
        }

        internal static string KEY_DLG_CALC_CHANNEL_PROP_UNITS {
            get {
                return ResourceManager.GetString("KEY_DLG_CALC_CHANNEL_PROP_UNITS", resourceCulture);
            }
        }

        internal static string KEY_DLG_CHANNEL_AXIS_PROP_CONNECT_POINTS {
            get {
                return ResourceManager.GetString("KEY_DLG_CHANNEL_AXIS_PROP_CONNECT_POINTS", resourceCulture);
            }
        }

        internal static string KEY_DLG_CHANNEL_AXIS_PROP_GRID {
            get {
                return ResourceManager.GetString("KEY_DLG_CHANNEL_AXIS_PROP_GRID", resourceCulture);
            }
        }

        internal static string KEY_DLG_CHANNEL_AXIS_PROP_GRID_WIDTH {
            get {
                return ResourceManager.GetString("KEY_DLG_CHANNEL_AXIS_PROP_GRID_WIDTH", resourceCulture);
            }
        }

        internal static string KEY_DLG_CHANNEL_AXIS_PROP_GRID_Y {
            get {
                return ResourceManager.GetString("KEY_DLG_CHANNEL_AXIS_PROP_GRID_Y", resourceCulture);
            }
        }

        internal static string KEY_DLG_CHANNEL_AXIS_PROP_NEW_Y {
            get {
                return ResourceManager.GetString("KEY_DLG_CHANNEL_AXIS_PROP_NEW_Y", resourceCulture);
            }
        }

        internal static string KEY_DLG_CHANNEL_AXIS_PROP_TITEL {
            get {
                return ResourceManager.GetString("KEY_DLG_CHANNEL_AXIS_PROP_TITEL", resourceCulture);
            }
        }

        internal static string KEY_DLG_CHANNEL_AXIS_PROP_Y_NR {
            get {
                return ResourceManager.GetString("KEY_DLG_CHANNEL_AXIS_PROP_Y_NR", resourceCulture);
            }
        }

        internal static string KEY_DLG_CHANNEL_PLOT_MODE {
            get {
                return ResourceManager.GetString("KEY_DLG_CHANNEL_PLOT_MODE", resourceCulture);
            }
        }

        internal static string KEY_DLG_CHANNEL_PRIORITY {
            get {
                return ResourceManager.GetString("KEY_DLG_CHANNEL_PRIORITY", resourceCulture);
            }
        }

        internal static string KEY_DLG_CHANNEL_PROP_CHANNEL_PROP {
            get {
                return ResourceManager.GetString("KEY_DLG_CHANNEL_PROP_CHANNEL_PROP", resourceCulture);
            }
        }

        internal static string KEY_DLG_CHANNEL_PROP_DELETE {
            get {
                return ResourceManager.GetString("KEY_DLG_CHANNEL_PROP_DELETE", resourceCulture);
            }
        }

        internal static string KEY_DLG_CHANNEL_PROP_EDIT {
            get {
                return ResourceManager.GetString("KEY_DLG_CHANNEL_PROP_EDIT", resourceCulture);
            }
        }

        internal static string KEY_DLG_CHANNEL_PROP_EDIT_CALC {
            get {
                return ResourceManager.GetString("KEY_DLG_CHANNEL_PROP_EDIT_CALC", resourceCulture);
            }
        }

        internal static string KEY_DLG_CHANNEL_PROP_FILTER {
            get {
                return ResourceManager.GetString("KEY_DLG_CHANNEL_PROP_FILTER", resourceCulture);
            }
        }

        internal static string KEY_DLG_CHANNEL_PROP_NAME {
            get {
                return ResourceManager.GetString("KEY_DLG_CHANNEL_PROP_NAME", resourceCulture);
            }
        }

        internal static string KEY_DLG_CHANNEL_PROP_NEW_CALC_CHANNEL {
            get {
                return ResourceManager.GetString("KEY_DLG_CHANNEL_PROP_NEW_CALC_CHANNEL", resourceCulture);
            }
        }

        internal static string KEY_DLG_CHANNEL_PROP_NEW_DATA_CHANNEL {
            get {
                return ResourceManager.GetString("KEY_DLG_CHANNEL_PROP_NEW_DATA_CHANNEL", resourceCulture);
            }
        }

        internal static string KEY_DLG_CHANNEL_PROP_NEW_DATA_CHANNEL_HINT {
            get {
                return ResourceManager.GetString("KEY_DLG_CHANNEL_PROP_NEW_DATA_CHANNEL_HINT", resourceCulture);
            }
        }

        internal static string KEY_DLG_CHANNEL_PROP_PAST_TEXT {
            get {
                return ResourceManager.GetString("KEY_DLG_CHANNEL_PROP_PAST_TEXT", resourceCulture);
            }
        }

        internal static string KEY_DLG_CHANNEL_PROP_TITEL {
            get {
                return ResourceManager.GetString("KEY_DLG_CHANNEL_PROP_TITEL", resourceCulture);
            }
        }

        internal static string KEY_DLG_COMMENT_CENTER_HINT {
            get {
                return ResourceManager.GetString("KEY_DLG_COMMENT_CENTER_HINT", resourceCulture);
            }
        }

        internal static string KEY_DLG_COMMENT_COPY {
            get {
                return ResourceManager.GetString("KEY_DLG_COMMENT_COPY", resourceCulture);
            }
        }

        internal static string KEY_DLG_COMMENT_COPY_HINT {
            get {
                return ResourceManager.GetString("KEY_DLG_COMMENT_COPY_HINT", resourceCulture);
            }
        }

        internal static string KEY_DLG_COMMENT_CUT {
            get {
                return ResourceManager.GetString("KEY_DLG_COMMENT_CUT", resourceCulture);
            }
        }

        internal static string KEY_DLG_COMMENT_CUT_HINT {
            get {
                return ResourceManager.GetString("KEY_DLG_COMMENT_CUT_HINT", resourceCulture);
            }
        }

        internal static string KEY_DLG_COMMENT_LEFT_HINT {
            get {
                return ResourceManager.GetString("KEY_DLG_COMMENT_LEFT_HINT", resourceCulture);
            }
        }

        internal static string KEY_DLG_COMMENT_MENU_DATA {
            get {
                return ResourceManager.GetString("KEY_DLG_COMMENT_MENU_DATA", resourceCulture);
            }
        }

        internal static string KEY_DLG_COMMENT_MENU_FONT {
            get {
                return ResourceManager.GetString("KEY_DLG_COMMENT_MENU_FONT", resourceCulture);
            }
        }

        internal static string KEY_DLG_COMMENT_MENU_FONT_HINT {
            get {
                return ResourceManager.GetString("KEY_DLG_COMMENT_MENU_FONT_HINT", resourceCulture);
            }
        }

        internal static string KEY_DLG_COMMENT_MENU_INSERT_IMAGE {
            get {
                return ResourceManager.GetString("KEY_DLG_COMMENT_MENU_INSERT_IMAGE", resourceCulture);
            }
        }

        internal static string KEY_DLG_COMMENT_MENU_INSERT_IMAGE_HINT {
            get {
                return ResourceManager.GetString("KEY_DLG_COMMENT_MENU_INSERT_IMAGE_HINT", resourceCulture);
            }
        }

        internal static string KEY_DLG_COMMENT_MENU_OPEN {
            get {
                return ResourceManager.GetString("KEY_DLG_COMMENT_MENU_OPEN", resourceCulture);
            }
        }

        internal static string KEY_DLG_COMMENT_MENU_OPEN_HINT {
            get {
                return ResourceManager.GetString("KEY_DLG_COMMENT_MENU_OPEN_HINT", resourceCulture);
            }
        }

        internal static string KEY_DLG_COMMENT_MENU_OPTION {
            get {
                return ResourceManager.GetString("KEY_DLG_COMMENT_MENU_OPTION", resourceCulture);
            }
        }

        internal static string KEY_DLG_COMMENT_MENU_SAVE {
            get {
                return ResourceManager.GetString("KEY_DLG_COMMENT_MENU_SAVE", resourceCulture);
            }
        }

        internal static string KEY_DLG_COMMENT_MENU_SAVE_HINT {
            get {
                return ResourceManager.GetString("KEY_DLG_COMMENT_MENU_SAVE_HINT", resourceCulture);
            }
        }

        internal static string KEY_DLG_COMMENT_PASTE {
            get {
                return ResourceManager.GetString("KEY_DLG_COMMENT_PASTE", resourceCulture);
            }
        }

        internal static string KEY_DLG_COMMENT_PASTE_HINT {
            get {
                return ResourceManager.GetString("KEY_DLG_COMMENT_PASTE_HINT", resourceCulture);
            }
        }

        internal static string KEY_DLG_COMMENT_RIGHT_HINT {
            get {
                return ResourceManager.GetString("KEY_DLG_COMMENT_RIGHT_HINT", resourceCulture);
            }
        }

        internal static string KEY_DLG_COMMENT_TITLE {
            get {
                return ResourceManager.GetString("KEY_DLG_COMMENT_TITLE", resourceCulture);
            }
        }

        internal static string KEY_DLG_COMMUNICATION_ETHERNET {
            get {
                return ResourceManager.GetString("KEY_DLG_COMMUNICATION_ETHERNET", resourceCulture);
            }
        }

        internal static string KEY_DLG_COMMUNICATION_ETHERNET_ADR {
            get {
                return ResourceManager.GetString("KEY_DLG_COMMUNICATION_ETHERNET_ADR", resourceCulture);
            }
        }

        internal static string KEY_DLG_COMMUNICATION_ETHERNET_ASK_ADR {
            get {
                return ResourceManager.GetString("KEY_DLG_COMMUNICATION_ETHERNET_ASK_ADR", resourceCulture);
            }
        }

        internal static string KEY_DLG_COMMUNICATION_ETHERNET_SETTINGS {
            get {
                return ResourceManager.GetString("KEY_DLG_COMMUNICATION_ETHERNET_SETTINGS", resourceCulture);
            }
        }

        internal static string KEY_DLG_COMMUNICATION_ETHERNET_TIMEOUT {
            get {
                return ResourceManager.GetString("KEY_DLG_COMMUNICATION_ETHERNET_TIMEOUT", resourceCulture);
            }
        }

        internal static string KEY_DLG_COMMUNICATION_MEDIUM {
            get {
                return ResourceManager.GetString("KEY_DLG_COMMUNICATION_MEDIUM", resourceCulture);
            }
        }

        internal static string KEY_DLG_COMMUNICATION_PORT1 {
            get {
                return ResourceManager.GetString("KEY_DLG_COMMUNICATION_PORT1", resourceCulture);
            }
        }

        internal static string KEY_DLG_COMMUNICATION_PORT2 {
            get {
                return ResourceManager.GetString("KEY_DLG_COMMUNICATION_PORT2", resourceCulture);
            }
        }

        internal static string KEY_DLG_COMMUNICATION_TITEL {
            get {
                return ResourceManager.GetString("KEY_DLG_COMMUNICATION_TITEL", resourceCulture);
            }
        }

        internal static string KEY_DLG_COMMUNICATION_USB {
            get {
                return ResourceManager.GetString("KEY_DLG_COMMUNICATION_USB", resourceCulture);
            }
        }

        internal static string KEY_DLG_CURSOR_PROP_BIG {
            get {
                return ResourceManager.GetString("KEY_DLG_CURSOR_PROP_BIG", resourceCulture);
            }
        }

        internal static string KEY_DLG_CURSOR_PROP_CHECK_DIRECTION {
            get {
                return ResourceManager.GetString("KEY_DLG_CURSOR_PROP_CHECK_DIRECTION", resourceCulture);
            }
        }

        internal static string KEY_DLG_CURSOR_PROP_CROSS {
            get {
                return ResourceManager.GetString("KEY_DLG_CURSOR_PROP_CROSS", resourceCulture);
            }
        }

        internal static string KEY_DLG_CURSOR_PROP_SMALL {
            get {
                return ResourceManager.GetString("KEY_DLG_CURSOR_PROP_SMALL", resourceCulture);
            }
        }

        internal static string KEY_DLG_CURSOR_PROP_THICKNESS {
            get {
                return ResourceManager.GetString("KEY_DLG_CURSOR_PROP_THICKNESS", resourceCulture);
            }
        }

        internal static string KEY_DLG_CURSOR_PROP_TITEL {
            get {
                return ResourceManager.GetString("KEY_DLG_CURSOR_PROP_TITEL", resourceCulture);
            }
        }

        internal static string KEY_DLG_DETAILS_LEGEND_TITEL {
            get {
                return ResourceManager.GetString("KEY_DLG_DETAILS_LEGEND_TITEL", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_LANGUAGE_LANGUAGE {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_LANGUAGE_LANGUAGE", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_LANGUAGE_SENT {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_LANGUAGE_SENT", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_LANGUAGE_TITEL {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_LANGUAGE_TITEL", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_AUX_SEN {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_AUX_SEN", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_AUX_SENS {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_AUX_SENS", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_CHANGE_MESSAGE {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_CHANGE_MESSAGE", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_DEST {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_DEST", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_DEVICE_CURRENT {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_DEVICE_CURRENT", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_DEVICE_DIR_DEVICE {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_DEVICE_DIR_DEVICE", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_DEVICE_DIR_SD {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_DEVICE_DIR_SD", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_DEVICE_DIR_USB {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_DEVICE_DIR_USB", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_DEVICE_FILE {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_DEVICE_FILE", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_DEVICE_PRJ {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_DEVICE_PRJ", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_DISP_CURVE_GRID {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_DISP_CURVE_GRID", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_DISP_CURVE_GRID_ACTIVE {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_DISP_CURVE_GRID_ACTIVE", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_DISP_CURVE_GRID_INACTIVE {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_DISP_CURVE_GRID_INACTIVE", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_TIME {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_TIME", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_TIME_60S {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_TIME_60S", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_TIME_6M {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_TIME_6M", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_TIME_6S {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_TIME_6S", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_X {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_X", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_X_AUTO {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_X_AUTO", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_X_SETTING {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_X_SETTING", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_XY {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_XY", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_XY_ALL {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_XY_ALL", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_XY_EXC {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_XY_EXC", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_XY_INACTIVE {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_DISP_CURVE_SCAL_XY_INACTIVE", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_DISP_NUM_2COL {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_DISP_NUM_2COL", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_DISP_NUM_2COL_FS {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_DISP_NUM_2COL_FS", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_DISP_NUM_2COL_MAX {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_DISP_NUM_2COL_MAX", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_DISP_NUM_2COL_MIN {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_DISP_NUM_2COL_MIN", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_DISP_VIEW {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_DISP_VIEW", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_DISP_VIEW_BARGRAPH {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_DISP_VIEW_BARGRAPH", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_DISP_VIEW_CURVE {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_DISP_VIEW_CURVE", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_DISP_VIEW_MANO {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_DISP_VIEW_MANO", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_DISP_VIEW_NUM4 {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_DISP_VIEW_NUM4", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_DISP_VIEW_NUM8 {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_DISP_VIEW_NUM8", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_FCU_CALIBRATION {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_FCU_CALIBRATION", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_FCU_CALIBRATION_FACTOR {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_FCU_CALIBRATION_FACTOR", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_FCU_CALIBRATION_RANGE_FROM {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_FCU_CALIBRATION_RANGE_FROM", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_FCU_CALIBRATION_RANGE_TO {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_FCU_CALIBRATION_RANGE_TO", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_FCU_DEST_DEVICE {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_FCU_DEST_DEVICE", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_FCU_DEST_FILE {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_FCU_DEST_FILE", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_FCU_DEVICE {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_FCU_DEVICE", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_FCU_FACTOR {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_FCU_FACTOR", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_FCU_MEASURE_TYPE {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_FCU_MEASURE_TYPE", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_FCU_MEASURE_TYPE_SCF {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_FCU_MEASURE_TYPE_SCF", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_FCU_MEASURE_TYPE_SCRPM {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_FCU_MEASURE_TYPE_SCRPM", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_FCU_MEASURE_TYPE_SCVF {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_FCU_MEASURE_TYPE_SCVF", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_FCU_MEASURE_TYPE_TYPE {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_FCU_MEASURE_TYPE_TYPE", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_FCU_SOURCE_DEVICE {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_FCU_SOURCE_DEVICE", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_FCU_SOURCE_FILE {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_FCU_SOURCE_FILE", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_FILE {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_FILE", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_FILE_PROP {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_FILE_PROP", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_FILE_PROP_MEASURE {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_FILE_PROP_MEASURE", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_MEM {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_MEM", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_MEMORY {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_MEMORY", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_NEW_PRJ {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_NEW_PRJ", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_PRJ_MEASURE {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_PRJ_MEASURE", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_PRJ_VIEW {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_PRJ_VIEW", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_PROJECT {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_PROJECT", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_READ {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_READ", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_REC {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_REC", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_REC_MEM {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_REC_MEM", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_RECORD {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_RECORD", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_SCM_ACT {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_SCM_ACT", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_SCM_AUTO_OFF {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_SCM_AUTO_OFF", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_SCM_AUTO_OFF_OFF {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_SCM_AUTO_OFF_OFF", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_SCM_AUX_SENSOR {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_SCM_AUX_SENSOR", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_SCM_COUNT_CHANNEL {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_SCM_COUNT_CHANNEL", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_SCM_COUNT_SENSOR {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_SCM_COUNT_SENSOR", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_SCM_DEST_DEVICE {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_SCM_DEST_DEVICE", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_SCM_DEST_FILE {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_SCM_DEST_FILE", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_SCM_DEVICE {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_SCM_DEVICE", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_SCM_DEVICE_TYPE {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_SCM_DEVICE_TYPE", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_SCM_DEVICE_TYPE_ANALOG {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_SCM_DEVICE_TYPE_ANALOG", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_SCM_DEVICE_TYPE_CAN {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_SCM_DEVICE_TYPE_CAN", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_SCM_DEVICE_UNIT {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_SCM_DEVICE_UNIT", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_SCM_DISPLAY {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_SCM_DISPLAY", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_SCM_DISPLAY_CONTRAST {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_SCM_DISPLAY_CONTRAST", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_SCM_DISPLAY_LIGHT {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_SCM_DISPLAY_LIGHT", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_SCM_DISPLAY_LIGHT_ON {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_SCM_DISPLAY_LIGHT_ON", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_SCM_DISPLAY_LINE {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_SCM_DISPLAY_LINE", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_SCM_DISPLAY_LINE_ADD {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_SCM_DISPLAY_LINE_ADD", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_SCM_DISPLAY_LINE_CHANNEL {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_SCM_DISPLAY_LINE_CHANNEL", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_SCM_DISPLAY_LINE_DIFF {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_SCM_DISPLAY_LINE_DIFF", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_SCM_DISPLAY_LINE_FORMULA {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_SCM_DISPLAY_LINE_FORMULA", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_SCM_DISPLAY_LINE_MUL {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_SCM_DISPLAY_LINE_MUL", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_SCM_DISPLAY_LINE_NO {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_SCM_DISPLAY_LINE_NO", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_SCM_DISPLAY_MEASURE {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_SCM_DISPLAY_MEASURE", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_SCM_FS {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_SCM_FS", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_SCM_MAX {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_SCM_MAX", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_SCM_MAX_COUNT_CHANNEL {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_SCM_MAX_COUNT_CHANNEL", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_SCM_MAX_COUNT_SENSOR {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_SCM_MAX_COUNT_SENSOR", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_SCM_MIN {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_SCM_MIN", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_SCM_SOURCE_DEVICE {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_SCM_SOURCE_DEVICE", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_SCM_SOURCE_FILE {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_SCM_SOURCE_FILE", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_SCM_TEMP {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_SCM_TEMP", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_SEND {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_SEND", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_SOURCE {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_SOURCE", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_TITEL {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_TITEL", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_PROP_UNIT_DISPLAY {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_PROP_UNIT_DISPLAY", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_READ_OUT_MEASURE {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_READ_OUT_MEASURE", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_READ_OUT_MESSAGE_DIRECTORY {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_READ_OUT_MESSAGE_DIRECTORY", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_READ_OUT_MESSAGE_DONE {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_READ_OUT_MESSAGE_DONE", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_READ_OUT_MESSAGE_NO_CONNECTION {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_READ_OUT_MESSAGE_NO_CONNECTION", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_READ_OUT_MESSAGE_NO_TRANSFER {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_READ_OUT_MESSAGE_NO_TRANSFER", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_READ_OUT_MESSAGE_TRANSFER {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_READ_OUT_MESSAGE_TRANSFER", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_READ_OUT_RADIO_ALL {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_READ_OUT_RADIO_ALL", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_READ_OUT_RADIO_ALL_HINT {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_READ_OUT_RADIO_ALL_HINT", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_READ_OUT_RADIO_SELECT {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_READ_OUT_RADIO_SELECT", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_READ_OUT_RADIO_SELECT_HINT {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_READ_OUT_RADIO_SELECT_HINT", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_READ_OUT_TITEL {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_READ_OUT_TITEL", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_SELECTION_LABEL_TEXT {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_SELECTION_LABEL_TEXT", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_SELECTION_TITEL {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_SELECTION_TITEL", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_START_ONLINE_IGNORE_MAX_TIME {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_START_ONLINE_IGNORE_MAX_TIME", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_START_ONLINE_LOAD_VIEW {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_START_ONLINE_LOAD_VIEW", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_START_ONLINE_LOAD_VIEW_BTN {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_START_ONLINE_LOAD_VIEW_BTN", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_START_ONLINE_MEASURE_TIME {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_START_ONLINE_MEASURE_TIME", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_START_ONLINE_POINT_TITEL {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_START_ONLINE_POINT_TITEL", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_START_ONLINE_PRJ {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_START_ONLINE_PRJ", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_START_ONLINE_PRJ_NAME {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_START_ONLINE_PRJ_NAME", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_START_ONLINE_PRJ_TITEL {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_START_ONLINE_PRJ_TITEL", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_START_ONLINE_TITEL {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_START_ONLINE_TITEL", resourceCulture);
            }
        }

        internal static string KEY_DLG_DEVICE_START_ONLINE_TRANS_RATE {
            get {
                return ResourceManager.GetString("KEY_DLG_DEVICE_START_ONLINE_TRANS_RATE", resourceCulture);
            }
        }

        internal static string KEY_DLG_FILE_MANAGER_ADD_NEW_SPC {
            get {
                return ResourceManager.GetString("KEY_DLG_FILE_MANAGER_ADD_NEW_SPC", resourceCulture);
            }
        }

        internal static string KEY_DLG_FILE_MANAGER_ARCHIVING_ON_REMOTE {
            get {
                return ResourceManager.GetString("KEY_DLG_FILE_MANAGER_ARCHIVING_ON_REMOTE", resourceCulture);
            }
        }

        internal static string KEY_DLG_FILE_MANAGER_COLUMN_DATE {
            get {
                return ResourceManager.GetString("KEY_DLG_FILE_MANAGER_COLUMN_DATE", resourceCulture);
            }
        }

        internal static string KEY_DLG_FILE_MANAGER_COLUMN_METHOD {
            get {
                return ResourceManager.GetString("KEY_DLG_FILE_MANAGER_COLUMN_METHOD", resourceCulture);
            }
        }

        internal static string KEY_DLG_FILE_MANAGER_COLUMN_NAME {
            get {
                return ResourceManager.GetString("KEY_DLG_FILE_MANAGER_COLUMN_NAME", resourceCulture);
            }
        }

        internal static string KEY_DLG_FILE_MANAGER_COLUMN_SIZE {
            get {
                return ResourceManager.GetString("KEY_DLG_FILE_MANAGER_COLUMN_SIZE", resourceCulture);
            }
        }

        internal static string KEY_DLG_FILE_MANAGER_COMPRESSING {
            get {
                return ResourceManager.GetString("KEY_DLG_FILE_MANAGER_COMPRESSING", resourceCulture);
            }
        }

        internal static string KEY_DLG_FILE_MANAGER_COPY_FILE_EXC {
            get {
                return ResourceManager.GetString("KEY_DLG_FILE_MANAGER_COPY_FILE_EXC", resourceCulture);
            }
        }

        internal static string KEY_DLG_FILE_MANAGER_EXPORT_SPC {
            get {
                return ResourceManager.GetString("KEY_DLG_FILE_MANAGER_EXPORT_SPC", resourceCulture);
            }
        }

        internal static string KEY_DLG_FILE_MANAGER_EXTRACTING_TO_REMOTE {
            get {
                return ResourceManager.GetString("KEY_DLG_FILE_MANAGER_EXTRACTING_TO_REMOTE", resourceCulture);
            }
        }

        internal static string KEY_DLG_FILE_MANAGER_HEADLINE_CONNECTED_DEVICE {
            get {
                return ResourceManager.GetString("KEY_DLG_FILE_MANAGER_HEADLINE_CONNECTED_DEVICE", resourceCulture);
            }
        }

        internal static string KEY_DLG_FILE_MANAGER_HEADLINE_FILE_MANAGER {
            get {
                return ResourceManager.GetString("KEY_DLG_FILE_MANAGER_HEADLINE_FILE_MANAGER", resourceCulture);
            }
        }

        internal static string KEY_DLG_FILE_MANAGER_HEADLINE_WORKING_SPACE {
            get {
                return ResourceManager.GetString("KEY_DLG_FILE_MANAGER_HEADLINE_WORKING_SPACE", resourceCulture);
            }
        }

        internal static string KEY_DLG_FILE_MANAGER_IMPORT_SPC {
            get {
                return ResourceManager.GetString("KEY_DLG_FILE_MANAGER_IMPORT_SPC", resourceCulture);
            }
        }

        internal static string KEY_DLG_FILE_MANAGER_INVALID_CHARACTER_IN_SPC {
            get {
                return ResourceManager.GetString("KEY_DLG_FILE_MANAGER_INVALID_CHARACTER_IN_SPC", resourceCulture);
            }
        }

        internal static string KEY_DLG_FILE_MANAGER_SEARCH_DEVICES {
            get {
                return ResourceManager.GetString("KEY_DLG_FILE_MANAGER_SEARCH_DEVICES", resourceCulture);
            }
        }

        internal static string KEY_DLG_FILE_MANAGER_SEVEN_ZIP_EXC {
            get {
                return ResourceManager.GetString("KEY_DLG_FILE_MANAGER_SEVEN_ZIP_EXC", resourceCulture);
            }
        }

        internal static string KEY_DLG_FILE_MANAGER_SPC_TRANSFER_FAILED {
            get {
                return ResourceManager.GetString("KEY_DLG_FILE_MANAGER_SPC_TRANSFER_FAILED", resourceCulture);
            }
        }

        internal static string KEY_DLG_FILE_MANAGER_TITLE {
            get {
                return ResourceManager.GetString("KEY_DLG_FILE_MANAGER_TITLE", resourceCulture);
            }
        }

        internal static string KEY_DLG_FILE_MANAGER_TRANSFER_SUCCESSFUL {
            get {
                return ResourceManager.GetString("KEY_DLG_FILE_MANAGER_TRANSFER_SUCCESSFUL", resourceCulture);
            }
        }

        internal static string KEY_DLG_FILE_MANAGER_TRANSFERING_FROM_REMOTE {
            get {
                return ResourceManager.GetString("KEY_DLG_FILE_MANAGER_TRANSFERING_FROM_REMOTE", resourceCulture);
            }
        }

        internal static string KEY_DLG_FILE_MANAGER_TRANSFERING_TO_REMOTE {
            get {
                return ResourceManager.GetString("KEY_DLG_FILE_MANAGER_TRANSFERING_TO_REMOTE", resourceCulture);
            }
        }

        internal static string KEY_DLG_FILE_MANAGER_UNCOMPRESSING {
            get {
                return ResourceManager.GetString("KEY_DLG_FILE_MANAGER_UNCOMPRESSING", resourceCulture);
            }
        }

        internal static string KEY_DLG_FILE_MANAGER_WARNING_LOCATION_TYPE_ERROR {
            get {
                return ResourceManager.GetString("KEY_DLG_FILE_MANAGER_WARNING_LOCATION_TYPE_ERROR", resourceCulture);
            }
        }

        internal static string KEY_DLG_FILE_MANAGER_WARNING_PATH_ERROR {
            get {
                return ResourceManager.GetString("KEY_DLG_FILE_MANAGER_WARNING_PATH_ERROR", resourceCulture);
            }
        }

        internal static string KEY_DLG_FILE_MANAGER_WARNING_SELECTED_TYPE_ERROR {
            get {
                return ResourceManager.GetString("KEY_DLG_FILE_MANAGER_WARNING_SELECTED_TYPE_ERROR", resourceCulture);
            }
        }

        internal static string KEY_DLG_FILE_MANAGER_WORKSPACE_NOT_VALID {
            get {
                return ResourceManager.GetString("KEY_DLG_FILE_MANAGER_WORKSPACE_NOT_VALID", resourceCulture);
            }
        }

        internal static string KEY_DLG_FILTER_BASIC_FUNC_ACT_FILTER {
            get {
                return ResourceManager.GetString("KEY_DLG_FILTER_BASIC_FUNC_ACT_FILTER", resourceCulture);
            }
        }

        internal static string KEY_DLG_FILTER_BASIC_FUNC_SMOOTH {
            get {
                return ResourceManager.GetString("KEY_DLG_FILTER_BASIC_FUNC_SMOOTH", resourceCulture);
            }
        }

        internal static string KEY_DLG_FILTER_BASIC_FUNC_TITEL {
            get {
                return ResourceManager.GetString("KEY_DLG_FILTER_BASIC_FUNC_TITEL", resourceCulture);
            }
        }

        internal static string KEY_DLG_FILTER_FUNC_BANDPASS {
            get {
                return ResourceManager.GetString("KEY_DLG_FILTER_FUNC_BANDPASS", resourceCulture);
            }
        }

        internal static string KEY_DLG_FILTER_FUNC_BANDSTOP {
            get {
                return ResourceManager.GetString("KEY_DLG_FILTER_FUNC_BANDSTOP", resourceCulture);
            }
        }

        internal static string KEY_DLG_FILTER_FUNC_FILTER_TYP {
            get {
                return ResourceManager.GetString("KEY_DLG_FILTER_FUNC_FILTER_TYP", resourceCulture);
            }
        }

        internal static string KEY_DLG_FILTER_FUNC_FUNCTIONS {
            get {
                return ResourceManager.GetString("KEY_DLG_FILTER_FUNC_FUNCTIONS", resourceCulture);
            }
        }

        internal static string KEY_DLG_FILTER_FUNC_HIGHPASS {
            get {
                return ResourceManager.GetString("KEY_DLG_FILTER_FUNC_HIGHPASS", resourceCulture);
            }
        }

        internal static string KEY_DLG_FILTER_FUNC_LOWPASS {
            get {
                return ResourceManager.GetString("KEY_DLG_FILTER_FUNC_LOWPASS", resourceCulture);
            }
        }

        internal static string KEY_DLG_FILTER_FUNC_PREVIEW {
            get {
                return ResourceManager.GetString("KEY_DLG_FILTER_FUNC_PREVIEW", resourceCulture);
            }
        }

        internal static string KEY_DLG_FILTER_FUNC_TITEL {
            get {
                return ResourceManager.GetString("KEY_DLG_FILTER_FUNC_TITEL", resourceCulture);
            }
        }

        internal static string KEY_DLG_INTERVALL_INTERVALL {
            get {
                return ResourceManager.GetString("KEY_DLG_INTERVALL_INTERVALL", resourceCulture);
            }
        }

        internal static string KEY_DLG_INTERVALL_REPEAT {
            get {
                return ResourceManager.GetString("KEY_DLG_INTERVALL_REPEAT", resourceCulture);
            }
        }

        internal static string KEY_DLG_INTERVALL_TITEL {
            get {
                return ResourceManager.GetString("KEY_DLG_INTERVALL_TITEL", resourceCulture);
            }
        }

        internal static string KEY_DLG_LINE_PROP_DELETE {
            get {
                return ResourceManager.GetString("KEY_DLG_LINE_PROP_DELETE", resourceCulture);
            }
        }

        internal static string KEY_DLG_LINE_PROP_PROPERTIES {
            get {
                return ResourceManager.GetString("KEY_DLG_LINE_PROP_PROPERTIES", resourceCulture);
            }
        }

        internal static string KEY_DLG_LINE_PROP_THICKNESS {
            get {
                return ResourceManager.GetString("KEY_DLG_LINE_PROP_THICKNESS", resourceCulture);
            }
        }

        internal static string KEY_DLG_LINE_PROP_TITEL {
            get {
                return ResourceManager.GetString("KEY_DLG_LINE_PROP_TITEL", resourceCulture);
            }
        }

        internal static string KEY_DLG_NEW_FILE_MESSAGE_FRAME {
            get {
                return ResourceManager.GetString("KEY_DLG_NEW_FILE_MESSAGE_FRAME", resourceCulture);
            }
        }

        internal static string KEY_DLG_NEW_FILE_MESSAGE_TITLE {
            get {
                return ResourceManager.GetString("KEY_DLG_NEW_FILE_MESSAGE_TITLE", resourceCulture);
            }
        }

        internal static string KEY_DLG_SENSOR_CMP_SENSOR_CONNECT {
            get {
                return ResourceManager.GetString("KEY_DLG_SENSOR_CMP_SENSOR_CONNECT", resourceCulture);
            }
        }

        internal static string KEY_DLG_SENSOR_CMP_SENSOR_PRJ {
            get {
                return ResourceManager.GetString("KEY_DLG_SENSOR_CMP_SENSOR_PRJ", resourceCulture);
            }
        }

        internal static string KEY_DLG_SENSOR_CMP_TITEL {
            get {
                return ResourceManager.GetString("KEY_DLG_SENSOR_CMP_TITEL", resourceCulture);
            }
        }

        internal static string KEY_DLG_SEQ_AUTO_START {
            get {
                return ResourceManager.GetString("KEY_DLG_SEQ_AUTO_START", resourceCulture);
            }
        }

        internal static string KEY_DLG_SEQ_BTN_BUTTON {
            get {
                return ResourceManager.GetString("KEY_DLG_SEQ_BTN_BUTTON", resourceCulture);
            }
        }

        internal static string KEY_DLG_SEQ_BTN_CONFIG {
            get {
                return ResourceManager.GetString("KEY_DLG_SEQ_BTN_CONFIG", resourceCulture);
            }
        }

        internal static string KEY_DLG_SEQ_BTN_FRAME {
            get {
                return ResourceManager.GetString("KEY_DLG_SEQ_BTN_FRAME", resourceCulture);
            }
        }

        internal static string KEY_DLG_SEQ_BTN_TITLE {
            get {
                return ResourceManager.GetString("KEY_DLG_SEQ_BTN_TITLE", resourceCulture);
            }
        }

        internal static string KEY_DLG_SEQ_DEVICE_TYPE {
            get {
                return ResourceManager.GetString("KEY_DLG_SEQ_DEVICE_TYPE", resourceCulture);
            }
        }

        internal static string KEY_DLG_SEQ_ERROR_NO_AUTO_SAVE_FILE {
            get {
                return ResourceManager.GetString("KEY_DLG_SEQ_ERROR_NO_AUTO_SAVE_FILE", resourceCulture);
            }
        }

        internal static string KEY_DLG_SEQ_ERROR_NO_INTEVALL {
            get {
                return ResourceManager.GetString("KEY_DLG_SEQ_ERROR_NO_INTEVALL", resourceCulture);
            }
        }

        internal static string KEY_DLG_SEQ_ERROR_NO_PRJ_FILE {
            get {
                return ResourceManager.GetString("KEY_DLG_SEQ_ERROR_NO_PRJ_FILE", resourceCulture);
            }
        }

        internal static string KEY_DLG_SEQ_ERROR_NO_SEQ_NAME {
            get {
                return ResourceManager.GetString("KEY_DLG_SEQ_ERROR_NO_SEQ_NAME", resourceCulture);
            }
        }

        internal static string KEY_DLG_SEQ_FRAME {
            get {
                return ResourceManager.GetString("KEY_DLG_SEQ_FRAME", resourceCulture);
            }
        }

        internal static string KEY_DLG_SEQ_INTERVALL_CONTROL {
            get {
                return ResourceManager.GetString("KEY_DLG_SEQ_INTERVALL_CONTROL", resourceCulture);
            }
        }

        internal static string KEY_DLG_SEQ_INTERVALL_CONTROL_CONFIG {
            get {
                return ResourceManager.GetString("KEY_DLG_SEQ_INTERVALL_CONTROL_CONFIG", resourceCulture);
            }
        }

        internal static string KEY_DLG_SEQ_INTERVALL_CONTROL_MULTI {
            get {
                return ResourceManager.GetString("KEY_DLG_SEQ_INTERVALL_CONTROL_MULTI", resourceCulture);
            }
        }

        internal static string KEY_DLG_SEQ_INTERVALL_CONTROL_SINGLE {
            get {
                return ResourceManager.GetString("KEY_DLG_SEQ_INTERVALL_CONTROL_SINGLE", resourceCulture);
            }
        }

        internal static string KEY_DLG_SEQ_LINK {
            get {
                return ResourceManager.GetString("KEY_DLG_SEQ_LINK", resourceCulture);
            }
        }

        internal static string KEY_DLG_SEQ_MEASURE_TYPE {
            get {
                return ResourceManager.GetString("KEY_DLG_SEQ_MEASURE_TYPE", resourceCulture);
            }
        }

        internal static string KEY_DLG_SEQ_NAME {
            get {
                return ResourceManager.GetString("KEY_DLG_SEQ_NAME", resourceCulture);
            }
        }

        internal static string KEY_DLG_SEQ_ONLINE_MEASURE {
            get {
                return ResourceManager.GetString("KEY_DLG_SEQ_ONLINE_MEASURE", resourceCulture);
            }
        }

        internal static string KEY_DLG_SEQ_ONLINE_PRJ_MEASURE {
            get {
                return ResourceManager.GetString("KEY_DLG_SEQ_ONLINE_PRJ_MEASURE", resourceCulture);
            }
        }

        internal static string KEY_DLG_SEQ_PROTOCOL {
            get {
                return ResourceManager.GetString("KEY_DLG_SEQ_PROTOCOL", resourceCulture);
            }
        }

        internal static string KEY_DLG_SEQ_PROTOCOL_CONFIG {
            get {
                return ResourceManager.GetString("KEY_DLG_SEQ_PROTOCOL_CONFIG", resourceCulture);
            }
        }

        internal static string KEY_DLG_SEQ_PROTOCOL_PRINT {
            get {
                return ResourceManager.GetString("KEY_DLG_SEQ_PROTOCOL_PRINT", resourceCulture);
            }
        }

        internal static string KEY_DLG_SEQ_SAVE {
            get {
                return ResourceManager.GetString("KEY_DLG_SEQ_SAVE", resourceCulture);
            }
        }

        internal static string KEY_DLG_SEQ_START {
            get {
                return ResourceManager.GetString("KEY_DLG_SEQ_START", resourceCulture);
            }
        }

        internal static string KEY_DLG_SEQ_STOP {
            get {
                return ResourceManager.GetString("KEY_DLG_SEQ_STOP", resourceCulture);
            }
        }

        internal static string KEY_DLG_SEQ_STOP_MANUEL {
            get {
                return ResourceManager.GetString("KEY_DLG_SEQ_STOP_MANUEL", resourceCulture);
            }
        }

        internal static string KEY_DLG_SEQ_STOP_TIME {
            get {
                return ResourceManager.GetString("KEY_DLG_SEQ_STOP_TIME", resourceCulture);
            }
        }

        internal static string KEY_DLG_SEQ_TITEL {
            get {
                return ResourceManager.GetString("KEY_DLG_SEQ_TITEL", resourceCulture);
            }
        }

        internal static string KEY_DLG_SEQ_VIEW_BAR {
            get {
                return ResourceManager.GetString("KEY_DLG_SEQ_VIEW_BAR", resourceCulture);
            }
        }

        internal static string KEY_DLG_SEQ_VIEW_GAUGE {
            get {
                return ResourceManager.GetString("KEY_DLG_SEQ_VIEW_GAUGE", resourceCulture);
            }
        }

        internal static string KEY_DLG_SEQ_VIEW_GRAPH {
            get {
                return ResourceManager.GetString("KEY_DLG_SEQ_VIEW_GRAPH", resourceCulture);
            }
        }

        internal static string KEY_DLG_SEQ_VIEW_SCOPE {
            get {
                return ResourceManager.GetString("KEY_DLG_SEQ_VIEW_SCOPE", resourceCulture);
            }
        }

        internal static string KEY_DLG_SEQ_VIEW_TYPE {
            get {
                return ResourceManager.GetString("KEY_DLG_SEQ_VIEW_TYPE", resourceCulture);
            }
        }

        internal static string KEY_DLG_SEQ_VIEW_VALUE {
            get {
                return ResourceManager.GetString("KEY_DLG_SEQ_VIEW_VALUE", resourceCulture);
            }
        }

        internal static string KEY_DLG_STATUS_COLOR_FIELD_1 {
            get {
                return ResourceManager.GetString("KEY_DLG_STATUS_COLOR_FIELD_1", resourceCulture);
            }
        }

        internal static string KEY_DLG_STATUS_COLOR_FIELD_2 {
            get {
                return ResourceManager.GetString("KEY_DLG_STATUS_COLOR_FIELD_2", resourceCulture);
            }
        }

        internal static string KEY_DLG_STATUS_COLOR_FIELD_3 {
            get {
                return ResourceManager.GetString("KEY_DLG_STATUS_COLOR_FIELD_3", resourceCulture);
            }
        }

        internal static string KEY_DLG_STATUS_COLOR_FIELD_4 {
            get {
                return ResourceManager.GetString("KEY_DLG_STATUS_COLOR_FIELD_4", resourceCulture);
            }
        }

        internal static string KEY_DLG_STATUS_COLOR_FIELD_5 {
            get {
                return ResourceManager.GetString("KEY_DLG_STATUS_COLOR_FIELD_5", resourceCulture);
            }
        }

        internal static string KEY_DLG_STATUS_COLOR_TITEL {
            get {
                return ResourceManager.GetString("KEY_DLG_STATUS_COLOR_TITEL", resourceCulture);
            }
        }

        internal static string KEY_DLG_TABLE_VIEW_ERROR_VALUES {
            get {
                return ResourceManager.GetString("KEY_DLG_TABLE_VIEW_ERROR_VALUES", resourceCulture);
            }
        }

        internal static string KEY_DLG_TABLE_VIEW_TITEL {
            get {
                return ResourceManager.GetString("KEY_DLG_TABLE_VIEW_TITEL", resourceCulture);
            }
        }

        internal static string KEY_DLG_TEXT_PROP_DELETE_TEXT {
            get {
                return ResourceManager.GetString("KEY_DLG_TEXT_PROP_DELETE_TEXT", resourceCulture);
            }
        }

        internal static string KEY_DLG_TEXT_PROP_FONT {
            get {
                return ResourceManager.GetString("KEY_DLG_TEXT_PROP_FONT", resourceCulture);
            }
        }

        internal static string KEY_DLG_TEXT_PROP_REF_POINT {
            get {
                return ResourceManager.GetString("KEY_DLG_TEXT_PROP_REF_POINT", resourceCulture);
            }
        }

        internal static string KEY_DLG_TEXT_PROP_TEXT {
            get {
                return ResourceManager.GetString("KEY_DLG_TEXT_PROP_TEXT", resourceCulture);
            }
        }

        internal static string KEY_DLG_TEXT_PROP_TITEL {
            get {
                return ResourceManager.GetString("KEY_DLG_TEXT_PROP_TITEL", resourceCulture);
            }
        }

        internal static string KEY_DLG_UNIT_PROP_CURRENT {
            get {
                return ResourceManager.GetString("KEY_DLG_UNIT_PROP_CURRENT", resourceCulture);
            }
        }

        internal static string KEY_DLG_UNIT_PROP_FLOW {
            get {
                return ResourceManager.GetString("KEY_DLG_UNIT_PROP_FLOW", resourceCulture);
            }
        }

        internal static string KEY_DLG_UNIT_PROP_FREQUENCY {
            get {
                return ResourceManager.GetString("KEY_DLG_UNIT_PROP_FREQUENCY", resourceCulture);
            }
        }

        internal static string KEY_DLG_UNIT_PROP_PARTICLE {
            get {
                return ResourceManager.GetString("KEY_DLG_UNIT_PROP_PARTICLE", resourceCulture);
            }
        }

        internal static string KEY_DLG_UNIT_PROP_POWER {
            get {
                return ResourceManager.GetString("KEY_DLG_UNIT_PROP_POWER", resourceCulture);
            }
        }

        internal static string KEY_DLG_UNIT_PROP_PRESSURE {
            get {
                return ResourceManager.GetString("KEY_DLG_UNIT_PROP_PRESSURE", resourceCulture);
            }
        }

        internal static string KEY_DLG_UNIT_PROP_REVOLUTION {
            get {
                return ResourceManager.GetString("KEY_DLG_UNIT_PROP_REVOLUTION", resourceCulture);
            }
        }

        internal static string KEY_DLG_UNIT_PROP_SPEED {
            get {
                return ResourceManager.GetString("KEY_DLG_UNIT_PROP_SPEED", resourceCulture);
            }
        }

        internal static string KEY_DLG_UNIT_PROP_TEMPERATUR {
            get {
                return ResourceManager.GetString("KEY_DLG_UNIT_PROP_TEMPERATUR", resourceCulture);
            }
        }

        internal static string KEY_DLG_UNIT_PROP_TITEL {
            get {
                return ResourceManager.GetString("KEY_DLG_UNIT_PROP_TITEL", resourceCulture);
            }
        }

        internal static string KEY_DLG_UNIT_PROP_VOLTAGE {
            get {
                return ResourceManager.GetString("KEY_DLG_UNIT_PROP_VOLTAGE", resourceCulture);
            }
        }

        internal static string KEY_DLG_UNIT_PROP_VOLUME {
            get {
                return ResourceManager.GetString("KEY_DLG_UNIT_PROP_VOLUME", resourceCulture);
            }
        }

        internal static string KEY_DLG_UNIT_PROP_WATERINOIL {
            get {
                return ResourceManager.GetString("KEY_DLG_UNIT_PROP_WATERINOIL", resourceCulture);
            }
        }

        internal static string KEY_DLG_USERCONFIRM_MESSAGE {
            get {
                return ResourceManager.GetString("KEY_DLG_USERCONFIRM_MESSAGE", resourceCulture);
            }
        }

        internal static string KEY_DLG_USERCONFIRM_NO {
            get {
                return ResourceManager.GetString("KEY_DLG_USERCONFIRM_NO", resourceCulture);
            }
        }

        internal static string KEY_DLG_USERCONFIRM_TITLE {
            get {
                return ResourceManager.GetString("KEY_DLG_USERCONFIRM_TITLE", resourceCulture);
            }
        }

        internal static string KEY_DLG_USERCONFIRM_YES {
            get {
                return ResourceManager.GetString("KEY_DLG_USERCONFIRM_YES", resourceCulture);
            }
        }

        internal static string KEY_DLG_XAXIS_PROP_DIV {
            get {
                return ResourceManager.GetString("KEY_DLG_XAXIS_PROP_DIV", resourceCulture);
            }
        }

        internal static string KEY_DLG_XAXIS_PROP_THICKNESS {
            get {
                return ResourceManager.GetString("KEY_DLG_XAXIS_PROP_THICKNESS", resourceCulture);
            }
        }

        internal static string KEY_DLG_XAXIS_PROP_TIME {
            get {
                return ResourceManager.GetString("KEY_DLG_XAXIS_PROP_TIME", resourceCulture);
            }
        }

        internal static string KEY_DLG_XAXIS_PROP_TIME_ABSOLUTE {
            get {
                return ResourceManager.GetString("KEY_DLG_XAXIS_PROP_TIME_ABSOLUTE", resourceCulture);
            }
        }

        internal static string KEY_DLG_XAXIS_PROP_TIME_FRAME {
            get {
                return ResourceManager.GetString("KEY_DLG_XAXIS_PROP_TIME_FRAME", resourceCulture);
            }
        }

        internal static string KEY_DLG_XAXIS_PROP_TIME_FROM_TO {
            get {
                return ResourceManager.GetString("KEY_DLG_XAXIS_PROP_TIME_FROM_TO", resourceCulture);
            }
        }

        internal static string KEY_DLG_XAXIS_PROP_TIME_RANGE {
            get {
                return ResourceManager.GetString("KEY_DLG_XAXIS_PROP_TIME_RANGE", resourceCulture);
            }
        }

        internal static string KEY_DLG_XAXIS_PROP_TIME_RELATIVE {
            get {
                return ResourceManager.GetString("KEY_DLG_XAXIS_PROP_TIME_RELATIVE", resourceCulture);
            }
        }

        internal static string KEY_DLG_XAXIS_PROP_TIME_VIEW {
            get {
                return ResourceManager.GetString("KEY_DLG_XAXIS_PROP_TIME_VIEW", resourceCulture);
            }
        }

        internal static string KEY_DLG_XAXIS_PROP_TITEL {
            get {
                return ResourceManager.GetString("KEY_DLG_XAXIS_PROP_TITEL", resourceCulture);
            }
        }

        internal static string KEY_DLG_YAXIS_PROP_AXIS_DIV_WIDE {
            get {
                return ResourceManager.GetString("KEY_DLG_YAXIS_PROP_AXIS_DIV_WIDE", resourceCulture);
            }
        }

        internal static string KEY_DLG_YAXIS_PROP_GRID {
            get {
                return ResourceManager.GetString("KEY_DLG_YAXIS_PROP_GRID", resourceCulture);
            }
        }

        internal static string KEY_DLG_YAXIS_PROP_TITEL {
            get {
                return ResourceManager.GetString("KEY_DLG_YAXIS_PROP_TITEL", resourceCulture);
            }
        }

        internal static string KEY_e1A {
            get {
                return ResourceManager.GetString("KEY_e1A", resourceCulture);
            }
        }

        internal static string KEY_e1C {
            get {
                return ResourceManager.GetString("KEY_e1C", resourceCulture);
            }
        }

        internal static string KEY_e2A_AND_B {
            get {
                return ResourceManager.GetString("KEY_e2A_AND_B", resourceCulture);
            }
        }

        internal static string KEY_e2A_OR_B {
            get {
                return ResourceManager.GetString("KEY_e2A_OR_B", resourceCulture);
            }
        }

        internal static string KEY_e2C_AND_D {
            get {
                return ResourceManager.GetString("KEY_e2C_AND_D", resourceCulture);
            }
        }

        internal static string KEY_e2C_OR_D {
            get {
                return ResourceManager.GetString("KEY_e2C_OR_D", resourceCulture);
            }
        }

        internal static string KEY_eClock {
            get {
                return ResourceManager.GetString("KEY_eClock", resourceCulture);
            }
        }

        internal static string KEY_eExtern {
            get {
                return ResourceManager.GetString("KEY_eExtern", resourceCulture);
            }
        }

        internal static string KEY_eLevel {
            get {
                return ResourceManager.GetString("KEY_eLevel", resourceCulture);
            }
        }

        internal static string KEY_eManual {
            get {
                return ResourceManager.GetString("KEY_eManual", resourceCulture);
            }
        }

        internal static string KEY_ENABLED {
            get {
                return ResourceManager.GetString("KEY_ENABLED", resourceCulture);
            }
        }

        internal static string KEY_END_VAL {
            get {
                return ResourceManager.GetString("KEY_END_VAL", resourceCulture);
            }
        }

        internal static string KEY_ENTER_KEY_FOR_REC {
            get {
                return ResourceManager.GetString("KEY_ENTER_KEY_FOR_REC", resourceCulture);
            }
        }

        internal static string KEY_ePoint {
            get {
                return ResourceManager.GetString("KEY_ePoint", resourceCulture);
            }
        }

        internal static string KEY_ERROR_CAN_NOT_APPEND_CH {
            get {
                return ResourceManager.GetString("KEY_ERROR_CAN_NOT_APPEND_CH", resourceCulture);
            }
        }

        internal static string KEY_ERROR_DATA_INCONSISTENT {
            get {
                return ResourceManager.GetString("KEY_ERROR_DATA_INCONSISTENT", resourceCulture);
            }
        }

        internal static string KEY_ERROR_DATA_INCONSISTENT_ENDVAL_UNIT {
            get {
                return ResourceManager.GetString("KEY_ERROR_DATA_INCONSISTENT_ENDVAL_UNIT", resourceCulture);
            }
        }

        internal static string KEY_ERROR_DATA_SCM_CHANNEL_SENSOR_IN_USE {
            get {
                return ResourceManager.GetString("KEY_ERROR_DATA_SCM_CHANNEL_SENSOR_IN_USE", resourceCulture);
            }
        }

        internal static string KEY_ERROR_DATA_TRANSFER {
            get {
                return ResourceManager.GetString("KEY_ERROR_DATA_TRANSFER", resourceCulture);
            }
        }

        internal static string KEY_ERROR_DEVICE_NOT_READY {
            get {
                return ResourceManager.GetString("KEY_ERROR_DEVICE_NOT_READY", resourceCulture);
            }
        }

        internal static string KEY_ERROR_DEVICE_SEARCH {
            get {
                return ResourceManager.GetString("KEY_ERROR_DEVICE_SEARCH", resourceCulture);
            }
        }

        internal static string KEY_ERROR_FCU_NO_ANSWER {
            get {
                return ResourceManager.GetString("KEY_ERROR_FCU_NO_ANSWER", resourceCulture);
            }
        }

        internal static string KEY_ERROR_FILE_FROM_UNKNOWN_VERSION {
            get {
                return ResourceManager.GetString("KEY_ERROR_FILE_FROM_UNKNOWN_VERSION", resourceCulture);
            }
        }

        internal static string KEY_ERROR_FILE_WRITE {
            get {
                return ResourceManager.GetString("KEY_ERROR_FILE_WRITE", resourceCulture);
            }
        }

        internal static string KEY_ERROR_FILENAME_NOT_DEFINED {
            get {
                return ResourceManager.GetString("KEY_ERROR_FILENAME_NOT_DEFINED", resourceCulture);
            }
        }

        internal static string KEY_ERROR_INVALID_CS {
            get {
                return ResourceManager.GetString("KEY_ERROR_INVALID_CS", resourceCulture);
            }
        }

        internal static string KEY_ERROR_INVALID_ORIGINAL_FILE {
            get {
                return ResourceManager.GetString("KEY_ERROR_INVALID_ORIGINAL_FILE", resourceCulture);
            }
        }

        internal static string KEY_ERROR_LOAD_MEASUREMENT {
            get {
                return ResourceManager.GetString("KEY_ERROR_LOAD_MEASUREMENT", resourceCulture);
            }
        }

        internal static string KEY_ERROR_LOAD_MEASUREMENT_CONTINUE {
            get {
                return ResourceManager.GetString("KEY_ERROR_LOAD_MEASUREMENT_CONTINUE", resourceCulture);
            }
        }

        internal static string KEY_ERROR_MISSING_CH_FOR_TEXT_ITEM {
            get {
                return ResourceManager.GetString("KEY_ERROR_MISSING_CH_FOR_TEXT_ITEM", resourceCulture);
            }
        }

        internal static string KEY_ERROR_NEEDS_2_CH_UNIT_FOR_TEXT_ITEM {
            get {
                return ResourceManager.GetString("KEY_ERROR_NEEDS_2_CH_UNIT_FOR_TEXT_ITEM", resourceCulture);
            }
        }

        internal static string KEY_ERROR_NO_DATASETS {
            get {
                return ResourceManager.GetString("KEY_ERROR_NO_DATASETS", resourceCulture);
            }
        }

        internal static string KEY_ERROR_NO_DEVICES_FOUND {
            get {
                return ResourceManager.GetString("KEY_ERROR_NO_DEVICES_FOUND", resourceCulture);
            }
        }

        internal static string KEY_ERROR_NO_SENSOR_CONNECTED {
            get {
                return ResourceManager.GetString("KEY_ERROR_NO_SENSOR_CONNECTED", resourceCulture);
            }
        }

        internal static string KEY_ERROR_NOT_TRIGGERED {
            get {
                return ResourceManager.GetString("KEY_ERROR_NOT_TRIGGERED", resourceCulture);
            }
        }

        internal static string KEY_ERROR_OPEN_CONNECTION {
            get {
                return ResourceManager.GetString("KEY_ERROR_OPEN_CONNECTION", resourceCulture);
            }
        }

        internal static string KEY_ERROR_READ_DIRECTORY {
            get {
                return ResourceManager.GetString("KEY_ERROR_READ_DIRECTORY", resourceCulture);
            }
        }

        internal static string KEY_ERROR_READ_PROPERTIES {
            get {
                return ResourceManager.GetString("KEY_ERROR_READ_PROPERTIES", resourceCulture);
            }
        }

        internal static string KEY_ERROR_SEND_LANGUAGE_FILE {
            get {
                return ResourceManager.GetString("KEY_ERROR_SEND_LANGUAGE_FILE", resourceCulture);
            }
        }

        internal static string KEY_ERROR_SM_WRONG_DEVICE {
            get {
                return ResourceManager.GetString("KEY_ERROR_SM_WRONG_DEVICE", resourceCulture);
            }
        }

        internal static string KEY_ERROR_STILL_ONLINE {
            get {
                return ResourceManager.GetString("KEY_ERROR_STILL_ONLINE", resourceCulture);
            }
        }

        internal static string KEY_ERROR_STILL_SEQUENCE_ACTIVE {
            get {
                return ResourceManager.GetString("KEY_ERROR_STILL_SEQUENCE_ACTIVE", resourceCulture);
            }
        }

        internal static string KEY_ERROR_WRITE_PROPERTIES {
            get {
                return ResourceManager.GetString("KEY_ERROR_WRITE_PROPERTIES", resourceCulture);
            }
        }

        internal static string KEY_eStartStop {
            get {
                return ResourceManager.GetString("KEY_eStartStop", resourceCulture);
            }
        }

        internal static string KEY_eTime {
            get {
                return ResourceManager.GetString("KEY_eTime", resourceCulture);
            }
        }

        internal static string KEY_eTrigger {
            get {
                return ResourceManager.GetString("KEY_eTrigger", resourceCulture);
            }
        }

        internal static string KEY_eTriggerLogic {
            get {
                return ResourceManager.GetString("KEY_eTriggerLogic", resourceCulture);
            }
        }

        internal static string KEY_eWindow {
            get {
                return ResourceManager.GetString("KEY_eWindow", resourceCulture);
            }
        }

        internal static string KEY_EXPERTMODE_HINT {
            get {
                return ResourceManager.GetString("KEY_EXPERTMODE_HINT", resourceCulture);
            }
        }

        internal static string KEY_EXTERNAL {
            get {
                return ResourceManager.GetString("KEY_EXTERNAL", resourceCulture);
            }
        }

        internal static string KEY_FAST {
            get {
                return ResourceManager.GetString("KEY_FAST", resourceCulture);
            }
        }

        internal static string KEY_FILE_FILTER_ALL_MEASURE {
            get {
                return ResourceManager.GetString("KEY_FILE_FILTER_ALL_MEASURE", resourceCulture);
            }
        }

        internal static string KEY_FILE_FILTER_ALL_SCC_MEASURE {
            get {
                return ResourceManager.GetString("KEY_FILE_FILTER_ALL_SCC_MEASURE", resourceCulture);
            }
        }

        internal static string KEY_FILE_FILTER_ALL_SCE_MEASURE {
            get {
                return ResourceManager.GetString("KEY_FILE_FILTER_ALL_SCE_MEASURE", resourceCulture);
            }
        }

        internal static string KEY_FILE_FILTER_ALL_SCM_MEASURE {
            get {
                return ResourceManager.GetString("KEY_FILE_FILTER_ALL_SCM_MEASURE", resourceCulture);
            }
        }

        internal static string KEY_FILE_FILTER_ALL_SCP_MEASURE {
            get {
                return ResourceManager.GetString("KEY_FILE_FILTER_ALL_SCP_MEASURE", resourceCulture);
            }
        }

        internal static string KEY_FILE_FILTER_CSV {
            get {
                return ResourceManager.GetString("KEY_FILE_FILTER_CSV", resourceCulture);
            }
        }

        internal static string KEY_FILE_FILTER_IMAGES {
            get {
                return ResourceManager.GetString("KEY_FILE_FILTER_IMAGES", resourceCulture);
            }
        }

        internal static string KEY_FILE_FILTER_RTF {
            get {
                return ResourceManager.GetString("KEY_FILE_FILTER_RTF", resourceCulture);
            }
        }

        internal static string KEY_FILE_FILTER_RTF_TXT {
            get {
                return ResourceManager.GetString("KEY_FILE_FILTER_RTF_TXT", resourceCulture);
            }
        }

        internal static string KEY_FILE_FILTER_SCA {
            get {
                return ResourceManager.GetString("KEY_FILE_FILTER_SCA", resourceCulture);
            }
        }

        internal static string KEY_FILE_FILTER_SCB {
            get {
                return ResourceManager.GetString("KEY_FILE_FILTER_SCB", resourceCulture);
            }
        }

        internal static string KEY_FILE_FILTER_SCCD {
            get {
                return ResourceManager.GetString("KEY_FILE_FILTER_SCCD", resourceCulture);
            }
        }

        internal static string KEY_FILE_FILTER_SCCM {
            get {
                return ResourceManager.GetString("KEY_FILE_FILTER_SCCM", resourceCulture);
            }
        }

        internal static string KEY_FILE_FILTER_SCCO {
            get {
                return ResourceManager.GetString("KEY_FILE_FILTER_SCCO", resourceCulture);
            }
        }

        internal static string KEY_FILE_FILTER_SCED {
            get {
                return ResourceManager.GetString("KEY_FILE_FILTER_SCED", resourceCulture);
            }
        }

        internal static string KEY_FILE_FILTER_SCEM {
            get {
                return ResourceManager.GetString("KEY_FILE_FILTER_SCEM", resourceCulture);
            }
        }

        internal static string KEY_FILE_FILTER_SCEO {
            get {
                return ResourceManager.GetString("KEY_FILE_FILTER_SCEO", resourceCulture);
            }
        }

        internal static string KEY_FILE_FILTER_SCFD {
            get {
                return ResourceManager.GetString("KEY_FILE_FILTER_SCFD", resourceCulture);
            }
        }

        internal static string KEY_FILE_FILTER_SCMD {
            get {
                return ResourceManager.GetString("KEY_FILE_FILTER_SCMD", resourceCulture);
            }
        }

        internal static string KEY_FILE_FILTER_SCMM {
            get {
                return ResourceManager.GetString("KEY_FILE_FILTER_SCMM", resourceCulture);
            }
        }

        internal static string KEY_FILE_FILTER_SCMO {
            get {
                return ResourceManager.GetString("KEY_FILE_FILTER_SCMO", resourceCulture);
            }
        }

        internal static string KEY_FILE_FILTER_SCPD {
            get {
                return ResourceManager.GetString("KEY_FILE_FILTER_SCPD", resourceCulture);
            }
        }

        internal static string KEY_FILE_FILTER_SCPM {
            get {
                return ResourceManager.GetString("KEY_FILE_FILTER_SCPM", resourceCulture);
            }
        }

        internal static string KEY_FILE_FILTER_SCPO {
            get {
                return ResourceManager.GetString("KEY_FILE_FILTER_SCPO", resourceCulture);
            }
        }

        internal static string KEY_FILE_FILTER_SCSQ {
            get {
                return ResourceManager.GetString("KEY_FILE_FILTER_SCSQ", resourceCulture);
            }
        }

        internal static string KEY_FILTERED {
            get {
                return ResourceManager.GetString("KEY_FILTERED", resourceCulture);
            }
        }

        internal static string KEY_FLOW {
            get {
                return ResourceManager.GetString("KEY_FLOW", resourceCulture);
            }
        }

        internal static string KEY_FORMULA {
            get {
                return ResourceManager.GetString("KEY_FORMULA", resourceCulture);
            }
        }

        internal static string KEY_FRIDAY {
            get {
                return ResourceManager.GetString("KEY_FRIDAY", resourceCulture);
            }
        }

        internal static string KEY_FROM {
            get {
                return ResourceManager.GetString("KEY_FROM", resourceCulture);
            }
        }

        internal static string KEY_FURTHER_ANALYSE_FNC {
            get {
                return ResourceManager.GetString("KEY_FURTHER_ANALYSE_FNC", resourceCulture);
            }
        }

        internal static string KEY_GLOBAL_AXIS_NR {
            get {
                return ResourceManager.GetString("KEY_GLOBAL_AXIS_NR", resourceCulture);
            }
        }

        internal static string KEY_GLOBAL_COLOR {
            get {
                return ResourceManager.GetString("KEY_GLOBAL_COLOR", resourceCulture);
            }
        }

        internal static string KEY_GLOBAL_DIRECTORY {
            get {
                return ResourceManager.GetString("KEY_GLOBAL_DIRECTORY", resourceCulture);
            }
        }

        internal static string KEY_GLOBAL_NR {
            get {
                return ResourceManager.GetString("KEY_GLOBAL_NR", resourceCulture);
            }
        }

        internal static string KEY_GLOBAL_THICKNESS {
            get {
                return ResourceManager.GetString("KEY_GLOBAL_THICKNESS", resourceCulture);
            }
        }

        internal static string KEY_GLOBAL_Y_AXIS {
            get {
                return ResourceManager.GetString("KEY_GLOBAL_Y_AXIS", resourceCulture);
            }
        }

        internal static string KEY_HELP {
            get {
                return ResourceManager.GetString("KEY_HELP", resourceCulture);
            }
        }

        internal static string KEY_IN_1_ADD_2 {
            get {
                return ResourceManager.GetString("KEY_IN_1_ADD_2", resourceCulture);
            }
        }

        internal static string KEY_IN_1_SUB_2 {
            get {
                return ResourceManager.GetString("KEY_IN_1_SUB_2", resourceCulture);
            }
        }

        internal static string KEY_IN_X {
            get {
                return ResourceManager.GetString("KEY_IN_X", resourceCulture);
            }
        }

        internal static string KEY_IN_XT {
            get {
                return ResourceManager.GetString("KEY_IN_XT", resourceCulture);
            }
        }

        internal static string KEY_INFO_MEASURING_STOPPED_MAX_TIME {
            get {
                return ResourceManager.GetString("KEY_INFO_MEASURING_STOPPED_MAX_TIME", resourceCulture);
            }
        }

        internal static string KEY_INPUT {
            get {
                return ResourceManager.GetString("KEY_INPUT", resourceCulture);
            }
        }

        internal static string KEY_INTERPOL {
            get {
                return ResourceManager.GetString("KEY_INTERPOL", resourceCulture);
            }
        }

        internal static string KEY_LANGUAGE_FILE_TRANSFERRED {
            get {
                return ResourceManager.GetString("KEY_LANGUAGE_FILE_TRANSFERRED", resourceCulture);
            }
        }

        internal static string KEY_LEGEND {
            get {
                return ResourceManager.GetString("KEY_LEGEND", resourceCulture);
            }
        }

        internal static string KEY_LEGEND_VALUE_VIEW {
            get {
                return ResourceManager.GetString("KEY_LEGEND_VALUE_VIEW", resourceCulture);
            }
        }

        internal static string KEY_LEVEL {
            get {
                return ResourceManager.GetString("KEY_LEVEL", resourceCulture);
            }
        }

        internal static string KEY_LINE_X {
            get {
                return ResourceManager.GetString("KEY_LINE_X", resourceCulture);
            }
        }

        internal static string KEY_MANUAL {
            get {
                return ResourceManager.GetString("KEY_MANUAL", resourceCulture);
            }
        }

        internal static string KEY_MAX_MEASURE_TIME {
            get {
                return ResourceManager.GetString("KEY_MAX_MEASURE_TIME", resourceCulture);
            }
        }

        internal static string KEY_MEASURE {
            get {
                return ResourceManager.GetString("KEY_MEASURE", resourceCulture);
            }
        }

        internal static string KEY_MEASURE_A {
            get {
                return ResourceManager.GetString("KEY_MEASURE_A", resourceCulture);
            }
        }

        internal static string KEY_MEASURE_B {
            get {
                return ResourceManager.GetString("KEY_MEASURE_B", resourceCulture);
            }
        }

        internal static string KEY_MEASURE_C {
            get {
                return ResourceManager.GetString("KEY_MEASURE_C", resourceCulture);
            }
        }

        internal static string KEY_MEASURE_DURATION {
            get {
                return ResourceManager.GetString("KEY_MEASURE_DURATION", resourceCulture);
            }
        }

        internal static string KEY_MEASURE_PROPERTIES {
            get {
                return ResourceManager.GetString("KEY_MEASURE_PROPERTIES", resourceCulture);
            }
        }

        internal static string KEY_MEASURE_TYPE {
            get {
                return ResourceManager.GetString("KEY_MEASURE_TYPE", resourceCulture);
            }
        }

        internal static string KEY_MEASUREMENT_NAME {
            get {
                return ResourceManager.GetString("KEY_MEASUREMENT_NAME", resourceCulture);
            }
        }

        internal static string KEY_MENU_DEVICE {
            get {
                return ResourceManager.GetString("KEY_MENU_DEVICE", resourceCulture);
            }
        }

        internal static string KEY_MENU_DEVICE_CHANGE_LANGUAGE {
            get {
                return ResourceManager.GetString("KEY_MENU_DEVICE_CHANGE_LANGUAGE", resourceCulture);
            }
        }

        internal static string KEY_MENU_DEVICE_CHANGE_LANGUAGE_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_DEVICE_CHANGE_LANGUAGE_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_DEVICE_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_DEVICE_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_DEVICE_PAUSE_ONLINE {
            get {
                return ResourceManager.GetString("KEY_MENU_DEVICE_PAUSE_ONLINE", resourceCulture);
            }
        }

        internal static string KEY_MENU_DEVICE_PAUSE_ONLINE_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_DEVICE_PAUSE_ONLINE_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_DEVICE_PROPERTIES {
            get {
                return ResourceManager.GetString("KEY_MENU_DEVICE_PROPERTIES", resourceCulture);
            }
        }

        internal static string KEY_MENU_DEVICE_PROPERTIES_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_DEVICE_PROPERTIES_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_DEVICE_READ_OUT {
            get {
                return ResourceManager.GetString("KEY_MENU_DEVICE_READ_OUT", resourceCulture);
            }
        }

        internal static string KEY_MENU_DEVICE_READ_OUT_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_DEVICE_READ_OUT_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_DEVICE_START_ONLINE {
            get {
                return ResourceManager.GetString("KEY_MENU_DEVICE_START_ONLINE", resourceCulture);
            }
        }

        internal static string KEY_MENU_DEVICE_START_ONLINE_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_DEVICE_START_ONLINE_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_DEVICE_START_ONLINE_POINTS {
            get {
                return ResourceManager.GetString("KEY_MENU_DEVICE_START_ONLINE_POINTS", resourceCulture);
            }
        }

        internal static string KEY_MENU_DEVICE_START_ONLINE_POINTS_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_DEVICE_START_ONLINE_POINTS_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_DEVICE_START_ONLINE_PROJECT {
            get {
                return ResourceManager.GetString("KEY_MENU_DEVICE_START_ONLINE_PROJECT", resourceCulture);
            }
        }

        internal static string KEY_MENU_DEVICE_START_ONLINE_PROJECT_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_DEVICE_START_ONLINE_PROJECT_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_DEVICE_STOP_ONLINE {
            get {
                return ResourceManager.GetString("KEY_MENU_DEVICE_STOP_ONLINE", resourceCulture);
            }
        }

        internal static string KEY_MENU_DEVICE_STOP_ONLINE_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_DEVICE_STOP_ONLINE_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_DEVICE_VNC_CONNECT {
            get {
                return ResourceManager.GetString("KEY_MENU_DEVICE_VNC_CONNECT", resourceCulture);
            }
        }

        internal static string KEY_MENU_DOC {
            get {
                return ResourceManager.GetString("KEY_MENU_DOC", resourceCulture);
            }
        }

        internal static string KEY_MENU_DOC_COMMENT {
            get {
                return ResourceManager.GetString("KEY_MENU_DOC_COMMENT", resourceCulture);
            }
        }

        internal static string KEY_MENU_DOC_COMMENT_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_DOC_COMMENT_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_DOC_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_DOC_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_EDIT {
            get {
                return ResourceManager.GetString("KEY_MENU_EDIT", resourceCulture);
            }
        }

        internal static string KEY_MENU_EDIT_CALC_UNIT {
            get {
                return ResourceManager.GetString("KEY_MENU_EDIT_CALC_UNIT", resourceCulture);
            }
        }

        internal static string KEY_MENU_EDIT_CALC_UNIT_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_EDIT_CALC_UNIT_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_EDIT_CHANNEL {
            get {
                return ResourceManager.GetString("KEY_MENU_EDIT_CHANNEL", resourceCulture);
            }
        }

        internal static string KEY_MENU_EDIT_CHANNEL_AXIS {
            get {
                return ResourceManager.GetString("KEY_MENU_EDIT_CHANNEL_AXIS", resourceCulture);
            }
        }

        internal static string KEY_MENU_EDIT_CHANNEL_AXIS_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_EDIT_CHANNEL_AXIS_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_EDIT_CHANNEL_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_EDIT_CHANNEL_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_EDIT_GRAPHVIEW {
            get {
                return ResourceManager.GetString("KEY_MENU_EDIT_GRAPHVIEW", resourceCulture);
            }
        }

        internal static string KEY_MENU_EDIT_GRAPHVIEW_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_EDIT_GRAPHVIEW_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_EDIT_GRAPHVIEW_INSERT_CURSOR {
            get {
                return ResourceManager.GetString("KEY_MENU_EDIT_GRAPHVIEW_INSERT_CURSOR", resourceCulture);
            }
        }

        internal static string KEY_MENU_EDIT_GRAPHVIEW_INSERT_CURSOR_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_EDIT_GRAPHVIEW_INSERT_CURSOR_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_EDIT_GRAPHVIEW_MOUSE_VIEW {
            get {
                return ResourceManager.GetString("KEY_MENU_EDIT_GRAPHVIEW_MOUSE_VIEW", resourceCulture);
            }
        }

        internal static string KEY_MENU_EDIT_GRAPHVIEW_MOUSE_VIEW_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_EDIT_GRAPHVIEW_MOUSE_VIEW_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_EDIT_GRAPHVIEW_XAXIS {
            get {
                return ResourceManager.GetString("KEY_MENU_EDIT_GRAPHVIEW_XAXIS", resourceCulture);
            }
        }

        internal static string KEY_MENU_EDIT_GRAPHVIEW_XAXIS_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_EDIT_GRAPHVIEW_XAXIS_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_EDIT_GRAPHVIEW_YAXIS {
            get {
                return ResourceManager.GetString("KEY_MENU_EDIT_GRAPHVIEW_YAXIS", resourceCulture);
            }
        }

        internal static string KEY_MENU_EDIT_GRAPHVIEW_YAXIS_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_EDIT_GRAPHVIEW_YAXIS_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_EDIT_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_EDIT_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_EDIT_INSERT {
            get {
                return ResourceManager.GetString("KEY_MENU_EDIT_INSERT", resourceCulture);
            }
        }

        internal static string KEY_MENU_EDIT_INSERT_CALC_CHANNEL {
            get {
                return ResourceManager.GetString("KEY_MENU_EDIT_INSERT_CALC_CHANNEL", resourceCulture);
            }
        }

        internal static string KEY_MENU_EDIT_INSERT_CALC_CHANNEL_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_EDIT_INSERT_CALC_CHANNEL_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_EDIT_INSERT_CHANNEL_TABLE {
            get {
                return ResourceManager.GetString("KEY_MENU_EDIT_INSERT_CHANNEL_TABLE", resourceCulture);
            }
        }

        internal static string KEY_MENU_EDIT_INSERT_CHANNEL_TABLE_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_EDIT_INSERT_CHANNEL_TABLE_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_EDIT_INSERT_CHANNELS_FILE {
            get {
                return ResourceManager.GetString("KEY_MENU_EDIT_INSERT_CHANNELS_FILE", resourceCulture);
            }
        }

        internal static string KEY_MENU_EDIT_INSERT_CHANNELS_FILE_APPEND {
            get {
                return ResourceManager.GetString("KEY_MENU_EDIT_INSERT_CHANNELS_FILE_APPEND", resourceCulture);
            }
        }

        internal static string KEY_MENU_EDIT_INSERT_CHANNELS_FILE_APPEND_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_EDIT_INSERT_CHANNELS_FILE_APPEND_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_EDIT_INSERT_CHANNELS_FILE_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_EDIT_INSERT_CHANNELS_FILE_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_EDIT_INSERT_CURSOR {
            get {
                return ResourceManager.GetString("KEY_MENU_EDIT_INSERT_CURSOR", resourceCulture);
            }
        }

        internal static string KEY_MENU_EDIT_INSERT_CURSOR_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_EDIT_INSERT_CURSOR_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_EDIT_INSERT_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_EDIT_INSERT_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_EDIT_INSERT_LINE {
            get {
                return ResourceManager.GetString("KEY_MENU_EDIT_INSERT_LINE", resourceCulture);
            }
        }

        internal static string KEY_MENU_EDIT_INSERT_LINE_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_EDIT_INSERT_LINE_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_EDIT_INSERT_TEXT {
            get {
                return ResourceManager.GetString("KEY_MENU_EDIT_INSERT_TEXT", resourceCulture);
            }
        }

        internal static string KEY_MENU_EDIT_INSERT_TEXT_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_EDIT_INSERT_TEXT_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_EDIT_SCALE_X {
            get {
                return ResourceManager.GetString("KEY_MENU_EDIT_SCALE_X", resourceCulture);
            }
        }

        internal static string KEY_MENU_EDIT_SCALE_X_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_EDIT_SCALE_X_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_EDIT_STATUS_COLOR {
            get {
                return ResourceManager.GetString("KEY_MENU_EDIT_STATUS_COLOR", resourceCulture);
            }
        }

        internal static string KEY_MENU_EDIT_STATUS_COLOR_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_EDIT_STATUS_COLOR_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_EDIT_TITEL_VISIBLE {
            get {
                return ResourceManager.GetString("KEY_MENU_EDIT_TITEL_VISIBLE", resourceCulture);
            }
        }

        internal static string KEY_MENU_EDIT_TITEL_VISIBLE_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_EDIT_TITEL_VISIBLE_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_FILE {
            get {
                return ResourceManager.GetString("KEY_MENU_FILE", resourceCulture);
            }
        }

        internal static string KEY_MENU_FILE_CLOSE {
            get {
                return ResourceManager.GetString("KEY_MENU_FILE_CLOSE", resourceCulture);
            }
        }

        internal static string KEY_MENU_FILE_CLOSE_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_FILE_CLOSE_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_FILE_EXIT {
            get {
                return ResourceManager.GetString("KEY_MENU_FILE_EXIT", resourceCulture);
            }
        }

        internal static string KEY_MENU_FILE_EXIT_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_FILE_EXIT_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_FILE_EXPORT {
            get {
                return ResourceManager.GetString("KEY_MENU_FILE_EXPORT", resourceCulture);
            }
        }

        internal static string KEY_MENU_FILE_EXPORT_GRAPHIC {
            get {
                return ResourceManager.GetString("KEY_MENU_FILE_EXPORT_GRAPHIC", resourceCulture);
            }
        }

        internal static string KEY_MENU_FILE_EXPORT_GRAPHIC_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_FILE_EXPORT_GRAPHIC_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_FILE_EXPORT_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_FILE_EXPORT_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_FILE_EXPORT_TABLE {
            get {
                return ResourceManager.GetString("KEY_MENU_FILE_EXPORT_TABLE", resourceCulture);
            }
        }

        internal static string KEY_MENU_FILE_EXPORT_TABLE_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_FILE_EXPORT_TABLE_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_FILE_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_FILE_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_FILE_OPEN {
            get {
                return ResourceManager.GetString("KEY_MENU_FILE_OPEN", resourceCulture);
            }
        }

        internal static string KEY_MENU_FILE_OPEN_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_FILE_OPEN_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_FILE_PREVIEW {
            get {
                return ResourceManager.GetString("KEY_MENU_FILE_PREVIEW", resourceCulture);
            }
        }

        internal static string KEY_MENU_FILE_PREVIEW_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_FILE_PREVIEW_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_FILE_PRINT {
            get {
                return ResourceManager.GetString("KEY_MENU_FILE_PRINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_FILE_PRINT_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_FILE_PRINT_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_FILE_PRINTER_SETTINGS {
            get {
                return ResourceManager.GetString("KEY_MENU_FILE_PRINTER_SETTINGS", resourceCulture);
            }
        }

        internal static string KEY_MENU_FILE_PRINTER_SETTINGS_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_FILE_PRINTER_SETTINGS_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_FILE_SAVE {
            get {
                return ResourceManager.GetString("KEY_MENU_FILE_SAVE", resourceCulture);
            }
        }

        internal static string KEY_MENU_FILE_SAVE_ALL {
            get {
                return ResourceManager.GetString("KEY_MENU_FILE_SAVE_ALL", resourceCulture);
            }
        }

        internal static string KEY_MENU_FILE_SAVE_ALL_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_FILE_SAVE_ALL_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_FILE_SAVE_AS {
            get {
                return ResourceManager.GetString("KEY_MENU_FILE_SAVE_AS", resourceCulture);
            }
        }

        internal static string KEY_MENU_FILE_SAVE_AS_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_FILE_SAVE_AS_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_FILE_SAVE_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_FILE_SAVE_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_HELP {
            get {
                return ResourceManager.GetString("KEY_MENU_HELP", resourceCulture);
            }
        }

        internal static string KEY_MENU_HELP_CATALOG {
            get {
                return ResourceManager.GetString("KEY_MENU_HELP_CATALOG", resourceCulture);
            }
        }

        internal static string KEY_MENU_HELP_CATALOG_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_HELP_CATALOG_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_HELP_CONTENT {
            get {
                return ResourceManager.GetString("KEY_MENU_HELP_CONTENT", resourceCulture);
            }
        }

        internal static string KEY_MENU_HELP_CONTENT_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_HELP_CONTENT_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_HELP_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_HELP_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_HELP_INFO {
            get {
                return ResourceManager.GetString("KEY_MENU_HELP_INFO", resourceCulture);
            }
        }

        internal static string KEY_MENU_HELP_INFO_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_HELP_INFO_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_HELP_UPDATE {
            get {
                return ResourceManager.GetString("KEY_MENU_HELP_UPDATE", resourceCulture);
            }
        }

        internal static string KEY_MENU_HELP_UPDATE_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_HELP_UPDATE_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_SEQ {
            get {
                return ResourceManager.GetString("KEY_MENU_SEQ", resourceCulture);
            }
        }

        internal static string KEY_MENU_SEQ_ASSIGN {
            get {
                return ResourceManager.GetString("KEY_MENU_SEQ_ASSIGN", resourceCulture);
            }
        }

        internal static string KEY_MENU_SEQ_ASSIGN_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_SEQ_ASSIGN_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_SEQ_BUTTON_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_SEQ_BUTTON_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_SEQ_DELETE {
            get {
                return ResourceManager.GetString("KEY_MENU_SEQ_DELETE", resourceCulture);
            }
        }

        internal static string KEY_MENU_SEQ_DELETE_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_SEQ_DELETE_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_SEQ_EDIT {
            get {
                return ResourceManager.GetString("KEY_MENU_SEQ_EDIT", resourceCulture);
            }
        }

        internal static string KEY_MENU_SEQ_EDIT_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_SEQ_EDIT_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_SEQ_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_SEQ_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_SEQ_NEW {
            get {
                return ResourceManager.GetString("KEY_MENU_SEQ_NEW", resourceCulture);
            }
        }

        internal static string KEY_MENU_SEQ_NEW_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_SEQ_NEW_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_SEQ_START {
            get {
                return ResourceManager.GetString("KEY_MENU_SEQ_START", resourceCulture);
            }
        }

        internal static string KEY_MENU_SEQ_START_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_SEQ_START_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_SEQ_STOP {
            get {
                return ResourceManager.GetString("KEY_MENU_SEQ_STOP", resourceCulture);
            }
        }

        internal static string KEY_MENU_SEQ_STOP_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_SEQ_STOP_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_SETTINGS {
            get {
                return ResourceManager.GetString("KEY_MENU_SETTINGS", resourceCulture);
            }
        }

        internal static string KEY_MENU_SETTINGS_BASIC {
            get {
                return ResourceManager.GetString("KEY_MENU_SETTINGS_BASIC", resourceCulture);
            }
        }

        internal static string KEY_MENU_SETTINGS_BASIC_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_SETTINGS_BASIC_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_SETTINGS_COM {
            get {
                return ResourceManager.GetString("KEY_MENU_SETTINGS_COM", resourceCulture);
            }
        }

        internal static string KEY_MENU_SETTINGS_COM_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_SETTINGS_COM_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_SETTINGS_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_SETTINGS_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_TOOLS {
            get {
                return ResourceManager.GetString("KEY_MENU_TOOLS", resourceCulture);
            }
        }

        internal static string KEY_MENU_TOOLS_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_TOOLS_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_VIEW {
            get {
                return ResourceManager.GetString("KEY_MENU_VIEW", resourceCulture);
            }
        }

        internal static string KEY_MENU_VIEW_BAR_GRAPH {
            get {
                return ResourceManager.GetString("KEY_MENU_VIEW_BAR_GRAPH", resourceCulture);
            }
        }

        internal static string KEY_MENU_VIEW_BAR_GRAPH_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_VIEW_BAR_GRAPH_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_VIEW_GAUGE {
            get {
                return ResourceManager.GetString("KEY_MENU_VIEW_GAUGE", resourceCulture);
            }
        }

        internal static string KEY_MENU_VIEW_GAUGE_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_VIEW_GAUGE_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_VIEW_GRAPH {
            get {
                return ResourceManager.GetString("KEY_MENU_VIEW_GRAPH", resourceCulture);
            }
        }

        internal static string KEY_MENU_VIEW_GRAPH_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_VIEW_GRAPH_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_VIEW_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_VIEW_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_VIEW_LEGEND {
            get {
                return ResourceManager.GetString("KEY_MENU_VIEW_LEGEND", resourceCulture);
            }
        }

        internal static string KEY_MENU_VIEW_LEGEND_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_VIEW_LEGEND_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_VIEW_LOAD_VIEW {
            get {
                return ResourceManager.GetString("KEY_MENU_VIEW_LOAD_VIEW", resourceCulture);
            }
        }

        internal static string KEY_MENU_VIEW_LOAD_VIEW_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_VIEW_LOAD_VIEW_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_VIEW_NORMAL {
            get {
                return ResourceManager.GetString("KEY_MENU_VIEW_NORMAL", resourceCulture);
            }
        }

        internal static string KEY_MENU_VIEW_NORMAL_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_VIEW_NORMAL_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_VIEW_NUMBER {
            get {
                return ResourceManager.GetString("KEY_MENU_VIEW_NUMBER", resourceCulture);
            }
        }

        internal static string KEY_MENU_VIEW_NUMBER_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_VIEW_NUMBER_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_VIEW_SCOPE {
            get {
                return ResourceManager.GetString("KEY_MENU_VIEW_SCOPE", resourceCulture);
            }
        }

        internal static string KEY_MENU_VIEW_SCOPE_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_VIEW_SCOPE_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_VIEW_STATUS_LINE {
            get {
                return ResourceManager.GetString("KEY_MENU_VIEW_STATUS_LINE", resourceCulture);
            }
        }

        internal static string KEY_MENU_VIEW_STATUS_LINE_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_VIEW_STATUS_LINE_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_VIEW_SYMBOL_LINE {
            get {
                return ResourceManager.GetString("KEY_MENU_VIEW_SYMBOL_LINE", resourceCulture);
            }
        }

        internal static string KEY_MENU_VIEW_SYMBOL_LINE_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_VIEW_SYMBOL_LINE_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_VIEW_TABLE {
            get {
                return ResourceManager.GetString("KEY_MENU_VIEW_TABLE", resourceCulture);
            }
        }

        internal static string KEY_MENU_VIEW_TABLE_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_VIEW_TABLE_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_VIEW_TOOL_BAR {
            get {
                return ResourceManager.GetString("KEY_MENU_VIEW_TOOL_BAR", resourceCulture);
            }
        }

        internal static string KEY_MENU_VIEW_TOOL_BAR_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_VIEW_TOOL_BAR_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_VIEW_ZOOM {
            get {
                return ResourceManager.GetString("KEY_MENU_VIEW_ZOOM", resourceCulture);
            }
        }

        internal static string KEY_MENU_VIEW_ZOOM_BACK {
            get {
                return ResourceManager.GetString("KEY_MENU_VIEW_ZOOM_BACK", resourceCulture);
            }
        }

        internal static string KEY_MENU_VIEW_ZOOM_BACK_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_VIEW_ZOOM_BACK_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_VIEW_ZOOM_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_VIEW_ZOOM_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_WINDOW {
            get {
                return ResourceManager.GetString("KEY_MENU_WINDOW", resourceCulture);
            }
        }

        internal static string KEY_MENU_WINDOW_CLOSE_ALL {
            get {
                return ResourceManager.GetString("KEY_MENU_WINDOW_CLOSE_ALL", resourceCulture);
            }
        }

        internal static string KEY_MENU_WINDOW_CLOSE_ALL_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_WINDOW_CLOSE_ALL_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_WINDOW_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_WINDOW_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_WINDOW_HORIZ {
            get {
                return ResourceManager.GetString("KEY_MENU_WINDOW_HORIZ", resourceCulture);
            }
        }

        internal static string KEY_MENU_WINDOW_HORIZ_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_WINDOW_HORIZ_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_WINDOW_OVERLAP {
            get {
                return ResourceManager.GetString("KEY_MENU_WINDOW_OVERLAP", resourceCulture);
            }
        }

        internal static string KEY_MENU_WINDOW_OVERLAP_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_WINDOW_OVERLAP_HINT", resourceCulture);
            }
        }

        internal static string KEY_MENU_WINDOW_VERT {
            get {
                return ResourceManager.GetString("KEY_MENU_WINDOW_VERT", resourceCulture);
            }
        }

        internal static string KEY_MENU_WINDOW_VERT_HINT {
            get {
                return ResourceManager.GetString("KEY_MENU_WINDOW_VERT_HINT", resourceCulture);
            }
        }

        internal static string KEY_MIN_MAX {
            get {
                return ResourceManager.GetString("KEY_MIN_MAX", resourceCulture);
            }
        }

        internal static string KEY_MONDAY {
            get {
                return ResourceManager.GetString("KEY_MONDAY", resourceCulture);
            }
        }

        internal static string KEY_NAME {
            get {
                return ResourceManager.GetString("KEY_NAME", resourceCulture);
            }
        }

        internal static string KEY_NEW_CHANNEL {
            get {
                return ResourceManager.GetString("KEY_NEW_CHANNEL", resourceCulture);
            }
        }

        internal static string KEY_NO {
            get {
                return ResourceManager.GetString("KEY_NO", resourceCulture);
            }
        }

        internal static string KEY_NO_CHANNELS {
            get {
                return ResourceManager.GetString("KEY_NO_CHANNELS", resourceCulture);
            }
        }

        internal static string KEY_NO_DATA_AVAILABLE {
            get {
                return ResourceManager.GetString("KEY_NO_DATA_AVAILABLE", resourceCulture);
            }
        }

        internal static string KEY_NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("KEY_NOT_AVAILABLE", resourceCulture);
            }
        }

        internal static string KEY_OK {
            get {
                return ResourceManager.GetString("KEY_OK", resourceCulture);
            }
        }

        internal static string KEY_ONLINE_RECEIVE {
            get {
                return ResourceManager.GetString("KEY_ONLINE_RECEIVE", resourceCulture);
            }
        }

        internal static string KEY_POINT {
            get {
                return ResourceManager.GetString("KEY_POINT", resourceCulture);
            }
        }

        internal static string KEY_POINTS {
            get {
                return ResourceManager.GetString("KEY_POINTS", resourceCulture);
            }
        }

        internal static string KEY_POWER {
            get {
                return ResourceManager.GetString("KEY_POWER", resourceCulture);
            }
        }

        internal static string KEY_PRE_TRIGGER {
            get {
                return ResourceManager.GetString("KEY_PRE_TRIGGER", resourceCulture);
            }
        }

        internal static string KEY_PRESSURE {
            get {
                return ResourceManager.GetString("KEY_PRESSURE", resourceCulture);
            }
        }

        internal static string KEY_PRJ_VIEW_PRINT {
            get {
                return ResourceManager.GetString("KEY_PRJ_VIEW_PRINT", resourceCulture);
            }
        }

        internal static string KEY_PRJ_VIEW_SAVE {
            get {
                return ResourceManager.GetString("KEY_PRJ_VIEW_SAVE", resourceCulture);
            }
        }

        internal static string KEY_PROJECT_ADJ {
            get {
                return ResourceManager.GetString("KEY_PROJECT_ADJ", resourceCulture);
            }
        }

        internal static string KEY_PWR1 {
            get {
                return ResourceManager.GetString("KEY_PWR1", resourceCulture);
            }
        }

        internal static string KEY_PWR2 {
            get {
                return ResourceManager.GetString("KEY_PWR2", resourceCulture);
            }
        }

        internal static string KEY_READONLY {
            get {
                return ResourceManager.GetString("KEY_READONLY", resourceCulture);
            }
        }

        internal static string KEY_REC_PROP_16000PTS {
            get {
                return ResourceManager.GetString("KEY_REC_PROP_16000PTS", resourceCulture);
            }
        }

        internal static string KEY_REC_PROP_2000PTS {
            get {
                return ResourceManager.GetString("KEY_REC_PROP_2000PTS", resourceCulture);
            }
        }

        internal static string KEY_REC_PROP_4000PTS {
            get {
                return ResourceManager.GetString("KEY_REC_PROP_4000PTS", resourceCulture);
            }
        }

        internal static string KEY_REC_PROP_8000PTS {
            get {
                return ResourceManager.GetString("KEY_REC_PROP_8000PTS", resourceCulture);
            }
        }

        internal static string KEY_REC_PROP_POINTS {
            get {
                return ResourceManager.GetString("KEY_REC_PROP_POINTS", resourceCulture);
            }
        }

        internal static string KEY_REC_PROP_POINTS_INFO {
            get {
                return ResourceManager.GetString("KEY_REC_PROP_POINTS_INFO", resourceCulture);
            }
        }

        internal static string KEY_REC_PROP_RATE {
            get {
                return ResourceManager.GetString("KEY_REC_PROP_RATE", resourceCulture);
            }
        }

        internal static string KEY_REC_PROP_SAVE_RATE {
            get {
                return ResourceManager.GetString("KEY_REC_PROP_SAVE_RATE", resourceCulture);
            }
        }

        internal static string KEY_REC_PROP_START_STOP {
            get {
                return ResourceManager.GetString("KEY_REC_PROP_START_STOP", resourceCulture);
            }
        }

        internal static string KEY_REC_PROP_START_STOP_INFO {
            get {
                return ResourceManager.GetString("KEY_REC_PROP_START_STOP_INFO", resourceCulture);
            }
        }

        internal static string KEY_REC_PROP_TRIGGER {
            get {
                return ResourceManager.GetString("KEY_REC_PROP_TRIGGER", resourceCulture);
            }
        }

        internal static string KEY_REC_PROP_TRIGGER_AUTOSTART {
            get {
                return ResourceManager.GetString("KEY_REC_PROP_TRIGGER_AUTOSTART", resourceCulture);
            }
        }

        internal static string KEY_REC_PROP_TRIGGER_COMMENT {
            get {
                return ResourceManager.GetString("KEY_REC_PROP_TRIGGER_COMMENT", resourceCulture);
            }
        }

        internal static string KEY_REC_PROP_TRIGGER_DURATION {
            get {
                return ResourceManager.GetString("KEY_REC_PROP_TRIGGER_DURATION", resourceCulture);
            }
        }

        internal static string KEY_REC_PROP_TRIGGER_LOGIC {
            get {
                return ResourceManager.GetString("KEY_REC_PROP_TRIGGER_LOGIC", resourceCulture);
            }
        }

        internal static string KEY_REC_PROP_TRIGGER_LOGIC_CONDITION_A {
            get {
                return ResourceManager.GetString("KEY_REC_PROP_TRIGGER_LOGIC_CONDITION_A", resourceCulture);
            }
        }

        internal static string KEY_REC_PROP_TRIGGER_LOGIC_CONDITION_B {
            get {
                return ResourceManager.GetString("KEY_REC_PROP_TRIGGER_LOGIC_CONDITION_B", resourceCulture);
            }
        }

        internal static string KEY_REC_PROP_TRIGGER_LOGIC_CONDITION_C {
            get {
                return ResourceManager.GetString("KEY_REC_PROP_TRIGGER_LOGIC_CONDITION_C", resourceCulture);
            }
        }

        internal static string KEY_REC_PROP_TRIGGER_LOGIC_CONDITION_D {
            get {
                return ResourceManager.GetString("KEY_REC_PROP_TRIGGER_LOGIC_CONDITION_D", resourceCulture);
            }
        }

        internal static string KEY_REC_PROP_TRIGGER_LOGIC_START_COND {
            get {
                return ResourceManager.GetString("KEY_REC_PROP_TRIGGER_LOGIC_START_COND", resourceCulture);
            }
        }

        internal static string KEY_REC_PROP_TRIGGER_LOGIC_STOP_COND {
            get {
                return ResourceManager.GetString("KEY_REC_PROP_TRIGGER_LOGIC_STOP_COND", resourceCulture);
            }
        }

        internal static string KEY_REC_PROP_TRIGGER_LOGIC_TRIGGERTYP_A {
            get {
                return ResourceManager.GetString("KEY_REC_PROP_TRIGGER_LOGIC_TRIGGERTYP_A", resourceCulture);
            }
        }

        internal static string KEY_REC_PROP_TRIGGER_LOGIC_TRIGGERTYP_B {
            get {
                return ResourceManager.GetString("KEY_REC_PROP_TRIGGER_LOGIC_TRIGGERTYP_B", resourceCulture);
            }
        }

        internal static string KEY_REC_PROP_TRIGGER_LOGIC_TRIGGERTYP_C {
            get {
                return ResourceManager.GetString("KEY_REC_PROP_TRIGGER_LOGIC_TRIGGERTYP_C", resourceCulture);
            }
        }

        internal static string KEY_REC_PROP_TRIGGER_LOGIC_TRIGGERTYP_D {
            get {
                return ResourceManager.GetString("KEY_REC_PROP_TRIGGER_LOGIC_TRIGGERTYP_D", resourceCulture);
            }
        }

        internal static string KEY_REC_PROP_TRIGGER_NAME {
            get {
                return ResourceManager.GetString("KEY_REC_PROP_TRIGGER_NAME", resourceCulture);
            }
        }

        internal static string KEY_REC_PROP_TRIGGER_PRETRIGGER {
            get {
                return ResourceManager.GetString("KEY_REC_PROP_TRIGGER_PRETRIGGER", resourceCulture);
            }
        }

        internal static string KEY_RECEIVE {
            get {
                return ResourceManager.GetString("KEY_RECEIVE", resourceCulture);
            }
        }

        internal static string KEY_RECORD_PROP {
            get {
                return ResourceManager.GetString("KEY_RECORD_PROP", resourceCulture);
            }
        }

        internal static string KEY_RESET {
            get {
                return ResourceManager.GetString("KEY_RESET", resourceCulture);
            }
        }

        internal static string KEY_RESET_MIN_MAX {
            get {
                return ResourceManager.GetString("KEY_RESET_MIN_MAX", resourceCulture);
            }
        }

        internal static string KEY_SATURDAY {
            get {
                return ResourceManager.GetString("KEY_SATURDAY", resourceCulture);
            }
        }

        internal static string KEY_SAVE_RATE {
            get {
                return ResourceManager.GetString("KEY_SAVE_RATE", resourceCulture);
            }
        }

        internal static string KEY_SCALING {
            get {
                return ResourceManager.GetString("KEY_SCALING", resourceCulture);
            }
        }

        internal static string KEY_SCOPE_LAST_SAVED_MEASUREMENT {
            get {
                return ResourceManager.GetString("KEY_SCOPE_LAST_SAVED_MEASUREMENT", resourceCulture);
            }
        }

        internal static string KEY_SCOPE_MEASUREMENT {
            get {
                return ResourceManager.GetString("KEY_SCOPE_MEASUREMENT", resourceCulture);
            }
        }

        internal static string KEY_SEARCH_ABORT_BTN {
            get {
                return ResourceManager.GetString("KEY_SEARCH_ABORT_BTN", resourceCulture);
            }
        }

        internal static string KEY_SEARCH_BTN {
            get {
                return ResourceManager.GetString("KEY_SEARCH_BTN", resourceCulture);
            }
        }

        internal static string KEY_SEARCH_CONNECT_BTN {
            get {
                return ResourceManager.GetString("KEY_SEARCH_CONNECT_BTN", resourceCulture);
            }
        }

        internal static string KEY_SEARCH_DEVICES {
            get {
                return ResourceManager.GetString("KEY_SEARCH_DEVICES", resourceCulture);
            }
        }

        internal static string KEY_SEARCH_IPUSB {
            get {
                return ResourceManager.GetString("KEY_SEARCH_IPUSB", resourceCulture);
            }
        }

        internal static string KEY_SEARCH_MANUAL {
            get {
                return ResourceManager.GetString("KEY_SEARCH_MANUAL", resourceCulture);
            }
        }

        internal static string KEY_SEARCH_SUBNET {
            get {
                return ResourceManager.GetString("KEY_SEARCH_SUBNET", resourceCulture);
            }
        }

        internal static string KEY_SEND {
            get {
                return ResourceManager.GetString("KEY_SEND", resourceCulture);
            }
        }

        internal static string KEY_SENSOR_INPUT {
            get {
                return ResourceManager.GetString("KEY_SENSOR_INPUT", resourceCulture);
            }
        }

        internal static string KEY_SENSOR_OUTPUT {
            get {
                return ResourceManager.GetString("KEY_SENSOR_OUTPUT", resourceCulture);
            }
        }

        internal static string KEY_SENSORS {
            get {
                return ResourceManager.GetString("KEY_SENSORS", resourceCulture);
            }
        }

        internal static string KEY_SEQ_ACTIVE_MEASURE {
            get {
                return ResourceManager.GetString("KEY_SEQ_ACTIVE_MEASURE", resourceCulture);
            }
        }

        internal static string KEY_SEQ_ACTIVE_WAIT_FOR_AUTO_START {
            get {
                return ResourceManager.GetString("KEY_SEQ_ACTIVE_WAIT_FOR_AUTO_START", resourceCulture);
            }
        }

        internal static string KEY_SEQ_ACTIVE_WAIT_FOR_USER_START {
            get {
                return ResourceManager.GetString("KEY_SEQ_ACTIVE_WAIT_FOR_USER_START", resourceCulture);
            }
        }

        internal static string KEY_SLOPE_FALLING {
            get {
                return ResourceManager.GetString("KEY_SLOPE_FALLING", resourceCulture);
            }
        }

        internal static string KEY_SLOPE_RAISING {
            get {
                return ResourceManager.GetString("KEY_SLOPE_RAISING", resourceCulture);
            }
        }

        internal static string KEY_SLOPE_RISING {
            get {
                return ResourceManager.GetString("KEY_SLOPE_RISING", resourceCulture);
            }
        }

        internal static string KEY_SPLIT {
            get {
                return ResourceManager.GetString("KEY_SPLIT", resourceCulture);
            }
        }

        internal static string KEY_START_EDGE {
            get {
                return ResourceManager.GetString("KEY_START_EDGE", resourceCulture);
            }
        }

        internal static string KEY_START_STOP {
            get {
                return ResourceManager.GetString("KEY_START_STOP", resourceCulture);
            }
        }

        internal static string KEY_STATUS {
            get {
                return ResourceManager.GetString("KEY_STATUS", resourceCulture);
            }
        }

        internal static string KEY_SUNDAY {
            get {
                return ResourceManager.GetString("KEY_SUNDAY", resourceCulture);
            }
        }

        internal static string KEY_TABLE {
            get {
                return ResourceManager.GetString("KEY_TABLE", resourceCulture);
            }
        }

        internal static string KEY_TEMP_FILES_FOUND_ON_STARTUP {
            get {
                return ResourceManager.GetString("KEY_TEMP_FILES_FOUND_ON_STARTUP", resourceCulture);
            }
        }

        internal static string KEY_TEMPERATURE {
            get {
                return ResourceManager.GetString("KEY_TEMPERATURE", resourceCulture);
            }
        }

        internal static string KEY_TEXT_ANCHOR_CHANNEL {
            get {
                return ResourceManager.GetString("KEY_TEXT_ANCHOR_CHANNEL", resourceCulture);
            }
        }

        internal static string KEY_TEXT_ANCHOR_FREE {
            get {
                return ResourceManager.GetString("KEY_TEXT_ANCHOR_FREE", resourceCulture);
            }
        }

        internal static string KEY_TEXT_ANCHOR_SINGLE_REF {
            get {
                return ResourceManager.GetString("KEY_TEXT_ANCHOR_SINGLE_REF", resourceCulture);
            }
        }

        internal static string KEY_TEXT_ANCHOR_TWICE_REF {
            get {
                return ResourceManager.GetString("KEY_TEXT_ANCHOR_TWICE_REF", resourceCulture);
            }
        }

        internal static string KEY_TEXT_ITEM_ANALYSE {
            get {
                return ResourceManager.GetString("KEY_TEXT_ITEM_ANALYSE", resourceCulture);
            }
        }

        internal static string KEY_TEXT_ITEM_ANCHOR {
            get {
                return ResourceManager.GetString("KEY_TEXT_ITEM_ANCHOR", resourceCulture);
            }
        }

        internal static string KEY_TEXT_ITEM_MEASURE {
            get {
                return ResourceManager.GetString("KEY_TEXT_ITEM_MEASURE", resourceCulture);
            }
        }

        internal static string KEY_TEXT_ITEM_SHOW_PART {
            get {
                return ResourceManager.GetString("KEY_TEXT_ITEM_SHOW_PART", resourceCulture);
            }
        }

        internal static string KEY_TEXT_ITEM_TIME {
            get {
                return ResourceManager.GetString("KEY_TEXT_ITEM_TIME", resourceCulture);
            }
        }

        internal static string KEY_TEXT_ITEM_TIME_DIFF {
            get {
                return ResourceManager.GetString("KEY_TEXT_ITEM_TIME_DIFF", resourceCulture);
            }
        }

        internal static string KEY_THURSDAY {
            get {
                return ResourceManager.GetString("KEY_THURSDAY", resourceCulture);
            }
        }

        internal static string KEY_TI_IN1 {
            get {
                return ResourceManager.GetString("KEY_TI_IN1", resourceCulture);
            }
        }

        internal static string KEY_TI_IN1T {
            get {
                return ResourceManager.GetString("KEY_TI_IN1T", resourceCulture);
            }
        }

        internal static string KEY_TI_IN2 {
            get {
                return ResourceManager.GetString("KEY_TI_IN2", resourceCulture);
            }
        }

        internal static string KEY_TI_IN2T {
            get {
                return ResourceManager.GetString("KEY_TI_IN2T", resourceCulture);
            }
        }

        internal static string KEY_TI_IN3 {
            get {
                return ResourceManager.GetString("KEY_TI_IN3", resourceCulture);
            }
        }

        internal static string KEY_TI_IN3T {
            get {
                return ResourceManager.GetString("KEY_TI_IN3T", resourceCulture);
            }
        }

        internal static string KEY_TI_IN4 {
            get {
                return ResourceManager.GetString("KEY_TI_IN4", resourceCulture);
            }
        }

        internal static string KEY_TI_IN4T {
            get {
                return ResourceManager.GetString("KEY_TI_IN4T", resourceCulture);
            }
        }

        internal static string KEY_TI_MINUS {
            get {
                return ResourceManager.GetString("KEY_TI_MINUS", resourceCulture);
            }
        }

        internal static string KEY_TI_PLUS {
            get {
                return ResourceManager.GetString("KEY_TI_PLUS", resourceCulture);
            }
        }

        internal static string KEY_TIME {
            get {
                return ResourceManager.GetString("KEY_TIME", resourceCulture);
            }
        }

        internal static string KEY_TIME_OFFSET {
            get {
                return ResourceManager.GetString("KEY_TIME_OFFSET", resourceCulture);
            }
        }

        internal static string KEY_TO {
            get {
                return ResourceManager.GetString("KEY_TO", resourceCulture);
            }
        }

        internal static string KEY_TOO_MUCH_WND {
            get {
                return ResourceManager.GetString("KEY_TOO_MUCH_WND", resourceCulture);
            }
        }

        internal static string KEY_TRANSPARENT {
            get {
                return ResourceManager.GetString("KEY_TRANSPARENT", resourceCulture);
            }
        }

        internal static string KEY_TRIGGER_CHANNEL {
            get {
                return ResourceManager.GetString("KEY_TRIGGER_CHANNEL", resourceCulture);
            }
        }

        internal static string KEY_TRIGGER_INPUT {
            get {
                return ResourceManager.GetString("KEY_TRIGGER_INPUT", resourceCulture);
            }
        }

        internal static string KEY_TRIGGER_MODE {
            get {
                return ResourceManager.GetString("KEY_TRIGGER_MODE", resourceCulture);
            }
        }

        internal static string KEY_TRIGGER_MODE_AUTO {
            get {
                return ResourceManager.GetString("KEY_TRIGGER_MODE_AUTO", resourceCulture);
            }
        }

        internal static string KEY_TRIGGER_MODE_MAN {
            get {
                return ResourceManager.GetString("KEY_TRIGGER_MODE_MAN", resourceCulture);
            }
        }

        internal static string KEY_TRIGGER_MODE_POINTS {
            get {
                return ResourceManager.GetString("KEY_TRIGGER_MODE_POINTS", resourceCulture);
            }
        }

        internal static string KEY_TRIGGER_MODE_START_STOP {
            get {
                return ResourceManager.GetString("KEY_TRIGGER_MODE_START_STOP", resourceCulture);
            }
        }

        internal static string KEY_TUESDAY {
            get {
                return ResourceManager.GetString("KEY_TUESDAY", resourceCulture);
            }
        }

        internal static string KEY_UNIT {
            get {
                return ResourceManager.GetString("KEY_UNIT", resourceCulture);
            }
        }

        internal static string KEY_UNIT_CAL_FACTOR_FRQ {
            get {
                return ResourceManager.GetString("KEY_UNIT_CAL_FACTOR_FRQ", resourceCulture);
            }
        }

        internal static string KEY_UNIT_CAL_FACTOR_IMP_L {
            get {
                return ResourceManager.GetString("KEY_UNIT_CAL_FACTOR_IMP_L", resourceCulture);
            }
        }

        internal static string KEY_UNIT_CAL_FACTOR_IMP_U {
            get {
                return ResourceManager.GetString("KEY_UNIT_CAL_FACTOR_IMP_U", resourceCulture);
            }
        }

        internal static string KEY_UNIT_CAL_FACTOR_L_MIN_1000HZ {
            get {
                return ResourceManager.GetString("KEY_UNIT_CAL_FACTOR_L_MIN_1000HZ", resourceCulture);
            }
        }

        internal static string KEY_UNIT_CURRENT_A {
            get {
                return ResourceManager.GetString("KEY_UNIT_CURRENT_A", resourceCulture);
            }
        }

        internal static string KEY_UNIT_CURRENT_MA {
            get {
                return ResourceManager.GetString("KEY_UNIT_CURRENT_MA", resourceCulture);
            }
        }

        internal static string KEY_UNIT_FLOW_CM3MIN {
            get {
                return ResourceManager.GetString("KEY_UNIT_FLOW_CM3MIN", resourceCulture);
            }
        }

        internal static string KEY_UNIT_FLOW_GMIN {
            get {
                return ResourceManager.GetString("KEY_UNIT_FLOW_GMIN", resourceCulture);
            }
        }

        internal static string KEY_UNIT_FLOW_LMIN {
            get {
                return ResourceManager.GetString("KEY_UNIT_FLOW_LMIN", resourceCulture);
            }
        }

        internal static string KEY_UNIT_FREQUENCY_1_S {
            get {
                return ResourceManager.GetString("KEY_UNIT_FREQUENCY_1_S", resourceCulture);
            }
        }

        internal static string KEY_UNIT_FREQUENCY_HZ {
            get {
                return ResourceManager.GetString("KEY_UNIT_FREQUENCY_HZ", resourceCulture);
            }
        }

        internal static string KEY_UNIT_FREQUENCY_KHZ {
            get {
                return ResourceManager.GetString("KEY_UNIT_FREQUENCY_KHZ", resourceCulture);
            }
        }

        internal static string KEY_UNIT_FRQ_1S {
            get {
                return ResourceManager.GetString("KEY_UNIT_FRQ_1S", resourceCulture);
            }
        }

        internal static string KEY_UNIT_FRQ_HZ {
            get {
                return ResourceManager.GetString("KEY_UNIT_FRQ_HZ", resourceCulture);
            }
        }

        internal static string KEY_UNIT_PARTICLE_ISO {
            get {
                return ResourceManager.GetString("KEY_UNIT_PARTICLE_ISO", resourceCulture);
            }
        }

        internal static string KEY_UNIT_PARTICLE_NAS {
            get {
                return ResourceManager.GetString("KEY_UNIT_PARTICLE_NAS", resourceCulture);
            }
        }

        internal static string KEY_UNIT_POWER_HP {
            get {
                return ResourceManager.GetString("KEY_UNIT_POWER_HP", resourceCulture);
            }
        }

        internal static string KEY_UNIT_POWER_KW {
            get {
                return ResourceManager.GetString("KEY_UNIT_POWER_KW", resourceCulture);
            }
        }

        internal static string KEY_UNIT_PRESSURE_BAR {
            get {
                return ResourceManager.GetString("KEY_UNIT_PRESSURE_BAR", resourceCulture);
            }
        }

        internal static string KEY_UNIT_PRESSURE_KGCM2 {
            get {
                return ResourceManager.GetString("KEY_UNIT_PRESSURE_KGCM2", resourceCulture);
            }
        }

        internal static string KEY_UNIT_PRESSURE_KPA {
            get {
                return ResourceManager.GetString("KEY_UNIT_PRESSURE_KPA", resourceCulture);
            }
        }

        internal static string KEY_UNIT_PRESSURE_MBAR {
            get {
                return ResourceManager.GetString("KEY_UNIT_PRESSURE_MBAR", resourceCulture);
            }
        }

        internal static string KEY_UNIT_PRESSURE_MPA {
            get {
                return ResourceManager.GetString("KEY_UNIT_PRESSURE_MPA", resourceCulture);
            }
        }

        internal static string KEY_UNIT_PRESSURE_PSI {
            get {
                return ResourceManager.GetString("KEY_UNIT_PRESSURE_PSI", resourceCulture);
            }
        }

        internal static string KEY_UNIT_PURITY_CLASS {
            get {
                return ResourceManager.GetString("KEY_UNIT_PURITY_CLASS", resourceCulture);
            }
        }

        internal static string KEY_UNIT_PURITY_CLASS_ISO {
            get {
                return ResourceManager.GetString("KEY_UNIT_PURITY_CLASS_ISO", resourceCulture);
            }
        }

        internal static string KEY_UNIT_PURITY_CLASS_NAS {
            get {
                return ResourceManager.GetString("KEY_UNIT_PURITY_CLASS_NAS", resourceCulture);
            }
        }

        internal static string KEY_UNIT_REVOLUTIONS_1MIN {
            get {
                return ResourceManager.GetString("KEY_UNIT_REVOLUTIONS_1MIN", resourceCulture);
            }
        }

        internal static string KEY_UNIT_REVOLUTIONS_RPM {
            get {
                return ResourceManager.GetString("KEY_UNIT_REVOLUTIONS_RPM", resourceCulture);
            }
        }

        internal static string KEY_UNIT_REVOLUTIONS_TMIN {
            get {
                return ResourceManager.GetString("KEY_UNIT_REVOLUTIONS_TMIN", resourceCulture);
            }
        }

        internal static string KEY_UNIT_REVOLUTIONS_UMIN {
            get {
                return ResourceManager.GetString("KEY_UNIT_REVOLUTIONS_UMIN", resourceCulture);
            }
        }

        internal static string KEY_UNIT_SPEED_MS {
            get {
                return ResourceManager.GetString("KEY_UNIT_SPEED_MS", resourceCulture);
            }
        }

        internal static string KEY_UNIT_TEMP_C {
            get {
                return ResourceManager.GetString("KEY_UNIT_TEMP_C", resourceCulture);
            }
        }

        internal static string KEY_UNIT_TEMP_F {
            get {
                return ResourceManager.GetString("KEY_UNIT_TEMP_F", resourceCulture);
            }
        }

        internal static string KEY_UNIT_TEMP_K {
            get {
                return ResourceManager.GetString("KEY_UNIT_TEMP_K", resourceCulture);
            }
        }

        internal static string KEY_UNIT_TIME_H {
            get {
                return ResourceManager.GetString("KEY_UNIT_TIME_H", resourceCulture);
            }
        }

        internal static string KEY_UNIT_TIME_M {
            get {
                return ResourceManager.GetString("KEY_UNIT_TIME_M", resourceCulture);
            }
        }

        internal static string KEY_UNIT_TIME_MS {
            get {
                return ResourceManager.GetString("KEY_UNIT_TIME_MS", resourceCulture);
            }
        }

        internal static string KEY_UNIT_TIME_S {
            get {
                return ResourceManager.GetString("KEY_UNIT_TIME_S", resourceCulture);
            }
        }

        internal static string KEY_UNIT_VOLTAGE_MV {
            get {
                return ResourceManager.GetString("KEY_UNIT_VOLTAGE_MV", resourceCulture);
            }
        }

        internal static string KEY_UNIT_VOLTAGE_V {
            get {
                return ResourceManager.GetString("KEY_UNIT_VOLTAGE_V", resourceCulture);
            }
        }

        internal static string KEY_UNIT_VOLUME_CM3 {
            get {
                return ResourceManager.GetString("KEY_UNIT_VOLUME_CM3", resourceCulture);
            }
        }

        internal static string KEY_UNIT_VOLUME_GAL {
            get {
                return ResourceManager.GetString("KEY_UNIT_VOLUME_GAL", resourceCulture);
            }
        }

        internal static string KEY_UNIT_VOLUME_L {
            get {
                return ResourceManager.GetString("KEY_UNIT_VOLUME_L", resourceCulture);
            }
        }

        internal static string KEY_UNIT_WATERINOIL_PERCENT {
            get {
                return ResourceManager.GetString("KEY_UNIT_WATERINOIL_PERCENT", resourceCulture);
            }
        }

        internal static string KEY_UPDATE {
            get {
                return ResourceManager.GetString("KEY_UPDATE", resourceCulture);
            }
        }

        internal static string KEY_VALUE {
            get {
                return ResourceManager.GetString("KEY_VALUE", resourceCulture);
            }
        }

        internal static string KEY_VALUE_FILTER {
            get {
                return ResourceManager.GetString("KEY_VALUE_FILTER", resourceCulture);
            }
        }

        internal static string KEY_VIEWING_FORMAT {
            get {
                return ResourceManager.GetString("KEY_VIEWING_FORMAT", resourceCulture);
            }
        }

        internal static string KEY_VISIBLE {
            get {
                return ResourceManager.GetString("KEY_VISIBLE", resourceCulture);
            }
        }

        internal static string KEY_VNC_APP_DEVICE_NOT_FOUND {
            get {
                return ResourceManager.GetString("KEY_VNC_APP_DEVICE_NOT_FOUND", resourceCulture);
            }
        }

        internal static string KEY_VNC_APP_NOT_PRESENT {
            get {
                return ResourceManager.GetString("KEY_VNC_APP_NOT_PRESENT", resourceCulture);
            }
        }

        internal static string KEY_VNC_APP_START_ERROR {
            get {
                return ResourceManager.GetString("KEY_VNC_APP_START_ERROR", resourceCulture);
            }
        }

        internal static string KEY_VNC_APP_USB_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("KEY_VNC_APP_USB_NOT_SUPPORTED", resourceCulture);
            }
        }

        internal static string KEY_VNC_COMMAND_ERROR {
            get {
                return ResourceManager.GetString("KEY_VNC_COMMAND_ERROR", resourceCulture);
            }
        }

        internal static string KEY_VOL {
            get {
                return ResourceManager.GetString("KEY_VOL", resourceCulture);
            }
        }

        internal static string KEY_WARNING_BATT_LOW {
            get {
                return ResourceManager.GetString("KEY_WARNING_BATT_LOW", resourceCulture);
            }
        }

        internal static string KEY_WARNING_DATA_LOSS {
            get {
                return ResourceManager.GetString("KEY_WARNING_DATA_LOSS", resourceCulture);
            }
        }

        internal static string KEY_WARNING_READONLY {
            get {
                return ResourceManager.GetString("KEY_WARNING_READONLY", resourceCulture);
            }
        }

        internal static string KEY_WARNING_SENSOR_ERROR {
            get {
                return ResourceManager.GetString("KEY_WARNING_SENSOR_ERROR", resourceCulture);
            }
        }

        internal static string KEY_WARNING_SENSOR_LOST {
            get {
                return ResourceManager.GetString("KEY_WARNING_SENSOR_LOST", resourceCulture);
            }
        }

        internal static string KEY_WARNING_UPDATE_PERFORMANCE {
            get {
                return ResourceManager.GetString("KEY_WARNING_UPDATE_PERFORMANCE", resourceCulture);
            }
        }

        internal static string KEY_WEDNESDAY {
            get {
                return ResourceManager.GetString("KEY_WEDNESDAY", resourceCulture);
            }
        }

        internal static string KEY_XAXIS {
            get {
                return ResourceManager.GetString("KEY_XAXIS", resourceCulture);
            }
        }

        internal static string KEY_XVALUE {
            get {
                return ResourceManager.GetString("KEY_XVALUE", resourceCulture);
            }
        }

        internal static string KEY_Y_OFFSET {
            get {
                return ResourceManager.GetString("KEY_Y_OFFSET", resourceCulture);
            }
        }

        internal static string KEY_YAXIS {
            get {
                return ResourceManager.GetString("KEY_YAXIS", resourceCulture);
            }
        }

        internal static string KEY_YES {
            get {
                return ResourceManager.GetString("KEY_YES", resourceCulture);
            }
        }

        internal static string LangResource_de_resx {
            get {
                return ResourceManager.GetString("LangResource_de_resx", resourceCulture);
            }
        }

        internal static string LangResource_en_resx {
            get {
                return ResourceManager.GetString("LangResource_en_resx", resourceCulture);
            }
        }

        internal static string LangResource_es_resx {
            get {
                return ResourceManager.GetString("LangResource_es_resx", resourceCulture);
            }
        }

        internal static string LangResource_fr_resx {
            get {
                return ResourceManager.GetString("LangResource_fr_resx", resourceCulture);
            }
        }

        internal static string LangResource_it_resx {
            get {
                return ResourceManager.GetString("LangResource_it_resx", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
