/*
 * Holds the AutoConnection dialog's settings in one synchronized instance reached through Default:
 * window state and placement, the selected tree node, the view, the splitter position, list column
 * widths, import and export paths, and a connection-string prefix. Each value is read and written
 * by its key through the ApplicationSettingsBase indexer, and each property name matches its key.
 * The user-scoped values have setters and change only in memory until the settings are saved. The
 * one application-scoped value is read-only.
 */
namespace Autodesk.RenreDex.AutoConnectionConfig
{
    /// <summary>
    /// The dialog's per-user settings (view, selection, layout, file paths), kept in user.config.
    /// </summary>
    internal sealed partial class AppSettings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the one instance so that access from several threads is serialized;
        /// Default always returns this same object.
        /// </summary>
        private static AppSettings defaultInstance = ((AppSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new AppSettings())));

        public static AppSettings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// True for the by-database view, false for the by-object view.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CurrentView
        {
            // The settings system converts the default text to the property's type, so "True" is
            // read as the bool true.
            get { return ((bool)(this["CurrentView"])); }
            // The setter changes the value in memory only; it reaches user.config when Save is
            // called on the settings.
            set { this["CurrentView"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SelectedNodeFullPath
        {
            // Empty until a node path is stored.
            get { return ((string)(this["SelectedNodeFullPath"])); }
            set { this["SelectedNodeFullPath"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("240")]
        public int SplitterDistance
        {
            get { return ((int)(this["SplitterDistance"])); }
            set { this["SplitterDistance"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("120")]
        public int InputSetColumnWidth
        {
            // The first five widths have the same names as Category's column-width properties.
            // Their default of 120 matches the width Category gives each column.
            get { return ((int)(this["InputSetColumnWidth"])); }
            set { this["InputSetColumnWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("120")]
        public int InputCondsColumnWidth
        {
            get { return ((int)(this["InputCondsColumnWidth"])); }
            set { this["InputCondsColumnWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("120")]
        public int RuleColumnWidth
        {
            get { return ((int)(this["RuleColumnWidth"])); }
            set { this["RuleColumnWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("120")]
        public int ObjectOrderColumnWidth
        {
            get { return ((int)(this["ObjectOrderColumnWidth"])); }
            set { this["ObjectOrderColumnWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("120")]
        public int DefaultSettingsColumnWidth
        {
            get { return ((int)(this["DefaultSettingsColumnWidth"])); }
            set { this["DefaultSettingsColumnWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("120")]
        public int InputSetColumnWidth_JDS
        {
            // The _JDS widths are a separate set of four, each with the same default of 120.
            get { return ((int)(this["InputSetColumnWidth_JDS"])); }
            set { this["InputSetColumnWidth_JDS"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("120")]
        public int InputCondsColumnWidth_JDS
        {
            get { return ((int)(this["InputCondsColumnWidth_JDS"])); }
            set { this["InputCondsColumnWidth_JDS"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("120")]
        public int RuleColumnWidth_JDS
        {
            get { return ((int)(this["RuleColumnWidth_JDS"])); }
            set { this["RuleColumnWidth_JDS"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("120")]
        public int DefaultCommentColumnWidth_JDS
        {
            get { return ((int)(this["DefaultCommentColumnWidth_JDS"])); }
            set { this["DefaultCommentColumnWidth_JDS"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool dlgIsMaximized
        {
            get { return ((bool)(this["dlgIsMaximized"])); }
            set { this["dlgIsMaximized"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("760, 520")]
        public global::System.Drawing.Size dlgSize
        {
            // Size and Point are read from their text defaults by their type converters. "760,
            // 520" is 760 wide and 520 high, and "40, 40" is the point at x 40, y 40.
            get { return ((global::System.Drawing.Size)(this["dlgSize"])); }
            set { this["dlgSize"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("40, 40")]
        public global::System.Drawing.Point dlgLocation
        {
            get { return ((global::System.Drawing.Point)(this["dlgLocation"])); }
            set { this["dlgLocation"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ImportPath
        {
            // Empty by default, so no import or export path is remembered until one is set.
            get { return ((string)(this["ImportPath"])); }
            set { this["ImportPath"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ExportPath
        {
            get { return ((string)(this["ExportPath"])); }
            set { this["ExportPath"] = value; }
        }

        /// <summary>
        /// ODBC connection string of an export file, without the file path that follows it.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Driver=SQLite3;Database=")]
        public string ConnectionTemplate
        {
            // Application-scoped, so it has no setter. A file path is appended after "Database=":
            // with export.db the string becomes "Driver=SQLite3;Database=export.db".
            get { return ((string)(this["ConnectionTemplate"])); }
        }
    }
}
