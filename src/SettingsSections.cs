/*
 * Declares string constants in three nested-class groups. SettingsElements lists element names,
 * SettingsChildren lists the children of Config and StandardActions, and SettingsAttributes groups
 * attribute names by the element they belong to. Every value is a public const string equal to its
 * identifier, so the strings are compiled into referencing assemblies and a renamed value takes
 * effect there only after a rebuild. Values repeat across groups, for example
 * "DefinitionTransaction" appears in both Literals and Suffixs. A bare string therefore never
 * shows which constant produced it.
 */
namespace SyriVia.Patterns.PXOAV
{
    /// <summary>
    /// Fourteen element names. All except Config and Action are repeated verbatim in
    /// SettingsChildren.Config.
    /// </summary>
    public static class SettingsElements
    {
        /// <summary>
        /// Config and StandardActions are the two elements that have a child list in
        /// SettingsChildren.
        /// </summary>
        public const string Config = "Config";

        public const string Template = "Template";
        public const string Prefixs = "Prefixs";
        public const string Suffixs = "Suffixs";
        public const string ThemeClasses = "ThemeClasses";
        public const string Literals = "Literals";

        public const string SystemAttributes = "SystemAttributes";
        public const string SystemDomains = "SystemDomains";
        public const string MasterPages = "MasterPages";
        public const string StandardActions = "StandardActions";

        /// <summary>
        /// Action has no child list and is not among the Config children. Its attribute names are
        /// in SettingsAttributes.Action.
        /// </summary>
        public const string Action = "Action";
        public const string EditBoxLengths = "EditBoxLengths";
        public const string Images = "Images";
        public const string Form = "Form";
    }

    /// <summary>
    /// Children are grouped by parent element. Each value equals its own identifier, so a child and
    /// an element with the same identifier yield the same string.
    /// </summary>
    public static class SettingsChildren
    {
        /// <summary>
        /// The twelve Config children match the SettingsElements values of the same name one for
        /// one. Keeping both lists in step keeps each child equal to its element name.
        /// </summary>
        public static class Config
        {
            public const string Template = "Template";
            public const string Prefixs = "Prefixs";
            public const string Suffixs = "Suffixs";
            public const string ThemeClasses = "ThemeClasses";
            public const string Literals = "Literals";
            public const string MasterPages = "MasterPages";
            public const string StandardActions = "StandardActions";
            public const string SystemAttributes = "SystemAttributes";
            public const string SystemDomains = "SystemDomains";
            public const string EditBoxLengths = "EditBoxLengths";
            public const string Images = "Images";
            public const string Form = "Form";
        }

        /// <summary>
        /// Enter, Cancel and Blob appear only here as names. Blob also matches the last word of the
        /// ValuesWORIBlob names in Literals and Suffixs.
        /// </summary>
        public static class StandardActions
        {
            public const string Enter = "Enter";
            public const string Cancel = "Cancel";
            public const string Blob = "Blob";
        }
    }

    /// <summary>
    /// Its twelve nested classes carry the names of every SettingsElements entry except Config and
    /// StandardActions.
    /// </summary>
    public static class SettingsAttributes
    {
        /// <summary>
        /// Image and DisabledImage differ only by the Disabled prefix. ButtonClass is the one name
        /// here ending in Class.
        /// </summary>
        public static class Action
        {
            public const string Caption = "Caption";
            public const string Tooltip = "Tooltip";
            public const string Image = "Image";
            public const string DisabledImage = "DisabledImage";
            public const string DefaultMode = "DefaultMode";
            public const string ButtonClass = "ButtonClass";
            public const string PreProgrammed = "PreProgrammed";
        }

        /// <summary>
        /// Character and Numeric are the only two length names declared.
        /// </summary>
        public static class EditBoxLengths
        {
            public const string Character = "Character";
            public const string Numeric = "Numeric";
        }

        public static class Form
        {
            public const string BorderProgrammingStyle = "BorderProgrammingStyle";
        }

        /// <summary>
        /// ButtonLeft, ButtonBackground and ButtonRight share the Button stem. EditorError shares
        /// the Editor stem of the message names in Literals.
        /// </summary>
        public static class Images
        {
            public const string ButtonLeft = "ButtonLeft";
            public const string ButtonBackground = "ButtonBackground";
            public const string ButtonRight = "ButtonRight";
            public const string Prompt = "Prompt";
            public const string EditorError = "EditorError";
        }

        /// <summary>
        /// The first ten literal names start with DefinitionTransaction or ValuesW, and the last
        /// six start with Editor. Eight of the first ten are the same strings as Suffixs constants,
        /// for example ValuesWORIMemo.
        /// </summary>
        public static class Literals
        {
            public const string DefinitionTransaction = "DefinitionTransaction";
            public const string ValuesWORITransaction = "ValuesWORITransaction";
            public const string ValuesWRITransaction = "ValuesWRITransaction";
            public const string ValuesWORIId = "ValuesWORIId";
            public const string ValuesWORIString = "ValuesWORIString";
            public const string ValuesWORIMemo = "ValuesWORIMemo";
            public const string ValuesWORIBlob = "ValuesWORIBlob";
            public const string ValuesWRIId = "ValuesWRIId";
            /// <summary>
            /// ValuesWRIOAVId and ValuesWRIOAVValueCode have no counterpart in Suffixs.
            /// </summary>
            public const string ValuesWRIOAVId = "ValuesWRIOAVId";
            public const string ValuesWRIOAVValueCode = "ValuesWRIOAVValueCode";

            /// <summary>
            /// One description name and five names ending in Message.
            /// </summary>
            public const string EditorDescription = "EditorDescription";
            public const string EditorErrorsMessage = "EditorErrorsMessage";
            public const string EditorRequiredMessage = "EditorRequiredMessage";
            public const string EditorIntegrityMessage = "EditorIntegrityMessage";
            public const string EditorValueRangeMessage = "EditorValueRangeMessage";
            public const string EditorSavedMessage = "EditorSavedMessage";
        }

        /// <summary>
        /// A name and its Reference twin, the same X and XReference pairing used for several
        /// instance attributes. WebPanel here equals Prefixs.WebPanel.
        /// </summary>
        public static class MasterPages
        {
            public const string WebPanel = "WebPanel";
            public const string WebPanelReference = "WebPanelReference";
        }

        /// <summary>
        /// The seven verbs from Add to Process are the leading words of most
        /// InstanceChildren.ValuesTransaction and DefinitionTransaction names. For example,
        /// AddAttributeValue starts with Add, MoveAttribute with Move, and ValidateFormula with
        /// Validate.
        /// </summary>
        public static class Prefixs
        {
            public const string WebPanel = "WebPanel";
            public const string Component = "Component";
            public const string Add = "Add";
            public const string Update = "Update";
            public const string Delete = "Delete";
            public const string Move = "Move";
            public const string Return = "Return";
            public const string Validate = "Validate";
            public const string Process = "Process";

            /// <summary>
            /// These five start with PX, unlike WebPanel, Component and the seven verbs above.
            /// </summary>
            public const string PXWorkWith = "PXWorkWith";
            public const string PXParameterRequest = "PXParameterRequest";
            public const string PXFlowController = "PXFlowController";

            public const string PXPRSmartDevice = "PXPRSmartDevice";
            public const string PXFCSmartDevice = "PXFCSmartDevice";
        }

        /// <summary>
        /// Suffix names fall into four families by leading text: Definition, ValuesWRI, ValuesWORI
        /// and SubtypeGroup. The blank-line groups follow those families.
        /// </summary>
        public static class Suffixs
        {
            /// <summary>
            /// DefinitionTransaction stands alone. The other Definition names end in a property
            /// word such as Id, Required, Order or URL.
            /// </summary>
            public const string DefinitionTransaction = "DefinitionTransaction";

            public const string DefinitionAttributes = "DefinitionAttributes";
            public const string DefinitionId = "DefinitionId";
            public const string DefinitionParentId = "DefinitionParentId";
            public const string DefinitionParentValue = "DefinitionParentValue";
            public const string DefinitionCategory = "DefinitionCategory";
            public const string DefinitionRequired = "DefinitionRequired";
            public const string DefinitionReadOnly = "DefinitionReadOnly";
            public const string DefinitionDynamicReadOnlyId = "DefinitionDynamicReadOnlyId";
            public const string DefinitionDynamicReadOnlyURL = "DefinitionDynamicReadOnlyURL";
            public const string DefinitionOrder = "DefinitionOrder";
            public const string DefinitionClass = "DefinitionClass";
            public const string DefinitionValidationId = "DefinitionValidationId";
            public const string DefinitionFormula = "DefinitionFormula";
            public const string DefinitionDefaultId = "DefinitionDefaultId";
            public const string DefinitionFormulaOrder = "DefinitionFormulaOrder";

            public const string DefinitionValidationURL = "DefinitionValidationURL";
            public const string DefinitionAttributesDescription = "DefinitionAttributesDescription";

            public const string ValuesWRITransaction = "ValuesWRITransaction";
            public const string ValuesWRIAttributes = "ValuesWRIAttributes";
            public const string ValuesWRIId = "ValuesWRIId";

            public const string ValuesWORITransaction = "ValuesWORITransaction";
            public const string ValuesWORIAttributes = "ValuesWORIAttributes";
            public const string ValuesWORIId = "ValuesWORIId";
            /// <summary>
            /// ValuesWORIOAVAId carries an A after OAV, unlike Literals.ValuesWRIOAVId, so the two
            /// are distinct strings.
            /// </summary>
            public const string ValuesWORIOAVAId = "ValuesWORIOAVAId";
            public const string ValuesWORIString = "ValuesWORIString";
            public const string ValuesWORIMemo = "ValuesWORIMemo";
            public const string ValuesWORIBlob = "ValuesWORIBlob";

            /// <summary>
            /// Validation, DynamicReadOnly and Default match the stems of DefinitionValidationId,
            /// DefinitionDynamicReadOnlyId and DefinitionDefaultId. The last two names embed
            /// ValuesWORI and ValuesWRI.
            /// </summary>
            public const string SubtypeGroupValidation = "SubtypeGroupValidation";
            public const string SubtypeGroupDynamicReadOnly = "SubtypeGroupDynamicReadOnly";
            public const string SubtypeGroupDefault = "SubtypeGroupDefault";
            public const string SubtypeGroupValuesWORIOAVAttribute = "SubtypeGroupValuesWORIOAVAttribute";
            public const string SubtypeGroupValuesWRIOAVAttributeValue = "SubtypeGroupValuesWRIOAVAttributeValue";
        }

        /// <summary>
        /// Names fall into three families by leading text: OAVAttribute, SystemObject and
        /// DynamicCallReference. Seven names end in Prefix, for example OAVAttributePrefix and
        /// SystemObjectOAVClassPrefix, with at least one in each family.
        /// </summary>
        public static class SystemAttributes
        {
            public const string OAVAttributePrefix = "OAVAttributePrefix";
            public const string OAVAttributeSubtypePrefix = "OAVAttributeSubtypePrefix";
            public const string OAVAttributeId = "OAVAttributeId";
            public const string OAVAttributeCode = "OAVAttributeCode";
            public const string OAVAttributeDescription = "OAVAttributeDescription";
            public const string OAVAttributeDataType = "OAVAttributeDataType";
            public const string OAVAttributeDataLength = "OAVAttributeDataLength";
            public const string OAVAttributeDataDecimals = "OAVAttributeDataDecimals";
            public const string OAVAttributeDataDescription = "OAVAttributeDataDescription";
            public const string OAVAttributeDataFrom = "OAVAttributeDataFrom";
            public const string OAVAttributeDataTo = "OAVAttributeDataTo";
            public const string OAVAttributeControlType = "OAVAttributeControlType";
            public const string OAVAttributeControlShowDescriptions = "OAVAttributeControlShowDescriptions";
            public const string OAVAttributeControlNullDescription = "OAVAttributeControlNullDescription";
            public const string OAVAttributeControlCheckBoxSelected = "OAVAttributeControlCheckBoxSelected";
            public const string OAVAttributeControlCheckBoxUnselected = "OAVAttributeControlCheckBoxUnselected";
            public const string OAVAttributeReferentialIntegrity = "OAVAttributeReferentialIntegrity";
            public const string OAVAttributeOrderedValues = "OAVAttributeOrderedValues";
            public const string OAVAttributeDefaultValues = "OAVAttributeDefaultValues";
            public const string OAVAttributePicture = "OAVAttributePicture";
            /// <summary>
            /// Id and URL pairs recur: ValidationId and ValidationURL here, PromptId and PromptURL
            /// below, and DynamicCallReferenceId and DynamicCallReferenceURL at the end. They match
            /// the DefinitionValidationId and DefinitionValidationURL pair in Suffixs.
            /// </summary>
            public const string OAVAttributeValidationId = "OAVAttributeValidationId";
            public const string OAVAttributeValidationURL = "OAVAttributeValidationURL";
            public const string OAVAttributeValuePrefix = "OAVAttributeValuePrefix";
            public const string OAVAttributeValueCode = "OAVAttributeValueCode";
            public const string OAVAttributeValueDescription = "OAVAttributeValueDescription";
            public const string OAVAttributeValueOrder = "OAVAttributeValueOrder";
            public const string OAVAttributeValueDefault = "OAVAttributeValueDefault";
            public const string OAVAttributePromptId = "OAVAttributePromptId";
            public const string OAVAttributePromptURL = "OAVAttributePromptURL";

            /// <summary>
            /// Every SystemObject name here starts with SystemObject. Those after
            /// SystemObjectOAVDeclaration continue with OAVClass or OAVAttribute.
            /// </summary>
            public const string SystemObjectPrefix = "SystemObjectPrefix";
            public const string SystemObjectName = "SystemObjectName";
            public const string SystemObjectDescription = "SystemObjectDescription";
            public const string SystemObjectType = "SystemObjectType";
            public const string SystemObjectOAVDeclaration = "SystemObjectOAVDeclaration";
            public const string SystemObjectOAVClassPrefix = "SystemObjectOAVClassPrefix";
            public const string SystemObjectOAVClassCode = "SystemObjectOAVClassCode";
            public const string SystemObjectOAVClassDescription = "SystemObjectOAVClassDescription";
            public const string SystemObjectOAVAttributePrefix = "SystemObjectOAVAttributePrefix";
            public const string SystemObjectOAVAttributeClass = "SystemObjectOAVAttributeClass";
            public const string SystemObjectOAVAttributeOrder = "SystemObjectOAVAttributeOrder";
            public const string SystemObjectOAVAttributeFormula = "SystemObjectOAVAttributeFormula";
            public const string SystemObjectOAVAttributeFormulaOrder = "SystemObjectOAVAttributeFormulaOrder";
            public const string SystemObjectOAVAttributeCategory = "SystemObjectOAVAttributeCategory";
            public const string SystemObjectOAVAttributeRequired = "SystemObjectOAVAttributeRequired";
            public const string SystemObjectOAVAttributeReadOnly = "SystemObjectOAVAttributeReadOnly";
            public const string SystemObjectOAVAttributeDReadId = "SystemObjectOAVAttributeDReadId";
            public const string SystemObjectOAVAttributeDReadURL = "SystemObjectOAVAttributeDReadURL";
            public const string SystemObjectOAVAttributeValidId = "SystemObjectOAVAttributeValidId";
            public const string SystemObjectOAVAttributeValidURL = "SystemObjectOAVAttributeValidURL";
            public const string SystemObjectOAVAttributeDefaultId = "SystemObjectOAVAttributeDefaultId";

            public const string DynamicCallReferencePrefix = "DynamicCallReferencePrefix";
            public const string DynamicCallReferenceId = "DynamicCallReferenceId";
            public const string DynamicCallReferenceURL = "DynamicCallReferenceURL";
        }

        /// <summary>
        /// OAVValueString, OAVValueMemo, OAVValueBlob and OAVValueNumeric are the only four
        /// OAVValue names. The first three share their last word with the ValuesWORIString,
        /// ValuesWORIMemo and ValuesWORIBlob names in Suffixs.
        /// </summary>
        public static class SystemDomains
        {
            public const string IdFirstLevel = "IdFirstLevel";
            public const string IdSubLevel = "IdSubLevel";
            public const string ObjectName = "ObjectName";
            public const string ObjectType = "ObjectType";
            public const string OAVAttributeOrder = "OAVAttributeOrder";
            public const string OAVAttributeCategory = "OAVAttributeCategory";
            public const string OAVValuesOrdered = "OAVValuesOrdered";
            public const string OAVValueString = "OAVValueString";
            public const string OAVValueMemo = "OAVValueMemo";
            public const string OAVValueBlob = "OAVValueBlob";
            public const string OAVValueNumeric = "OAVValueNumeric";
            public const string OAVAttributeFormula = "OAVAttributeFormula";
            public const string URLString = "URLString";
        }

        /// <summary>
        /// GenerateInstanceReference extends Generate. The two ShowPX...ForDebug names embed
        /// Prefixs.PXWorkWith and Prefixs.PXParameterRequest, and the other three PX prefixes have
        /// no such partner.
        /// </summary>
        public static class Template
        {
            public const string Folder = "Folder";
            public const string Generate = "Generate";
            public const string GenerateInstanceReference = "GenerateInstanceReference";

            public const string ShowPXWorkWithInstanceForDebug = "ShowPXWorkWithInstanceForDebug";
            public const string ShowPXParameterRequestInstanceForDebug = "ShowPXParameterRequestInstanceForDebug";
        }

        /// <summary>
        /// Label, MemoAttribute, CheckBox, ComboBox, RadioButton and DataCategoryText each have a
        /// twin prefixed with Tab. TabAttribute and CheckBoxText have no such twin.
        /// </summary>
        public static class ThemeClasses
        {
            public const string TabAttribute = "TabAttribute";
            public const string Label = "Label";
            public const string TabLabel = "TabLabel";
            public const string MemoAttribute = "MemoAttribute";
            public const string TabMemoAttribute = "TabMemoAttribute";
            public const string CheckBoxText = "CheckBoxText";
            public const string CheckBox = "CheckBox";
            public const string TabCheckBox = "TabCheckBox";
            public const string ComboBox = "ComboBox";
            public const string TabComboBox = "TabComboBox";
            public const string RadioButton = "RadioButton";
            public const string TabRadioButton = "TabRadioButton";

            /// <summary>
            /// The Data names split by stem into DataBottom, DataForm and DataCategoryText.
            /// DataTableCellBottom is kept apart at the end.
            /// </summary>
            public const string DataBottomTable = "DataBottomTable";
            public const string DataBottomCellLeft = "DataBottomCellLeft";
            public const string DataBottomCellRight = "DataBottomCellRight";
            public const string DataFormCellCategory = "DataFormCellCategory";
            public const string DataCategoryText = "DataCategoryText";
            public const string TabDataCategoryText = "TabDataCategoryText";
            public const string DataFormCellLabel = "DataFormCellLabel";
            public const string DataFormCellAttribute = "DataFormCellAttribute";

            public const string PgmName = "PgmName";

            /// <summary>
            /// BigButtonLength is the only name here ending in Length. Button and BigButton follow
            /// as a pair.
            /// </summary>
            public const string BigButtonLength = "BigButtonLength";

            public const string Button = "Button";
            public const string BigButton = "BigButton";

            /// <summary>
            /// ButtonsTable and ButtonsCell use the plural Buttons stem, so they are distinct from
            /// Button and BigButton above.
            /// </summary>
            public const string ButtonsTable = "ButtonsTable";
            public const string ButtonsCell = "ButtonsCell";
            public const string ViewTable = "ViewTable";

            public const string DataTableCellBottom = "DataTableCellBottom";
        }
    }
}// namespace SyriVia.Patterns.PXOAV
