namespace Main_namespace.Properties {
    using System.ComponentModel;
    using System.Configuration;
    using System.Drawing.Design;

    /// <summary>
    /// The user's settings. Every one is user-scoped, so the Preferences grid lists them all; the
    /// Tools grid lists only the "FFT ALGORITHM" category. Program.Main hands them to the portable
    /// provider before the first read.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [UserScopedSetting()]
        [DefaultSettingValue("")]
        [Category("USER")]
        [Editor(typeof(FilteredFileNameEditor), typeof(UITypeEditor))]
        public string User_path {
            get {
                return ((string)(this["User_path"]));
            }
            set {
                this["User_path"] = value;
            }
        }
        
        [UserScopedSetting()]
        [DefaultSettingValue("en-US")]
        [Category("USER")]
        [TypeConverter(typeof(OptionConverter))]
        public string Language {
            get {
                return ((string)(this["Language"]));
            }
            set {
                this["Language"] = value;
            }
        }
        
        [UserScopedSetting()]
        [DefaultSettingValue("")]
        [Category("USER")]
        public string Operator {
            get {
                return ((string)(this["Operator"]));
            }
            set {
                this["Operator"] = value;
            }
        }
        
        [UserScopedSetting()]
        [DefaultSettingValue("0")]
        [Category("USER")]
        public int Debug_Level {
            get {
                return ((int)(this["Debug_Level"]));
            }
            set {
                this["Debug_Level"] = value;
            }
        }
        
        [UserScopedSetting()]
        [DefaultSettingValue("")]
        [Category("USER")]
        public string Last_patient {
            get {
                return ((string)(this["Last_patient"]));
            }
            set {
                this["Last_patient"] = value;
            }
        }
        
        [UserScopedSetting()]
        [DefaultSettingValue("Dark")]
        [Category("DISPLAY")]
        [TypeConverter(typeof(OptionConverter))]
        public string Theme_style {
            get {
                return ((string)(this["Theme_style"]));
            }
            set {
                this["Theme_style"] = value;
            }
        }
        
        [UserScopedSetting()]
        [DefaultSettingValue("")]
        [Category("DISPLAY")]
        [Editor(typeof(FilteredFileNameEditor), typeof(UITypeEditor))]
        public string Theme_file {
            get {
                return ((string)(this["Theme_file"]));
            }
            set {
                this["Theme_file"] = value;
            }
        }
        
        [UserScopedSetting()]
        [DefaultSettingValue("Black")]
        [Category("DISPLAY")]
        public global::System.Drawing.Color PlotBackColor {
            get {
                return ((global::System.Drawing.Color)(this["PlotBackColor"]));
            }
            set {
                this["PlotBackColor"] = value;
            }
        }
        
        [UserScopedSetting()]
        [DefaultSettingValue("Lime")]
        [Category("DISPLAY")]
        public global::System.Drawing.Color PlotForeColor {
            get {
                return ((global::System.Drawing.Color)(this["PlotForeColor"]));
            }
            set {
                this["PlotForeColor"] = value;
            }
        }
        
        [UserScopedSetting()]
        [DefaultSettingValue("Yellow")]
        [Category("DISPLAY")]
        public global::System.Drawing.Color Gradient {
            get {
                return ((global::System.Drawing.Color)(this["Gradient"]));
            }
            set {
                this["Gradient"] = value;
            }
        }
        
        [UserScopedSetting()]
        [DefaultSettingValue("False")]
        [Category("DISPLAY")]
        public bool Negative {
            get {
                return ((bool)(this["Negative"]));
            }
            set {
                this["Negative"] = value;
            }
        }
        
        [UserScopedSetting()]
        [DefaultSettingValue("cm/s")]
        [Category("PROBE")]
        [TypeConverter(typeof(OptionConverter))]
        public string Unit {
            get {
                return ((string)(this["Unit"]));
            }
            set {
                this["Unit"] = value;
            }
        }
        
        [UserScopedSetting()]
        [DefaultSettingValue("8 MHz")]
        [Category("PROBE")]
        [TypeConverter(typeof(OptionConverter))]
        public string Probe {
            get {
                return ((string)(this["Probe"]));
            }
            set {
                this["Probe"] = value;
            }
        }
        
        [UserScopedSetting()]
        [DefaultSettingValue("60")]
        [Category("PROBE")]
        public int Angle {
            get {
                return ((int)(this["Angle"]));
            }
            set {
                this["Angle"] = value;
            }
        }
        
        [UserScopedSetting()]
        [DefaultSettingValue("1540")]
        [Category("PROBE")]
        public int Velocity {
            get {
                return ((int)(this["Velocity"]));
            }
            set {
                this["Velocity"] = value;
            }
        }
        
        [UserScopedSetting()]
        [DefaultSettingValue("Default")]
        [Category("AUDIO")]
        public string Audio_in {
            get {
                return ((string)(this["Audio_in"]));
            }
            set {
                this["Audio_in"] = value;
            }
        }
        
        [UserScopedSetting()]
        [DefaultSettingValue("Default")]
        [Category("AUDIO")]
        public string Audio_out {
            get {
                return ((string)(this["Audio_out"]));
            }
            set {
                this["Audio_out"] = value;
            }
        }
        
        [UserScopedSetting()]
        [DefaultSettingValue("50")]
        [Category("AUDIO")]
        public int Audio_vol {
            get {
                return ((int)(this["Audio_vol"]));
            }
            set {
                this["Audio_vol"] = value;
            }
        }
        
        [UserScopedSetting()]
        [DefaultSettingValue("50")]
        [Category("AUDIO")]
        public int Audio_level {
            get {
                return ((int)(this["Audio_level"]));
            }
            set {
                this["Audio_level"] = value;
            }
        }
        
        [UserScopedSetting()]
        [DefaultSettingValue("False")]
        [Category("AUDIO")]
        public bool Repeat {
            get {
                return ((bool)(this["Repeat"]));
            }
            set {
                this["Repeat"] = value;
            }
        }
        
        [UserScopedSetting()]
        [DefaultSettingValue("10")]
        [Category("DISPLAY")]
        public int ScaleFactor {
            get {
                return ((int)(this["ScaleFactor"]));
            }
            set {
                this["ScaleFactor"] = value;
            }
        }
        
        [UserScopedSetting()]
        [DefaultSettingValue("4096")]
        [Category("FFT ALGORITHM")]
        [TypeConverter(typeof(OptionConverter))]
        public string FFTsize {
            get {
                return ((string)(this["FFTsize"]));
            }
            set {
                this["FFTsize"] = value;
            }
        }
        
        [UserScopedSetting()]
        [DefaultSettingValue("12000")]
        [Category("FFT ALGORITHM")]
        public int MaximumFrequency {
            get {
                return ((int)(this["MaximumFrequency"]));
            }
            set {
                this["MaximumFrequency"] = value;
            }
        }
        
        [UserScopedSetting()]
        [DefaultSettingValue("100")]
        [Category("FFT ALGORITHM")]
        public int MinimumFrequency {
            get {
                return ((int)(this["MinimumFrequency"]));
            }
            set {
                this["MinimumFrequency"] = value;
            }
        }
        
        [UserScopedSetting()]
        [DefaultSettingValue("0")]
        [Category("FFT ALGORITHM")]
        public int MaximumLevel {
            get {
                return ((int)(this["MaximumLevel"]));
            }
            set {
                this["MaximumLevel"] = value;
            }
        }
        
        [UserScopedSetting()]
        [DefaultSettingValue("-90")]
        [Category("FFT ALGORITHM")]
        public int MinimumLevel {
            get {
                return ((int)(this["MinimumLevel"]));
            }
            set {
                this["MinimumLevel"] = value;
            }
        }
        
        [UserScopedSetting()]
        [DefaultSettingValue("True")]
        [Category("FFT ALGORITHM")]
        public bool UseAverage {
            get {
                return ((bool)(this["UseAverage"]));
            }
            set {
                this["UseAverage"] = value;
            }
        }
        
        [UserScopedSetting()]
        [DefaultSettingValue("50")]
        [Category("FFT ALGORITHM")]
        public int SpeedThreshold {
            get {
                return ((int)(this["SpeedThreshold"]));
            }
            set {
                this["SpeedThreshold"] = value;
            }
        }
    }
}
