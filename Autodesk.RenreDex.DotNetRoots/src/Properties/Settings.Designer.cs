namespace Autodesk.RenreDex.DotNetRoots.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("HKEY_CURRENT_USER\\Software\\Autodesk\\RenreDex\\2015\\Environment")]
        public string ASRegistryPath_User {
            get {
                return ((string)(this["ASRegistryPath_User"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("HKEY_LOCAL_MACHINE\\Software\\Autodesk\\RenreDex\\2015\\Environment")]
        public string ASRegistryPath_Machine {
            get {
                return ((string)(this["ASRegistryPath_Machine"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("HKEY_CURRENT_USER\\Software\\Autodesk\\RenreDex\\2015\\Settings")]
        public string ASRegistryPath_UserSettings {
            get {
                return ((string)(this["ASRegistryPath_UserSettings"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SOFTWARE\\Autodesk\\RenreDex\\2015\\Environment")]
        public string ASRegistryPath {
            get {
                return ((string)(this["ASRegistryPath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SELECT * FROM [{0}]")]
        public string _SQL_SELECT_ALL {
            get {
                return ((string)(this["_SQL_SELECT_ALL"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SELECT [ErrorText] FROM [ErrorMessages] WHERE [ErrorClass] = \'{0}\' AND [ErrorTyp" +
            "e] = \'{1}\' AND [ErrorNumber] = {2}")]
        public string _SQL_SELECT_PROMPT {
            get {
                return ((string)(this["_SQL_SELECT_PROMPT"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SELECT [Value] FROM [{0}] WHERE [Key] = \'{1}\'")]
        public string _SQL_SELECT_DEFAULT {
            get {
                return ((string)(this["_SQL_SELECT_DEFAULT"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SELECT [TableName] FROM [ProfileMasterTable] WHERE [TypeNameText] = \'{0}\'")]
        public string _SQL_SELECT_PROFILEMASTERTABLE_TABLENAME {
            get {
                return ((string)(this["_SQL_SELECT_PROFILEMASTERTABLE_TABLENAME"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SELECT [A = Sectional Area] FROM [{0}] WHERE [SectionName] = \'{1}\'")]
        public string _SQL_SELECT_SECTIONAL_AREA {
            get {
                return ((string)(this["_SQL_SELECT_SECTIONAL_AREA"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CREATE TABLE [AutoConnectionCategories] ([Key] INT NOT NULL, [RunName] VARCHAR(64), " +
            "[Items] INT,[Profile] INT,PRIMARY KEY([Key]))")]
        public string _SQL_CREATE_AUTOCONNECTIONCATEGORIES {
            get {
                return ((string)(this["_SQL_CREATE_AUTOCONNECTIONCATEGORIES"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CREATE TABLE [AutoConnectionCategoriesItems] ([Key] INT NOT NULL, [SubKey] INT NOT NUL" +
            "L,[RunName] VARCHAR(64), [Description] INT,PRIMARY KEY([Key],[SubKey]))")]
        public string _SQL_CREATE_AUTOCONNECTIONCATEGORIESITEMS {
            get {
                return ((string)(this["_SQL_CREATE_AUTOCONNECTIONCATEGORIESITEMS"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CREATE TABLE [AutoConnectionCategoriesItemsDesc] ([Key] INT NOT NULL,[SubKey] INT NOT" +
            " NULL,[RunName] VARCHAR(64),[ConnectionZone] INT,[ModelRolesSet] INT,PRIMARY KEY(" +
            "[Key],[SubKey]))")]
        public string _SQL_CREATE_AUTOCONNECTIONCATEGORIESITEMSDESC {
            get {
                return ((string)(this["_SQL_CREATE_AUTOCONNECTIONCATEGORIESITEMSDESC"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CREATE TABLE [AutoConnectionConfig] ([Key] INT NOT NULL,[RunName] VARCHAR(64), [Cate" +
            "gory] INT, [InputSet] INT, [InputSetConds] INT, [RuleInternalName] VARCHAR(64), " +
            "[ObjectsOrderForJoints] INT, [OwnerText] VARCHAR(15),PRIMARY KEY([Key]))")]
        public string _SQL_CREATE_AUTOCONNECTIONCONFIG {
            get {
                return ((string)(this["_SQL_CREATE_AUTOCONNECTIONCONFIG"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CREATE TABLE [AutoConnectionGeomConditions] ([Key] INT NOT NULL, [RunName] VARCHAR(6" +
            "4), [CondType] INT, [RelativePosition] INT, [MainMemberConnection] INT, [StartAng" +
            "le] INT, [EndAngle] INT, [OwnerText] VARCHAR(15),PRIMARY KEY([Key]))")]
        public string _SQL_CREATE_AUTOCONNECTIONGEOMCONDITIONS {
            get {
                return ((string)(this["_SQL_CREATE_AUTOCONNECTIONGEOMCONDITIONS"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CREATE TABLE [AutoConnectionInputObjectCondItems] ([Key] INT NOT NULL,[SubKey] INT NO" +
            "T NULL,[ObjectSubKey1] INT,[ObjectSubKey2] INT,[Condition] INT,PRIMARY KEY([Key]," +
            "[SubKey]))")]
        public string _SQL_CREATE_AUTOCONNECTIONINPUTOBJECTCONDITEMS {
            get {
                return ((string)(this["_SQL_CREATE_AUTOCONNECTIONINPUTOBJECTCONDITEMS"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CREATE TABLE [AutoConnectionInputObjectCondSet] ([Key] INT NOT NULL,[RunName] VARCHA" +
            "R(64),[OwnerText] VARCHAR(15),[Items] INT,PRIMARY KEY([Key]))")]
        public string _SQL_CREATE_AUTOCONNECTIONINPUTOBJECTCONDSET {
            get {
                return ((string)(this["_SQL_CREATE_AUTOCONNECTIONINPUTOBJECTCONDSET"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CREATE TABLE [AutoConnectionInputObjects] ([Key] INT NOT NULL,[RunName] VARCHAR(64" +
            "),[ObjectType] INT,[ObjectSpecific] VARCHAR(64),PRIMARY KEY([Key]))")]
        public string _SQL_CREATE_AUTOCONNECTIONINPUTOBJECTS {
            get {
                return ((string)(this["_SQL_CREATE_AUTOCONNECTIONINPUTOBJECTS"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CREATE TABLE [AutoConnectionInputSet] ([Key] INT NOT NULL,[RunName] VARCHAR(64),[Own" +
            "erText] VARCHAR(15),[Items] INT,[Item1] INT,[Item2] INT,[Item3] INT,[Item4] INT," +
            "[Item5] INT,[Item6] INT,[Item7] INT,PRIMARY KEY([Key]))")]
        public string _SQL_CREATE_AUTOCONNECTIONINPUTSET {
            get {
                return ((string)(this["_SQL_CREATE_AUTOCONNECTIONINPUTSET"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CREATE TABLE [AutoConnectionModelRoles] ([Key] INT NOT NULL,[RunName] VARCHAR(64),[I" +
            "tems] INT,PRIMARY KEY([Key]))")]
        public string _SQL_CREATE_AUTOCONNECTIONMODELROLES {
            get {
                return ((string)(this["_SQL_CREATE_AUTOCONNECTIONMODELROLES"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CREATE TABLE [AutoConnectionModelRolesItems] ([Key] INT NOT NULL,[SubKey] INT NOT " +
            "NULL,[ModelRole] VARCHAR(64),PRIMARY KEY([Key],[SubKey]))")]
        public string _SQL_CREATE_AUTOCONNECTIONMODELROLESITEMS {
            get {
                return ((string)(this["_SQL_CREATE_AUTOCONNECTIONMODELROLESITEMS"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CREATE TABLE [AutoConnectionObjectsOrderForJoints] ([Key] INT NOT NULL,[RunName] VAR" +
            "CHAR(64),[ObjNr] INT,[Obj1] INT,[Obj2] INT,[Obj3] INT,PRIMARY KEY([Key]))")]
        public string _SQL_CREATE_AUTOCONNECTIONOBJECTSORDERFORJOINTS {
            get {
                return ((string)(this["_SQL_CREATE_AUTOCONNECTIONOBJECTSORDERFORJOINTS"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CREATE TABLE [AutoConnectionProfiles] ([Key] INT NOT NULL,[RunName] VARCHAR(64),[Ow" +
            "ner] VARCHAR(15),PRIMARY KEY([Key]))")]
        public string _SQL_CREATE_AUTOCONNECTIONPROFILES {
            get {
                return ((string)(this["_SQL_CREATE_AUTOCONNECTIONPROFILES"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CREATE TABLE [AutoConnectionRuleSettingsGeneral] ([Key] INT NOT NULL,[RuleInternal" +
            "Name] VARCHAR(64),[RuleParamKey] INT,[OwnerText] VARCHAR(15),PRIMARY KEY([Key]))")]
        public string _SQL_CREATE_AUTOCONNECTIONRULESETTINGSGENERAL {
            get {
                return ((string)(this["_SQL_CREATE_AUTOCONNECTIONRULESETTINGSGENERAL"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CREATE TABLE [AutoConnectionRuleSettingsProfiles] ([Key] INT NOT NULL,[Profile] INT" +
            ",[RuleInternalName] VARCHAR(64),[RuleParamKey] INT,[OwnerText] VARCHAR(15),PRIMAR" +
            "Y KEY([Key]))")]
        public string _SQL_CREATE_AUTOCONNECTIONRULESETTINGSPROFILES {
            get {
                return ((string)(this["_SQL_CREATE_AUTOCONNECTIONRULESETTINGSPROFILES"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CREATE TABLE [AutoConnectionRuleSettingsCategories] ([Key] INT NOT NULL,[Category] " +
            "INT,[RuleInternalName] VARCHAR(64),[RuleParamKey] INT,[OwnerText] VARCHAR(15),PRI" +
            "MARY KEY([Key]))")]
        public string _SQL_CREATE_AUTOCONNECTIONRULESETTINGSCATEGORIES {
            get {
                return ((string)(this["_SQL_CREATE_AUTOCONNECTIONRULESETTINGSCATEGORIES"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CREATE TABLE [AutoConnectionRuleSettingsConfigurations] ([Key] INT NOT NULL,[Catego" +
            "ry] INT,[InputSet] INT,[InputSetConds] INT,[RuleInternalName] VARCHAR(64),[RuleP" +
            "aramKey] INT,[OwnerText] VARCHAR(15),PRIMARY KEY([Key]))")]
        public string _SQL_CREATE_AUTOCONNECTIONRULESETTINGSCONFIGURATIONS {
            get {
                return ((string)(this["_SQL_CREATE_AUTOCONNECTIONRULESETTINGSCONFIGURATIONS"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SELECT [Key],[RunName],[NameObject] FROM [TemplateDStVObjects]")]
        public string _SQL_SELECT_TEMPLATEDSTVOBJECTS {
            get {
                return ((string)(this["_SQL_SELECT_TEMPLATEDSTVOBJECTS"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SELECT [Key],[RunName] FROM [TemplateDStVPart]")]
        public string _SQL_SELECT_TEMPLATEDSTVPART {
            get {
                return ((string)(this["_SQL_SELECT_TEMPLATEDSTVPART"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SELECT [Key],[RunName],[Type],[Length],[Decimal],[Value],[Part],[Editable] FROM [T" +
            "emplateDStVTag] ORDER BY [Key]")]
        public string _SQL_SELECT_TEMPLATEDSTVTAG {
            get {
                return ((string)(this["_SQL_SELECT_TEMPLATEDSTVTAG"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SELECT * FROM [TemplateField] ORDER BY [RunName]")]
        public string _SQL_SELECT_TEMPLATEFIELD {
            get {
                return ((string)(this["_SQL_SELECT_TEMPLATEFIELD"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SELECT * FROM [TemplateField_BomSpecific] ORDER BY [RunName]")]
        public string _SQL_SELECT_TEMPLATEFIELDBOMSPECIFIC {
            get {
                return ((string)(this["_SQL_SELECT_TEMPLATEFIELDBOMSPECIFIC"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SELECT * FROM [TemplateFieldHeader] ORDER BY [RunName]")]
        public string _SQL_SELECT_TEMPLATEFIELDHEADER {
            get {
                return ((string)(this["_SQL_SELECT_TEMPLATEFIELDHEADER"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SELECT * FROM [TemplateFieldPicture] ORDER BY [RunName]")]
        public string _SQL_SELECT_TEMPLATEFIELDPICTURE {
            get {
                return ((string)(this["_SQL_SELECT_TEMPLATEFIELDPICTURE"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SELECT * FROM [TemplateMapping]")]
        public string _SQL_SELECT_TEMPLATEMAPPING {
            get {
                return ((string)(this["_SQL_SELECT_TEMPLATEMAPPING"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SELECT * FROM [ReportTypes] ORDER BY [RunName]")]
        public string _SQL_SELECT_REPORTTYPE {
            get {
                return ((string)(this["_SQL_SELECT_REPORTTYPE"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SELECT * FROM [ReportTemplates]")]
        public string _SQL_SELECT_REPORTTEMPLATES {
            get {
                return ((string)(this["_SQL_SELECT_REPORTTEMPLATES"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SELECT * FROM [ReportCategories] ORDER BY [RunName]")]
        public string _SQL_SELECT_REPORTCATEGORIES {
            get {
                return ((string)(this["_SQL_SELECT_REPORTCATEGORIES"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SELECT [Key],[FileName],[SelectionApplication],[Date] FROM [ModelExtracts] ORDER BY [" +
            "Date]")]
        public string _SQL_SELECT_MODELEXTRACTS {
            get {
                return ((string)(this["_SQL_SELECT_MODELEXTRACTS"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SELECT * FROM [ModelSelectionApplications]")]
        public string _SQL_SELECT_MODELSELECTIONAPPLICATIONS {
            get {
                return ((string)(this["_SQL_SELECT_MODELSELECTIONAPPLICATIONS"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("INSERT INTO [ReportTypes] ([Key],[RunName],[Category]) VALUES ({0},\'{1}\',{2})")]
        public string _SQL_INSERT_REPORTTYPE {
            get {
                return ((string)(this["_SQL_INSERT_REPORTTYPE"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SELECT [Key] FROM [Reports] WHERE ReportTemplate={0}")]
        public string _SQL_SELECT_REPORTS_KEY {
            get {
                return ((string)(this["_SQL_SELECT_REPORTS_KEY"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DELETE FROM [ReportTemplates] WHERE [Key]={0}")]
        public string _SQL_DELETE_REPORTTEMPLATE {
            get {
                return ((string)(this["_SQL_DELETE_REPORTTEMPLATE"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DELETE FROM [XmlData] WHERE [Key]={0}")]
        public string _SQL_DELETE_XMLDATA {
            get {
                return ((string)(this["_SQL_DELETE_XMLDATA"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DELETE FROM [ModelExtracts] WHERE [Key]={0} ")]
        public string _SQL_DELETE_MODELEXTRACT {
            get {
                return ((string)(this["_SQL_DELETE_MODELEXTRACT"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SELECT * FROM [TemplateReportObjects] ORDER BY [Key]")]
        public string _SQL_SELECT_TEMPLATEREPORTOBJECTS {
            get {
                return ((string)(this["_SQL_SELECT_TEMPLATEREPORTOBJECTS"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SELECT * FROM [SawCutBitmaps]")]
        public string _SQL_SELECT_SAWCUTBITMAPS {
            get {
                return ((string)(this["_SQL_SELECT_SAWCUTBITMAPS"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SELECT* FROM [Authors]")]
        public string _SQL_SELECT_AUTHORS {
            get {
                return ((string)(this["_SQL_SELECT_AUTHORS"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SELECT DISTINCTROW [Key], [RunName] FROM [DetObjQualifierSet] ORDER BY [RunName]")]
        public string _SQL_SELECT_DETOBJQUALIFIERSET {
            get {
                return ((string)(this["_SQL_SELECT_DETOBJQUALIFIERSET"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SELECT * FROM [NecessaryViewsRules]")]
        public string _SQL_SELECT_NECESSARYVIEWSRULES {
            get {
                return ((string)(this["_SQL_SELECT_NECESSARYVIEWSRULES"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SELECT * FROM [BeamType]")]
        public string _SQL_SELECT_BEAMTYPE {
            get {
                return ((string)(this["_SQL_SELECT_BEAMTYPE"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SELECT * FROM [DetViewSystemSources]")]
        public string _SQL_SELECT_DETVIEWSYSTEMSOURCES {
            get {
                return ((string)(this["_SQL_SELECT_DETVIEWSYSTEMSOURCES"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("HKEY_CURRENT_USER\\Software\\Wow6432Node\\Autodesk\\RenreDex\\2015\\Environment")]
        public string ASRegistryPath_User_Wow6432 {
            get {
                return ((string)(this["ASRegistryPath_User_Wow6432"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("HKEY_LOCAL_MACHINE\\Software\\Wow6432Node\\Autodesk\\RenreDex\\2015\\Environment")]
        public string ASRegistryPath_Machine_Wow6432 {
            get {
                return ((string)(this["ASRegistryPath_Machine_Wow6432"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SELECT [RunName] FROM [{0}]")]
        public string _SQL_SELECT_RUNNAME {
            get {
                return ((string)(this["_SQL_SELECT_RUNNAME"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("UPDATE [{0}] SET[Value]=\'{1}\'  WHERE [Key]=\'{2}\'")]
        public string _SQL_SET_STRING_VALUE_IN_TABLE {
            get {
                return ((string)(this["_SQL_SET_STRING_VALUE_IN_TABLE"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("INSERT INTO [Authors] ([CompanyText],[CompanyName]) VALUES (\'{0}\',\'{1}\')")]
        public string _SQL_INSERT_INTO_AUTHORS {
            get {
                return ((string)(this["_SQL_INSERT_INTO_AUTHORS"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DELETE FROM [Authors] WHERE [CompanyText]=\'{0}\'")]
        public string _SQL_REMOVE_FROM_AUTHORS {
            get {
                return ((string)(this["_SQL_REMOVE_FROM_AUTHORS"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("UPDATE [{0}] SET[Value]={1}  WHERE [Key]=\'{2}\'")]
        public string _SQL_SET_NUMBER_VALUE_IN_TABLE {
            get {
                return ((string)(this["_SQL_SET_NUMBER_VALUE_IN_TABLE"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("INSERT INTO {0} VALUES (\'{1}\',{2},\'{3}\',\'{4}\',\'{5}\',{6},\'{7}\',\'{8}\',{9},{10},\'{11}\')")]
        public string _SQL_INSERT_INTO_DEFAULTS_NUMBER {
            get {
                return ((string)(this["_SQL_INSERT_INTO_DEFAULTS_NUMBER"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("INSERT INTO {0} VALUES (\'{1}\',\'{2}\',\'{3}\',\'{4}\',\'{5}\',{6},\'{7}\',\'{8}\',{9},{10},\'{" +
            "11}\')")]
        public string _SQL_INSERT_INTO_DEFAULTS_STR {
            get {
                return ((string)(this["_SQL_INSERT_INTO_DEFAULTS_STR"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("INSERT INTO [Default_Groups] VALUES ({0},\'{1}\',\'{2}\',{3})")]
        public string _SQL_INSERT_INTO_GROUPS {
            get {
                return ((string)(this["_SQL_INSERT_INTO_GROUPS"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("INSERT INTO [Default_SubGroups] VALUES ({0},\'{1}\')")]
        public string _SQL_INSERT_INTO_SUBGROUPS {
            get {
                return ((string)(this["_SQL_INSERT_INTO_SUBGROUPS"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("INSERT INTO [Default_GroupAssignment] VALUES ({0},{1},{2})")]
        public string _SQL_INSERT_INTO_GROUP_ASSIGN {
            get {
                return ((string)(this["_SQL_INSERT_INTO_GROUP_ASSIGN"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("INSERT INTO Default_Profile (NameProfile) VALUES (\'{0}\')")]
        public string _SQL_ADD_PROFILE {
            get {
                return ((string)(this["_SQL_ADD_PROFILE"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("UPDATE Default_Profile SET DefaultProfile = TRUE WHERE NameProfile = \'{0}\'")]
        public string _SQL_SET_DEFAULT_PROFILE {
            get {
                return ((string)(this["_SQL_SET_DEFAULT_PROFILE"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("UPDATE Default_Profile SET NameProfile=\'{0}\' WHERE NameProfile=\'{1}\'")]
        public string _SQL_RENAME_PROFILE {
            get {
                return ((string)(this["_SQL_RENAME_PROFILE"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DELETE FROM Default_Profile WHERE NameProfile=\'{0}\'")]
        public string _SQL_DELETE_PROFILE {
            get {
                return ((string)(this["_SQL_DELETE_PROFILE"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DROP TABLE {0} PURGE")]
        public string _SQL_DROP_TABLE {
            get {
                return ((string)(this["_SQL_DROP_TABLE"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SELECT * INTO {0} FROM {1}_Original WHERE 1 = 0")]
        public string _SQL_CREATE_EMPTY_TABLE_COPY {
            get {
                return ((string)(this["_SQL_CREATE_EMPTY_TABLE_COPY"]));
            }
        }
    }
}
