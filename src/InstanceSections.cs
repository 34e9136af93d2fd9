/*
 * Collects string constants in nested static classes. InstanceElements lists element names,
 * InstanceChildren groups child names under the element they belong to, InstanceAttributes groups
 * attribute names per element, and PXOAVCustomType holds one type name. No code runs here. Every
 * member is a public const string, so the compiler copies each value into any assembly that
 * references it, and a changed value reaches those callers only after they are rebuilt. Most
 * element and child values repeat their identifiers exactly, while every attribute value is the
 * identifier in camelCase, so one word can appear as two distinct strings.
 */
namespace SyriVia.Patterns.PXOAV
{
    /// <summary>
    /// Each value equals its identifier character for character, so an element name here is the
    /// same string as like-named constants in the other classes, such as
    /// InstanceChildren.DefinitionTransaction._DefinitionTransaction.
    /// </summary>
    public static class InstanceElements
    {
        public const string Instance = "Instance";

        public const string ValuesTransaction = "ValuesTransaction";
        public const string DefinitionTransaction = "DefinitionTransaction";

        /// <summary>
        /// The p is lowercase, so under a case-sensitive comparison this differs from the
        /// "WebPanel" values in SettingsAttributes.
        /// </summary>
        public const string EditorWebpanel = "EditorWebpanel";
        public const string Procedure = "Procedure";

        public const string DefinitionClasses = "DefinitionClasses";
        public const string DefinitionClass = "DefinitionClass";

        public const string Transaction = "Transaction";

        public const string Attributes = "Attributes";
        public const string Attribute = "Attribute";
    }

    /// <summary>
    /// Callers reach a child name through its full path, for example
    /// InstanceChildren.Instance.Values. That path keeps it apart from the classes of the same name
    /// in InstanceAttributes.
    /// </summary>
    public static class InstanceChildren
    {
        public static class Instance
        {
            /// <summary>
            /// These three are lowercase, unlike most other child names, so "values" and a
            /// capitalised "Values" are different strings under ordinal comparison.
            /// </summary>
            public const string Values = "values";
            public const string Definition = "definition";
            public const string Classes = "classes";
        }

        /// <summary>
        /// Most names here start with a verb (Add, Delete, Update, Return, Validate, Process), the
        /// same words declared in SettingsAttributes.Prefixs. ValuesWRITransaction,
        /// ValuesWORITransaction and Editor are the exceptions.
        /// </summary>
        public static class ValuesTransaction
        {
            public const string ValuesWRITransaction = "ValuesWRITransaction";
            public const string ValuesWORITransaction = "ValuesWORITransaction";
            public const string Editor = "Editor";

            public const string DeleteAttributesValues = "DeleteAttributesValues";
            public const string DeleteAttributeValues = "DeleteAttributeValues";
            public const string DeleteAttributeValue = "DeleteAttributeValue";

            public const string AddAttributeValue = "AddAttributeValue";
            public const string AddAttributeString = "AddAttributeString";
            public const string AddAttributeMemo = "AddAttributeMemo";
            public const string AddAttributeBlob = "AddAttributeBlob";

            public const string AddAttributeValuesDefault = "AddAttributeValuesDefault";
            public const string AddAttributeValueDefault = "AddAttributeValueDefault";

            public const string UpdateAttributesValues = "UpdateAttributesValues";
            public const string UpdateAttributeValue = "UpdateAttributeValue";

            public const string ReturnAttributeValues = "ReturnAttributeValues";

            public const string UpdateFormulaAttributesValues = "UpdateFormulaAttributesValues";
            public const string ReturnFormulaAttributeValue = "ReturnFormulaAttributeValue";

            public const string UpdateDefaultAttributesValues = "UpdateDefaultAttributesValues";
            public const string ValidatePendingAttributeValue = "ValidatePendingAttributeValue";

            public const string UpdateAttributeDate = "UpdateAttributeDate";
            public const string UpdateAttributeMemo = "UpdateAttributeMemo";
            public const string UpdateAttributeNumericDecimals = "UpdateAttributeNumericDecimals";
            public const string UpdateAttributeNumericInteger = "UpdateAttributeNumericInteger";
            public const string UpdateAttributeString = "UpdateAttributeString";
            /// <summary>
            /// Same text as InstanceAttributes.EditorWebpanel.ProcessOnAfterComplete except for the
            /// capital first letter, so the two are not equal strings.
            /// </summary>
            public const string ProcessOnAfterComplete = "ProcessOnAfterComplete";
            public const string ProcessConfirm = "ProcessConfirm";
        }

        public static class DefinitionTransaction
        {
            /// <summary>
            /// The leading underscore is required because C# forbids a member from having the same
            /// name as its enclosing class. The value itself carries no underscore and equals
            /// InstanceElements.DefinitionTransaction.
            /// </summary>
            public const string _DefinitionTransaction = "DefinitionTransaction";

            /// <summary>
            /// Same value as InstanceElements.Attributes.
            /// </summary>
            public const string Attributes = "Attributes";

            public const string MoveAttribute = "MoveAttribute";
            public const string AddAttribute = "AddAttribute";

            public const string DeleteAttribute = "DeleteAttribute";
            public const string UpdateAttributes = "UpdateAttributes";

            public const string UpdateFormulasOrder = "UpdateFormulasOrder";
            public const string ReturnFormulaOrder = "ReturnFormulaOrder";

            /// <summary>
            /// The digit 2 in these three values is literal text, not a computed number.
            /// </summary>
            public const string ReturnFormulaAttId2Code = "ReturnFormulaAttId2Code";
            public const string ReturnFormulaAttId2Code2 = "ReturnFormulaAttId2Code2";
            public const string ReturnFormulaAttCode2Id = "ReturnFormulaAttCode2Id";

            public const string ReturnOrder = "ReturnOrder";

            public const string ReturnIdCollection = "ReturnIdCollection";
            public const string ReturnAttributeId = "ReturnAttributeId";

            public const string ValidateAttributeExistance = "ValidateAttributeExistance";
            public const string ValidateFormula = "ValidateFormula";
            public const string ValidateAttributeChildsExistance = "ValidateAttributeChildsExistance";
        }

        public static class DefinitionClasses
        {
            /// <summary>
            /// Lowercase "class", unlike InstanceElements.DefinitionClass and the child names
            /// outside Instance.
            /// </summary>
            public const string Class = "class";
        }

        public static class Attributes
        {
            /// <summary>
            /// Same value as InstanceElements.Attribute, so the two constants are interchangeable
            /// in any comparison.
            /// </summary>
            public const string Attribute = "Attribute";
        }
    }

    /// <summary>
    /// Several attribute names come in pairs of X and XReference, for example parentTransaction and
    /// parentTransactionReference, or name and nameReference.
    /// </summary>
    public static class InstanceAttributes
    {
        public static class Instance
        {
            public const string AttributeReferenceAsSubtype = "attributeReferenceAsSubtype";
            public const string GenerateWeb = "generateWeb";
            public const string GenerateSD = "generateSD";
        }

        public static class EditorWebpanel
        {
            public const string Name = "name";
            public const string Description = "description";
            public const string Type = "type";
            public const string IsInTab = "isInTab";
            public const string AllowModes = "allowModes";
            public const string ProcessOnAfterComplete = "processOnAfterComplete";
        }

        public static class Procedure
        {
            public const string Name = "name";
        }

        public static class ValuesTransaction
        {
            public const string ParentTransaction = "parentTransaction";
            public const string ParentTransactionReference = "parentTransactionReference";
            public const string TransactionPrefix = "transactionPrefix";
            public const string AttributesPrefix = "attributesPrefix";
        }

        /// <summary>
        /// Repeats the four ValuesTransaction values exactly and adds subtypeGroup,
        /// subtypeGroupReference and allowDependencies. A string shared by both classes cannot by
        /// itself show which element it was read for.
        /// </summary>
        public static class DefinitionTransaction
        {
            public const string ParentTransaction = "parentTransaction";
            public const string ParentTransactionReference = "parentTransactionReference";
            public const string TransactionPrefix = "transactionPrefix";
            public const string AttributesPrefix = "attributesPrefix";
            public const string SubtypeGroup = "subtypeGroup";
            public const string SubtypeGroupReference = "subtypeGroupReference";
            public const string AllowDependencies = "allowDependencies";
        }

        public static class DefinitionClass
        {
            public const string Code = "code";
            public const string Description = "description";
            public const string Condition = "condition";
        }

        public static class Attributes
        {
            public const string Dummy = "dummy";
        }

        public static class Attribute
        {
            public const string Name = "name";
            public const string NameReference = "nameReference";
            public const string Key = "key";
            public const string Domain = "domain";
            public const string DomainReference = "domainReference";
            public const string Description = "description";
            public const string DescriptionReference = "descriptionReference";
        }
    }

    /// <summary>
    /// ThemeClass differs from SettingsElements.ThemeClasses only by the final s, so the two are
    /// separate strings.
    /// </summary>
    public static class PXOAVCustomType
    {
        public const string ThemeClass = "ThemeClass";
    }
}// namespace SyriVia.Patterns.PXOAV
