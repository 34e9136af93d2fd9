/*
 * Holds one settings element of type "SystemAttributes". It is a set of configurable name strings,
 * and each string is paired with a flag that says whether it still holds its built-in default.
 * Initialize fills every string with a fixed default and sets every flag to true; a public setter
 * stores new text and clears that one flag. LoadFrom replaces all values and flags from a
 * PatternInstanceElement's attributes. SaveTo writes back only the values whose flag is clear and
 * that are not null, so settings still marked as default are never stored in the element. Clone
 * builds a fresh copy through the setters, and GetElement resolves a child path, which succeeds
 * here only when the path is empty.
 */
using System;
using System.Collections.Generic;
using Artech.Common;
using Artech.Genexus.Common;
using Artech.Genexus.Common.Objects;
using Artech.Packages.Patterns;
using Artech.Packages.Patterns.Objects;
using Artech.Udm.Framework;
using Artech.Common.Localization;

namespace SyriVia.Patterns.PXOAV
{
/// <summary>
/// Each setting is kept as a pair: the string, and an m_Is...Default flag beside it. Any code
/// inside this class that assigns a field directly instead of through its property must keep the
/// pair in step. SaveTo decides from the flag and the null check alone whether the value reaches
/// the element, and never compares the text with the default.
/// </summary>
public class SettingsSystemAttributesElement: IPXOAVSettingsElement
	{
        /// <summary>
        /// Name of the element this object was loaded from. Initialize sets it to "&lt;Unknown&gt;"
        /// and only LoadFrom replaces it. It is protected while the settings fields are private, so
        /// a subclass can read or change it; the only reader shown here is the internal ElementName
        /// property.
        /// </summary>
        protected string m_ElementName;

        /// <summary>
        /// Each string field holds the current text of one setting, and the bool after it records
        /// whether that text still counts as the default. The flag is true after Initialize and
        /// false after the matching property setter runs. After LoadFrom it is whatever the loaded
        /// element reports through IsPropertyDefault.
        /// </summary>
        private string m_OAVAttributePrefix;
        /// <summary>
        /// A true flag makes SaveAttribute skip the paired value. That holds even when the text
        /// differs from Initialize's default, for example after LoadFrom reads a changed value that
        /// the element still reports as default.
        /// </summary>
        private bool m_IsOAVAttributePrefixDefault;

        /// <summary>
        /// Kept separate from m_OAVAttributePrefix with its own flag, so either can be customised
        /// and saved without the other.
        /// </summary>
        private string m_OAVAttributeSubtypePrefix;
        private bool m_IsOAVAttributeSubtypePrefixDefault;

        private string m_OAVAttributeId;
        private bool m_IsOAVAttributeIdDefault;

        private string m_OAVAttributeCode;
        private bool m_IsOAVAttributeCodeDefault;

        private string m_OAVAttributeDescription;
        private bool m_IsOAVAttributeDescriptionDefault;

        private string m_OAVAttributeDataType;
        private bool m_IsOAVAttributeDataTypeDefault;

        /// <summary>
        /// Length and decimals are held as strings like every other setting here; this class never
        /// parses or range-checks them, so any text, including non-numeric text, is stored and
        /// saved unchanged.
        /// </summary>
        private string m_OAVAttributeDataLength;
        private bool m_IsOAVAttributeDataLengthDefault;

        private string m_OAVAttributeDataDecimals;
        private bool m_IsOAVAttributeDataDecimalsDefault;

        private string m_OAVAttributeDataDescription;
        private bool m_IsOAVAttributeDataDescriptionDefault;

        private string m_OAVAttributeDataFrom;
        private bool m_IsOAVAttributeDataFromDefault;

        private string m_OAVAttributeDataTo;
        private bool m_IsOAVAttributeDataToDefault;

        /// <summary>
        /// The control-related settings from here to the checkbox pair are independent strings;
        /// setting one of them leaves the flags of the others untouched.
        /// </summary>
        private string m_OAVAttributeControlType;
        private bool m_IsOAVAttributeControlTypeDefault;

        private string m_OAVAttributeControlShowDescriptions;
        private bool m_IsOAVAttributeControlShowDescriptionsDefault;

        private string m_OAVAttributeControlNullDescription;
        private bool m_IsOAVAttributeControlNullDescriptionDefault;

        private string m_OAVAttributeControlCheckBoxSelected;
        private bool m_IsOAVAttributeControlCheckBoxSelectedDefault;

        private string m_OAVAttributeControlCheckBoxUnselected;
        private bool m_IsOAVAttributeControlCheckBoxUnselectedDefault;

        private string m_OAVAttributeReferentialIntegrity;
        private bool m_IsOAVAttributeReferentialIntegrityDefault;

        private string m_OAVAttributeOrderedValues;
        private bool m_IsOAVAttributeOrderedValuesDefault;

        private string m_OAVAttributeDefaultValues;
        private bool m_IsOAVAttributeDefaultValuesDefault;

        private string m_OAVAttributePicture;
        private bool m_IsOAVAttributePictureDefault;

        /// <summary>
        /// Several settings come in Id/URL pairs: validation, prompt, DRead, Valid and the dynamic
        /// call reference. Each half of a pair has its own flag, so one half can be saved while the
        /// other stays at its default.
        /// </summary>
        private string m_OAVAttributeValidationId;
        private bool m_IsOAVAttributeValidationIdDefault;

        private string m_OAVAttributeValidationURL;
        private bool m_IsOAVAttributeValidationURLDefault;

        /// <summary>
        /// Start of a second group of attribute settings that has its own prefix field; its
        /// defaults reuse texts found in other groups.
        /// </summary>
        private string m_OAVAttributeValuePrefix;
        private bool m_IsOAVAttributeValuePrefixDefault;

        private string m_OAVAttributeValueCode;
        private bool m_IsOAVAttributeValueCodeDefault;

        private string m_OAVAttributeValueDescription;
        private bool m_IsOAVAttributeValueDescriptionDefault;

        private string m_OAVAttributeValueOrder;
        private bool m_IsOAVAttributeValueOrderDefault;

        private string m_OAVAttributeValueDefault;
        private bool m_IsOAVAttributeValueDefaultDefault;

        private string m_OAVAttributePromptId;
        private bool m_IsOAVAttributePromptIdDefault;

        private string m_OAVAttributePromptURL;
        private bool m_IsOAVAttributePromptURLDefault;

        /// <summary>
        /// Start of the system-object settings, which follow the same string-plus-flag layout as
        /// the attribute settings above.
        /// </summary>
        private string m_SystemObjectPrefix;
        private bool m_IsSystemObjectPrefixDefault;

        private string m_SystemObjectName;
        private bool m_IsSystemObjectNameDefault;

        private string m_SystemObjectDescription;
        private bool m_IsSystemObjectDescriptionDefault;

        private string m_SystemObjectType;
        private bool m_IsSystemObjectTypeDefault;

        private string m_SystemObjectOAVDeclaration;
        private bool m_IsSystemObjectOAVDeclarationDefault;

        private string m_SystemObjectOAVClassPrefix;
        private bool m_IsSystemObjectOAVClassPrefixDefault;

        private string m_SystemObjectOAVClassCode;
        private bool m_IsSystemObjectOAVClassCodeDefault;

        private string m_SystemObjectOAVClassDescription;
        private bool m_IsSystemObjectOAVClassDescriptionDefault;

        /// <summary>
        /// This prefix and m_SystemObjectOAVClassPrefix are separate from m_SystemObjectPrefix;
        /// changing the shorter prefix does not change the default text of the longer ones, since
        /// each is a fixed literal.
        /// </summary>
        private string m_SystemObjectOAVAttributePrefix;
        private bool m_IsSystemObjectOAVAttributePrefixDefault;

        private string m_SystemObjectOAVAttributeClass;
        private bool m_IsSystemObjectOAVAttributeClassDefault;

        private string m_SystemObjectOAVAttributeOrder;
        private bool m_IsSystemObjectOAVAttributeOrderDefault;

        private string m_SystemObjectOAVAttributeFormula;
        private bool m_IsSystemObjectOAVAttributeFormulaDefault;

        private string m_SystemObjectOAVAttributeFormulaOrder;
        private bool m_IsSystemObjectOAVAttributeFormulaOrderDefault;

        private string m_SystemObjectOAVAttributeCategory;
        private bool m_IsSystemObjectOAVAttributeCategoryDefault;

        private string m_SystemObjectOAVAttributeRequired;
        private bool m_IsSystemObjectOAVAttributeRequiredDefault;

        private string m_SystemObjectOAVAttributeReadOnly;
        private bool m_IsSystemObjectOAVAttributeReadOnlyDefault;

        private string m_SystemObjectOAVAttributeDReadId;
        private bool m_IsSystemObjectOAVAttributeDReadIdDefault;

        private string m_SystemObjectOAVAttributeDReadURL;
        private bool m_IsSystemObjectOAVAttributeDReadURLDefault;

        private string m_SystemObjectOAVAttributeValidId;
        private bool m_IsSystemObjectOAVAttributeValidIdDefault;

        private string m_SystemObjectOAVAttributeValidURL;
        private bool m_IsSystemObjectOAVAttributeValidURLDefault;

        private string m_SystemObjectOAVAttributeDefaultId;
        private bool m_IsSystemObjectOAVAttributeDefaultIdDefault;

        /// <summary>
        /// Last group: three dynamic call reference settings, laid out like the others.
        /// </summary>
        private string m_DynamicCallReferencePrefix;
        private bool m_IsDynamicCallReferencePrefixDefault;

        private string m_DynamicCallReferenceId;
        private bool m_IsDynamicCallReferenceIdDefault;

        private string m_DynamicCallReferenceURL;
        private bool m_IsDynamicCallReferenceURLDefault;

        /// <summary>
        /// Owning settings object. It is null until the internal Parent setter assigns it.
        /// Initialize, LoadFrom and Clone all leave it alone, so a newly constructed or cloned
        /// element has no parent until its owner attaches one.
        /// </summary>
        private PXOAVSettings m_Parent;



		/// <summary>
		/// Every new instance starts with all defaults and all flags true, so an element that is
		/// never loaded or changed adds no attributes through SaveTo.
		/// </summary>
		public SettingsSystemAttributesElement()
		{
            // Needed before any property is read. Without it every setting would be null with its
            // flag false, and the placeholder element name would be missing.
            Initialize();
		}


        /// <summary>
        /// Public, so callers can reset a live instance. Every setting returns to its built-in
        /// text, every flag to true, and the element name to "&lt;Unknown&gt;"; the parent link is
        /// kept. The constructor calls it once, and LoadFrom calls it again before reading.
        /// </summary>
        public void Initialize()
        {
            // Placeholder that stays until LoadFrom copies the element's real name. Clone does not
            // copy the name, so a clone reports this placeholder too.
            m_ElementName = "<Unknown>";


            // Most defaults in this group are the setting name without its group prefix. For
            // example, OAVAttributeCode starts as "Code". After the setter runs with "Cod" it
            // reads "Cod" with its flag false, and SaveTo then stores "Cod" under the attribute
            // key "OAVAttributeCode".
            m_OAVAttributePrefix             = "OAVAttribute";
 		    m_IsOAVAttributePrefixDefault = true;

            m_OAVAttributeSubtypePrefix      = "OAVA";
 		    m_IsOAVAttributeSubtypePrefixDefault = true;

            // "Id" appears again as the default of m_DynamicCallReferenceId, so two settings can
            // start with identical text while being saved under different keys.
            m_OAVAttributeId                 = "Id";
 		    m_IsOAVAttributeIdDefault = true;

            m_OAVAttributeCode               = "Code";
 		    m_IsOAVAttributeCodeDefault = true;

            m_OAVAttributeDescription        = "Description";
 		    m_IsOAVAttributeDescriptionDefault = true;

            m_OAVAttributeDataType           = "DataType";
 		    m_IsOAVAttributeDataTypeDefault = true;

            m_OAVAttributeDataLength         = "DataLength";
 		    m_IsOAVAttributeDataLengthDefault = true;

            m_OAVAttributeDataDecimals       = "DataDecimals";
 		    m_IsOAVAttributeDataDecimalsDefault = true;

            m_OAVAttributeDataDescription    = "DataDescription";
 		    m_IsOAVAttributeDataDescriptionDefault = true;

            m_OAVAttributeDataFrom           = "DataFrom";
 		    m_IsOAVAttributeDataFromDefault = true;

            m_OAVAttributeDataTo             = "DataTo";
 		    m_IsOAVAttributeDataToDefault = true;

            // The control settings default to their own names in the same way, for example
            // "ControlType" and "ControlNullDescription".
            m_OAVAttributeControlType        = "ControlType";
 		    m_IsOAVAttributeControlTypeDefault = true;

            m_OAVAttributeControlShowDescriptions  = "ControlShowDescriptions";
 		    m_IsOAVAttributeControlShowDescriptionsDefault = true;

	        m_OAVAttributeControlNullDescription     = "ControlNullDescription";
 		    m_IsOAVAttributeControlNullDescriptionDefault = true;

            m_OAVAttributeControlCheckBoxSelected    = "ControlCheckBoxSelected";
 		    m_IsOAVAttributeControlCheckBoxSelectedDefault = true;

            m_OAVAttributeControlCheckBoxUnselected  = "ControlCheckBoxUnselected";
 		    m_IsOAVAttributeControlCheckBoxUnselectedDefault = true;

            m_OAVAttributeReferentialIntegrity   = "ReferentialIntegrity";
 		    m_IsOAVAttributeReferentialIntegrityDefault = true;

            // Here the default text does not follow the field name. m_OAVAttributeOrderedValues
            // starts as "ValuesOrdered" and m_OAVAttributeDefaultValues as "ValuesDefault", so
            // code that builds default texts from property names would get these two wrong.
            m_OAVAttributeOrderedValues      = "ValuesOrdered";
 		    m_IsOAVAttributeOrderedValuesDefault = true;

            m_OAVAttributeDefaultValues      = "ValuesDefault";
 		    m_IsOAVAttributeDefaultValuesDefault = true;

            // The picture and validation defaults again follow the setting names.
            m_OAVAttributePicture            = "Picture";
 		    m_IsOAVAttributePictureDefault = true;

            m_OAVAttributeValidationId       = "ValidationId";
 		    m_IsOAVAttributeValidationIdDefault = true;

            m_OAVAttributeValidationURL      = "ValidationURL";
 		    m_IsOAVAttributeValidationURLDefault = true;

            // A second prefix starts a run of settings whose defaults repeat texts used in other
            // groups ("Code", "Description"), so a value alone does not show which setting it came
            // from; the attribute key does.
            m_OAVAttributeValuePrefix        = "OAVAttributeValue";
 		    m_IsOAVAttributeValuePrefixDefault = true;

            m_OAVAttributeValueCode          = "Code";
 		    m_IsOAVAttributeValueCodeDefault = true;

            m_OAVAttributeValueDescription   = "Description";
 		    m_IsOAVAttributeValueDescriptionDefault = true;

            // "Order" is also the default of m_SystemObjectOAVAttributeOrder further down.
            m_OAVAttributeValueOrder         = "Order";
 		    m_IsOAVAttributeValueOrderDefault = true;

            m_OAVAttributeValueDefault       = "Default";
 		    m_IsOAVAttributeValueDefaultDefault = true;

            // The prompt pair ends the attribute settings; like the validation pair, its two
            // halves are flagged separately.
            m_OAVAttributePromptId           = "PromptId";
 		    m_IsOAVAttributePromptIdDefault = true;

            m_OAVAttributePromptURL          = "PromptURL";
 		    m_IsOAVAttributePromptURLDefault = true;



            // The system-object group starts with its own prefix. "Description" occurs as a
            // default again here, as it does in the attribute and value groups above.
            m_SystemObjectPrefix                     = "SystemObject";
 		    m_IsSystemObjectPrefixDefault = true;

            m_SystemObjectName                       = "Name";
 		    m_IsSystemObjectNameDefault = true;

            m_SystemObjectDescription                = "Description";
 		    m_IsSystemObjectDescriptionDefault = true;

            m_SystemObjectType                       = "Type";
 		    m_IsSystemObjectTypeDefault = true;
	
            m_SystemObjectOAVDeclaration             = "OAVDeclaration";
 		    m_IsSystemObjectOAVDeclarationDefault = true;

            // The two longer prefixes below start with the text of the "SystemObject" default but
            // are separate literals, so customising SystemObjectPrefix leaves them as they are.
            m_SystemObjectOAVClassPrefix             = "SystemObjectOAVClass";
 		    m_IsSystemObjectOAVClassPrefixDefault = true;

            m_SystemObjectOAVClassCode               = "Code";
 		    m_IsSystemObjectOAVClassCodeDefault = true;

            m_SystemObjectOAVClassDescription        = "Description";
 		    m_IsSystemObjectOAVClassDescriptionDefault = true;

            // From here the defaults are again short words, several of which, such as "Order" and
            // "Code", are shared with other groups.
            m_SystemObjectOAVAttributePrefix         = "SystemObjectOAVAttribute";
 		    m_IsSystemObjectOAVAttributePrefixDefault = true;

            m_SystemObjectOAVAttributeClass          = "Class";
 		    m_IsSystemObjectOAVAttributeClassDefault = true;

            m_SystemObjectOAVAttributeOrder          = "Order";
 		    m_IsSystemObjectOAVAttributeOrderDefault = true;

            m_SystemObjectOAVAttributeFormula        = "Formula";
 		    m_IsSystemObjectOAVAttributeFormulaDefault = true;

            // The formula-order setting defaults to "OrderFormula", with the words in the opposite
            // order to the field name, like the ordered-values default above.
            m_SystemObjectOAVAttributeFormulaOrder   = "OrderFormula";
 		    m_IsSystemObjectOAVAttributeFormulaOrderDefault = true;

            m_SystemObjectOAVAttributeCategory       = "Category";
 		    m_IsSystemObjectOAVAttributeCategoryDefault = true;

            m_SystemObjectOAVAttributeRequired       = "Required";
 		    m_IsSystemObjectOAVAttributeRequiredDefault = true;

            m_SystemObjectOAVAttributeReadOnly       = "ReadOnly";
 		    m_IsSystemObjectOAVAttributeReadOnlyDefault = true;
	
            // Defaults for the DRead, Valid and Default settings keep the abbreviated forms used
            // in the field names.
            m_SystemObjectOAVAttributeDReadId        = "DReadId";
 		    m_IsSystemObjectOAVAttributeDReadIdDefault = true;

            m_SystemObjectOAVAttributeDReadURL       = "DReadURL";
 		    m_IsSystemObjectOAVAttributeDReadURLDefault = true;

            m_SystemObjectOAVAttributeValidId        = "ValidId";
 		    m_IsSystemObjectOAVAttributeValidIdDefault = true;

            m_SystemObjectOAVAttributeValidURL       = "ValidURL";
 		    m_IsSystemObjectOAVAttributeValidURLDefault = true;

            m_SystemObjectOAVAttributeDefaultId      = "DefaultId";
 		    m_IsSystemObjectOAVAttributeDefaultIdDefault = true;



            // The dynamic call reference defaults are "DynamicCallReference", "Id" and "URL". The
            // last default set here is m_IsDynamicCallReferenceURLDefault, so after Initialize no
            // field is left at its language default.
            m_DynamicCallReferencePrefix             = "DynamicCallReference";
 		    m_IsDynamicCallReferencePrefixDefault = true;

            m_DynamicCallReferenceId                 = "Id";
 		    m_IsDynamicCallReferenceIdDefault = true;

            m_DynamicCallReferenceURL                = "URL";
 		    m_IsDynamicCallReferenceURLDefault = true;
        }


        #region Properties

        /// <summary>
        /// Reaches the root settings by asking the parent through the interface, so each level in
        /// the chain passes the question upward. Parent must be set first: with a null parent the
        /// cast yields null, and reading Settings on it throws NullReferenceException.
        /// </summary>
        public PXOAVSettings Settings
        {
            get { return ((IPXOAVSettingsElement)Parent).Settings; }
        }

        /// <summary>
        /// Public read, internal write, so only code in this assembly can attach the element to an
        /// owner. The setter changes no default flag and is not copied by Clone.
        /// </summary>
        public PXOAVSettings Parent
        {
            get { return m_Parent; }
            internal set { m_Parent = value; }
        }

        /// <summary>
        /// Explicit interface member that returns the same parent typed as the interface. The
        /// implicit conversion compiles only because PXOAVSettings is itself an
        /// IPXOAVSettingsElement, which is also what lets Settings move up the chain.
        /// </summary>
        IPXOAVSettingsElement IPXOAVSettingsElement.Parent
        {
            get { return Parent; }
        }

        /// <summary>
        /// Internal read-only view of m_ElementName. It reads "&lt;Unknown&gt;" until LoadFrom has
        /// run, and again after any later Initialize.
        /// </summary>
        internal string ElementName
        {
            get { return m_ElementName; }
        }

        /// <summary>
        /// Every setting property has the same shape: the getter returns the stored text, and the
        /// setter stores the new text and marks it as non-default. Assigning text equal to the
        /// default still clears the flag, so OAVAttributePrefix = "OAVAttribute" makes SaveTo write
        /// "OAVAttribute" into the element.
        /// </summary>
        public string OAVAttributePrefix
        {
            get { return m_OAVAttributePrefix; }
            set 
            { 
                m_OAVAttributePrefix = value;
                // Clearing the flag is what makes the value eligible for SaveTo. A null value is
                // still skipped there even with the flag clear, while an empty string is written.
                m_IsOAVAttributePrefixDefault = false;
            }
        }

        public string OAVAttributeSubtypePrefix
        {
            get { return m_OAVAttributeSubtypePrefix; }
            set 
            { 
                m_OAVAttributeSubtypePrefix = value;
                m_IsOAVAttributeSubtypePrefixDefault = false;
            }
        }

        /// <summary>
        /// Setters accept any string without checks. Empty text, whitespace and null are all
        /// stored, and the flag is cleared in each case.
        /// </summary>
        public string OAVAttributeId
        {
            get { return m_OAVAttributeId; }
            set 
            { 
                m_OAVAttributeId = value;
                m_IsOAVAttributeIdDefault = false;
            }
        }

        public string OAVAttributeCode
        {
            get { return m_OAVAttributeCode; }
            set 
            { 
                m_OAVAttributeCode = value;
                m_IsOAVAttributeCodeDefault = false;
            }
        }

        public string OAVAttributeDescription
        {
            get { return m_OAVAttributeDescription; }
            set 
            { 
                m_OAVAttributeDescription = value;
                m_IsOAVAttributeDescriptionDefault = false;
            }
        }

        public string OAVAttributeDataType
        {
            get { return m_OAVAttributeDataType; }
            set 
            { 
                m_OAVAttributeDataType = value;
                m_IsOAVAttributeDataTypeDefault = false;
            }
        }

        /// <summary>
        /// Although the name suggests a number, this is plain text like the rest; the getter
        /// returns exactly what was last set or loaded.
        /// </summary>
        public string OAVAttributeDataLength
        {
            get { return m_OAVAttributeDataLength; }
            set 
            { 
                m_OAVAttributeDataLength = value;
                m_IsOAVAttributeDataLengthDefault = false;
            }
        }

        public string OAVAttributeDataDecimals
        {
            get { return m_OAVAttributeDataDecimals; }
            set 
            { 
                m_OAVAttributeDataDecimals = value;
                m_IsOAVAttributeDataDecimalsDefault = false;
            }
        }

        public string OAVAttributeDataDescription
        {
            get { return m_OAVAttributeDataDescription; }
            set 
            { 
                m_OAVAttributeDataDescription = value;
                m_IsOAVAttributeDataDescriptionDefault = false;
            }
        }

        public string OAVAttributeDataFrom
        {
            get { return m_OAVAttributeDataFrom; }
            set 
            { 
                m_OAVAttributeDataFrom = value;
                m_IsOAVAttributeDataFromDefault = false;
            }
        }

        public string OAVAttributeDataTo
        {
            get { return m_OAVAttributeDataTo; }
            set 
            { 
                m_OAVAttributeDataTo = value;
                m_IsOAVAttributeDataToDefault = false;
            }
        }

        public string OAVAttributeControlType
        {
            get { return m_OAVAttributeControlType; }
            set 
            { 
                m_OAVAttributeControlType = value;
                m_IsOAVAttributeControlTypeDefault = false;
            }
        }

        public string OAVAttributeControlShowDescriptions
        {
            get { return m_OAVAttributeControlShowDescriptions; }
            set 
            { 
                m_OAVAttributeControlShowDescriptions = value;
                m_IsOAVAttributeControlShowDescriptionsDefault = false;
            }
        }

        public string OAVAttributeControlNullDescription
        {
            get { return m_OAVAttributeControlNullDescription; }
            set 
            { 
                m_OAVAttributeControlNullDescription = value;
                m_IsOAVAttributeControlNullDescriptionDefault = false;
            }
        }

        public string OAVAttributeControlCheckBoxSelected
        {
            get { return m_OAVAttributeControlCheckBoxSelected; }
            set 
            { 
                m_OAVAttributeControlCheckBoxSelected = value;
                m_IsOAVAttributeControlCheckBoxSelectedDefault = false;
            }
        }

        public string OAVAttributeControlCheckBoxUnselected
        {
            get { return m_OAVAttributeControlCheckBoxUnselected; }
            set 
            { 
                m_OAVAttributeControlCheckBoxUnselected = value;
                m_IsOAVAttributeControlCheckBoxUnselectedDefault = false;
            }
        }

        public string OAVAttributeReferentialIntegrity
        {
            get { return m_OAVAttributeReferentialIntegrity; }
            set 
            { 
                m_OAVAttributeReferentialIntegrity = value;
                m_IsOAVAttributeReferentialIntegrityDefault = false;
            }
        }

        /// <summary>
        /// Backs the setting whose default is "ValuesOrdered". The property name, the field name
        /// and the attribute key all use OrderedValues, and only the default text differs.
        /// </summary>
        public string OAVAttributeOrderedValues
        {
            get { return m_OAVAttributeOrderedValues; }
            set 
            { 
                m_OAVAttributeOrderedValues = value;
                m_IsOAVAttributeOrderedValuesDefault = false;
            }
        }

        public string OAVAttributeDefaultValues
        {
            get { return m_OAVAttributeDefaultValues; }
            set 
            { 
                m_OAVAttributeDefaultValues = value;
                m_IsOAVAttributeDefaultValuesDefault = false;
            }
        }

        public string OAVAttributePicture
        {
            get { return m_OAVAttributePicture; }
            set 
            { 
                m_OAVAttributePicture = value;
                m_IsOAVAttributePictureDefault = false;
            }
        }

        public string OAVAttributeValidationId
        {
            get { return m_OAVAttributeValidationId; }
            set 
            { 
                m_OAVAttributeValidationId = value;
                m_IsOAVAttributeValidationIdDefault = false;
            }
        }

        public string OAVAttributeValidationURL
        {
            get { return m_OAVAttributeValidationURL; }
            set 
            { 
                m_OAVAttributeValidationURL = value;
                m_IsOAVAttributeValidationURLDefault = false;
            }
        }

        /// <summary>
        /// The setter only marks this setting as changed; the value settings that follow keep their
        /// own flags, so they are saved only if set themselves.
        /// </summary>
        public string OAVAttributeValuePrefix
        {
            get { return m_OAVAttributeValuePrefix; }
            set 
            { 
                m_OAVAttributeValuePrefix = value;
                m_IsOAVAttributeValuePrefixDefault = false;
            }
        }

        public string OAVAttributeValueCode
        {
            get { return m_OAVAttributeValueCode; }
            set 
            { 
                m_OAVAttributeValueCode = value;
                m_IsOAVAttributeValueCodeDefault = false;
            }
        }

        public string OAVAttributeValueDescription
        {
            get { return m_OAVAttributeValueDescription; }
            set 
            { 
                m_OAVAttributeValueDescription = value;
                m_IsOAVAttributeValueDescriptionDefault = false;
            }
        }

        public string OAVAttributeValueOrder
        {
            get { return m_OAVAttributeValueOrder; }
            set 
            { 
                m_OAVAttributeValueOrder = value;
                m_IsOAVAttributeValueOrderDefault = false;
            }
        }

        /// <summary>
        /// The field's flag is named m_IsOAVAttributeValueDefaultDefault because the setting itself
        /// is called ValueDefault; the flag works the same way as every other flag here.
        /// </summary>
        public string OAVAttributeValueDefault
        {
            get { return m_OAVAttributeValueDefault; }
            set 
            { 
                m_OAVAttributeValueDefault = value;
                m_IsOAVAttributeValueDefaultDefault = false;
            }
        }

        public string OAVAttributePromptId
        {
            get { return m_OAVAttributePromptId; }
            set 
            { 
                m_OAVAttributePromptId = value;
                m_IsOAVAttributePromptIdDefault = false;
            }
        }

        public string OAVAttributePromptURL
        {
            get { return m_OAVAttributePromptURL; }
            set 
            { 
                m_OAVAttributePromptURL = value;
                m_IsOAVAttributePromptURLDefault = false;
            }
        }

        /// <summary>
        /// The system-object properties use the same get/set pattern. In LoadFrom and SaveTo each
        /// one's attribute key equals its property name, for example SystemObjectName maps to the
        /// key "SystemObjectName".
        /// </summary>
        public string SystemObjectPrefix
        {
            get { return m_SystemObjectPrefix; }
            set 
            { 
                m_SystemObjectPrefix = value;
                m_IsSystemObjectPrefixDefault = false;
            }
        }

        public string SystemObjectName
        {
            get { return m_SystemObjectName; }
            set 
            { 
                m_SystemObjectName = value;
                m_IsSystemObjectNameDefault = false;
            }
        }

        public string SystemObjectDescription
        {
            get { return m_SystemObjectDescription; }
            set 
            { 
                m_SystemObjectDescription = value;
                m_IsSystemObjectDescriptionDefault = false;
            }
        }

        public string SystemObjectType
        {
            get { return m_SystemObjectType; }
            set 
            { 
                m_SystemObjectType = value;
                m_IsSystemObjectTypeDefault = false;
            }
        }

        public string SystemObjectOAVDeclaration
        {
            get { return m_SystemObjectOAVDeclaration; }
            set 
            { 
                m_SystemObjectOAVDeclaration = value;
                m_IsSystemObjectOAVDeclarationDefault = false;
            }
        }

        public string SystemObjectOAVClassPrefix
        {
            get { return m_SystemObjectOAVClassPrefix; }
            set 
            { 
                m_SystemObjectOAVClassPrefix = value;
                m_IsSystemObjectOAVClassPrefixDefault = false;
            }
        }

        public string SystemObjectOAVClassCode
        {
            get { return m_SystemObjectOAVClassCode; }
            set 
            { 
                m_SystemObjectOAVClassCode = value;
                m_IsSystemObjectOAVClassCodeDefault = false;
            }
        }

        public string SystemObjectOAVClassDescription
        {
            get { return m_SystemObjectOAVClassDescription; }
            set 
            { 
                m_SystemObjectOAVClassDescription = value;
                m_IsSystemObjectOAVClassDescriptionDefault = false;
            }
        }

        public string SystemObjectOAVAttributePrefix
        {
            get { return m_SystemObjectOAVAttributePrefix; }
            set 
            { 
                m_SystemObjectOAVAttributePrefix = value;
                m_IsSystemObjectOAVAttributePrefixDefault = false;
            }
        }

        public string SystemObjectOAVAttributeClass
        {
            get { return m_SystemObjectOAVAttributeClass; }
            set 
            { 
                m_SystemObjectOAVAttributeClass = value;
                m_IsSystemObjectOAVAttributeClassDefault = false;
            }
        }

        public string SystemObjectOAVAttributeOrder
        {
            get { return m_SystemObjectOAVAttributeOrder; }
            set 
            { 
                m_SystemObjectOAVAttributeOrder = value;
                m_IsSystemObjectOAVAttributeOrderDefault = false;
            }
        }

        public string SystemObjectOAVAttributeFormula
        {
            get { return m_SystemObjectOAVAttributeFormula; }
            set 
            { 
                m_SystemObjectOAVAttributeFormula = value;
                m_IsSystemObjectOAVAttributeFormulaDefault = false;
            }
        }

        /// <summary>
        /// Backs the setting whose default is "OrderFormula"; like OAVAttributeOrderedValues, its
        /// default text does not match its property name.
        /// </summary>
        public string SystemObjectOAVAttributeFormulaOrder
        {
            get { return m_SystemObjectOAVAttributeFormulaOrder; }
            set 
            { 
                m_SystemObjectOAVAttributeFormulaOrder = value;
                m_IsSystemObjectOAVAttributeFormulaOrderDefault = false;
            }
        }

        public string SystemObjectOAVAttributeCategory
        {
            get { return m_SystemObjectOAVAttributeCategory; }
            set 
            { 
                m_SystemObjectOAVAttributeCategory = value;
                m_IsSystemObjectOAVAttributeCategoryDefault = false;
            }
        }

        public string SystemObjectOAVAttributeRequired
        {
            get { return m_SystemObjectOAVAttributeRequired; }
            set 
            { 
                m_SystemObjectOAVAttributeRequired = value;
                m_IsSystemObjectOAVAttributeRequiredDefault = false;
            }
        }

        public string SystemObjectOAVAttributeReadOnly
        {
            get { return m_SystemObjectOAVAttributeReadOnly; }
            set 
            { 
                m_SystemObjectOAVAttributeReadOnly = value;
                m_IsSystemObjectOAVAttributeReadOnlyDefault = false;
            }
        }

        public string SystemObjectOAVAttributeDReadId
        {
            get { return m_SystemObjectOAVAttributeDReadId; }
            set 
            { 
                m_SystemObjectOAVAttributeDReadId = value;
                m_IsSystemObjectOAVAttributeDReadIdDefault = false;
            }
        }

        public string SystemObjectOAVAttributeDReadURL
        {
            get { return m_SystemObjectOAVAttributeDReadURL; }
            set 
            { 
                m_SystemObjectOAVAttributeDReadURL = value;
                m_IsSystemObjectOAVAttributeDReadURLDefault = false;
            }
        }

        public string SystemObjectOAVAttributeValidId
        {
            get { return m_SystemObjectOAVAttributeValidId; }
            set 
            { 
                m_SystemObjectOAVAttributeValidId = value;
                m_IsSystemObjectOAVAttributeValidIdDefault = false;
            }
        }

        public string SystemObjectOAVAttributeValidURL
        {
            get { return m_SystemObjectOAVAttributeValidURL; }
            set 
            { 
                m_SystemObjectOAVAttributeValidURL = value;
                m_IsSystemObjectOAVAttributeValidURLDefault = false;
            }
        }

        public string SystemObjectOAVAttributeDefaultId
        {
            get { return m_SystemObjectOAVAttributeDefaultId; }
            set 
            { 
                m_SystemObjectOAVAttributeDefaultId = value;
                m_IsSystemObjectOAVAttributeDefaultIdDefault = false;
            }
        }

        /// <summary>
        /// Dynamic call reference properties, the last three settings; Clone and SaveTo handle them
        /// after all the system-object settings.
        /// </summary>
        public string DynamicCallReferencePrefix
        {
            get { return m_DynamicCallReferencePrefix; }
            set 
            { 
                m_DynamicCallReferencePrefix = value;
                m_IsDynamicCallReferencePrefixDefault = false;
            }
        }

        public string DynamicCallReferenceId
        {
            get { return m_DynamicCallReferenceId; }
            set 
            { 
                m_DynamicCallReferenceId = value;
                m_IsDynamicCallReferenceIdDefault = false;
            }
        }

        public string DynamicCallReferenceURL
        {
            get { return m_DynamicCallReferenceURL; }
            set 
            { 
                m_DynamicCallReferenceURL = value;
                m_IsDynamicCallReferenceURLDefault = false;
            }
        }

        #endregion



        /// <summary>
        /// Replaces the whole state from a pattern element. The guards run before anything changes,
        /// so a null argument or a wrong type leaves this object as it was. After they pass, every
        /// setting and flag is reassigned from element.Attributes, using keys equal to the property
        /// names, and m_ElementName takes the element's name; Parent is not changed.
        /// </summary>
        internal void LoadFrom(PatternInstanceElement element)
        {
            if (element == null)
                throw new ArgumentNullException("element");

            // The string != test is an exact, case-sensitive comparison. An element of any other
            // type raises PatternInstanceException naming this class and the expected type, and no
            // field is touched.
            if (element.Type != "SystemAttributes")
                throw new PatternInstanceException(
                    string.Format("Objects of class '{0}' can only be loaded from elements of type '{1}'", 
                        GetType().FullName,
                        "SystemAttributes"));


            // Resets to defaults first. Every field is reassigned below, so after a complete load
            // none of these defaults remain. They remain only if a read below throws part way;
            // then earlier fields hold loaded values and later ones hold defaults, all with the
            // flags those steps gave them.
            Initialize();

            // Copied only here; SaveTo does not write the name back, and Clone does not copy it.
            m_ElementName = element.Name;


            // Each pair reads the value and asks the attribute collection whether it is still at
            // its default. The flag comes from the element rather than from comparing the text
            // with Initialize's default, so a loaded "OAVAttribute" can carry a false flag and be
            // written back by SaveTo.
            m_OAVAttributePrefix = element.Attributes.GetPropertyValue<string>("OAVAttributePrefix");
 		    m_IsOAVAttributePrefixDefault = element.Attributes.IsPropertyDefault("OAVAttributePrefix");

            m_OAVAttributeSubtypePrefix =  element.Attributes.GetPropertyValue<string>("OAVAttributeSubtypePrefix");
 		    m_IsOAVAttributeSubtypePrefixDefault = element.Attributes.IsPropertyDefault("OAVAttributeSubtypePrefix");

            m_OAVAttributeId = element.Attributes.GetPropertyValue<string>("OAVAttributeId");
 		    m_IsOAVAttributeIdDefault = element.Attributes.IsPropertyDefault("OAVAttributeId");

            m_OAVAttributeCode = element.Attributes.GetPropertyValue<string>("OAVAttributeCode");
 		    m_IsOAVAttributeCodeDefault = element.Attributes.IsPropertyDefault("OAVAttributeCode");

            m_OAVAttributeDescription = element.Attributes.GetPropertyValue<string>("OAVAttributeDescription");
 		    m_IsOAVAttributeDescriptionDefault = element.Attributes.IsPropertyDefault("OAVAttributeDescription");

            m_OAVAttributeDataType = element.Attributes.GetPropertyValue<string>("OAVAttributeDataType");
 		    m_IsOAVAttributeDataTypeDefault = element.Attributes.IsPropertyDefault("OAVAttributeDataType");

            m_OAVAttributeDataLength = element.Attributes.GetPropertyValue<string>("OAVAttributeDataLength");
 		    m_IsOAVAttributeDataLengthDefault = element.Attributes.IsPropertyDefault("OAVAttributeDataLength");

            m_OAVAttributeDataDecimals = element.Attributes.GetPropertyValue<string>("OAVAttributeDataDecimals");
 		    m_IsOAVAttributeDataDecimalsDefault = element.Attributes.IsPropertyDefault("OAVAttributeDataDecimals");

            m_OAVAttributeDataDescription = element.Attributes.GetPropertyValue<string>("OAVAttributeDataDescription");
 		    m_IsOAVAttributeDataDescriptionDefault = element.Attributes.IsPropertyDefault("OAVAttributeDataDescription");

            m_OAVAttributeDataFrom = element.Attributes.GetPropertyValue<string>("OAVAttributeDataFrom");
 		    m_IsOAVAttributeDataFromDefault = element.Attributes.IsPropertyDefault("OAVAttributeDataFrom");

            m_OAVAttributeDataTo = element.Attributes.GetPropertyValue<string>("OAVAttributeDataTo");
 		    m_IsOAVAttributeDataToDefault = element.Attributes.IsPropertyDefault("OAVAttributeDataTo");

            m_OAVAttributeControlType = element.Attributes.GetPropertyValue<string>("OAVAttributeControlType");
 		    m_IsOAVAttributeControlTypeDefault = element.Attributes.IsPropertyDefault("OAVAttributeControlType");

            m_OAVAttributeControlShowDescriptions = element.Attributes.GetPropertyValue<string>("OAVAttributeControlShowDescriptions");
 		    m_IsOAVAttributeControlShowDescriptionsDefault = element.Attributes.IsPropertyDefault("OAVAttributeControlShowDescriptions");

            m_OAVAttributeControlNullDescription = element.Attributes.GetPropertyValue<string>("OAVAttributeControlNullDescription");
 		    m_IsOAVAttributeControlNullDescriptionDefault = element.Attributes.IsPropertyDefault("OAVAttributeControlNullDescription");

            m_OAVAttributeControlCheckBoxSelected = element.Attributes.GetPropertyValue<string>("OAVAttributeControlCheckBoxSelected");
 		    m_IsOAVAttributeControlCheckBoxSelectedDefault = element.Attributes.IsPropertyDefault("OAVAttributeControlCheckBoxSelected");

            m_OAVAttributeControlCheckBoxUnselected = element.Attributes.GetPropertyValue<string>("OAVAttributeControlCheckBoxUnselected");
 		    m_IsOAVAttributeControlCheckBoxUnselectedDefault = element.Attributes.IsPropertyDefault("OAVAttributeControlCheckBoxUnselected");

            m_OAVAttributeReferentialIntegrity = element.Attributes.GetPropertyValue<string>("OAVAttributeReferentialIntegrity");
 		    m_IsOAVAttributeReferentialIntegrityDefault = element.Attributes.IsPropertyDefault("OAVAttributeReferentialIntegrity");

            // The keys here follow the property names, OAVAttributeOrderedValues and
            // OAVAttributeDefaultValues, not the default texts "ValuesOrdered" and
            // "ValuesDefault".
            m_OAVAttributeOrderedValues = element.Attributes.GetPropertyValue<string>("OAVAttributeOrderedValues");
 		    m_IsOAVAttributeOrderedValuesDefault = element.Attributes.IsPropertyDefault("OAVAttributeOrderedValues");

            m_OAVAttributeDefaultValues = element.Attributes.GetPropertyValue<string>("OAVAttributeDefaultValues");
 		    m_IsOAVAttributeDefaultValuesDefault = element.Attributes.IsPropertyDefault("OAVAttributeDefaultValues");

            m_OAVAttributePicture = element.Attributes.GetPropertyValue<string>("OAVAttributePicture");
 		    m_IsOAVAttributePictureDefault = element.Attributes.IsPropertyDefault("OAVAttributePicture");

            m_OAVAttributeValidationId = element.Attributes.GetPropertyValue<string>("OAVAttributeValidationId");
 		    m_IsOAVAttributeValidationIdDefault = element.Attributes.IsPropertyDefault("OAVAttributeValidationId");

            m_OAVAttributeValidationURL = element.Attributes.GetPropertyValue<string>("OAVAttributeValidationURL");
 		    m_IsOAVAttributeValidationURLDefault = element.Attributes.IsPropertyDefault("OAVAttributeValidationURL");

            m_OAVAttributeValuePrefix = element.Attributes.GetPropertyValue<string>("OAVAttributeValuePrefix");
 		    m_IsOAVAttributeValuePrefixDefault = element.Attributes.IsPropertyDefault("OAVAttributeValuePrefix");

            m_OAVAttributeValueCode = element.Attributes.GetPropertyValue<string>("OAVAttributeValueCode");
 		    m_IsOAVAttributeValueCodeDefault = element.Attributes.IsPropertyDefault("OAVAttributeValueCode");

            m_OAVAttributeValueDescription = element.Attributes.GetPropertyValue<string>("OAVAttributeValueDescription");
 		    m_IsOAVAttributeValueDescriptionDefault = element.Attributes.IsPropertyDefault("OAVAttributeValueDescription");

            m_OAVAttributeValueOrder = element.Attributes.GetPropertyValue<string>("OAVAttributeValueOrder");
 		    m_IsOAVAttributeValueOrderDefault = element.Attributes.IsPropertyDefault("OAVAttributeValueOrder");

            m_OAVAttributeValueDefault = element.Attributes.GetPropertyValue<string>("OAVAttributeValueDefault");
 		    m_IsOAVAttributeValueDefaultDefault = element.Attributes.IsPropertyDefault("OAVAttributeValueDefault");

            m_OAVAttributePromptId = element.Attributes.GetPropertyValue<string>("OAVAttributePromptId");
 		    m_IsOAVAttributePromptIdDefault = element.Attributes.IsPropertyDefault("OAVAttributePromptId");

            m_OAVAttributePromptURL = element.Attributes.GetPropertyValue<string>("OAVAttributePromptURL");
 		    m_IsOAVAttributePromptURLDefault = element.Attributes.IsPropertyDefault("OAVAttributePromptURL");



            // The system-object settings are read in the same order they are declared, with the
            // same value-then-flag pattern.
            m_SystemObjectPrefix = element.Attributes.GetPropertyValue<string>("SystemObjectPrefix");
 		    m_IsSystemObjectPrefixDefault = element.Attributes.IsPropertyDefault("SystemObjectPrefix");

            m_SystemObjectName = element.Attributes.GetPropertyValue<string>("SystemObjectName");
 		    m_IsSystemObjectNameDefault = element.Attributes.IsPropertyDefault("SystemObjectName");

            m_SystemObjectDescription = element.Attributes.GetPropertyValue<string>("SystemObjectDescription");
 		    m_IsSystemObjectDescriptionDefault = element.Attributes.IsPropertyDefault("SystemObjectDescription");

            m_SystemObjectType = element.Attributes.GetPropertyValue<string>("SystemObjectType");
 		    m_IsSystemObjectTypeDefault = element.Attributes.IsPropertyDefault("SystemObjectType");
	
            m_SystemObjectOAVDeclaration = element.Attributes.GetPropertyValue<string>("SystemObjectOAVDeclaration");
 		    m_IsSystemObjectOAVDeclarationDefault = element.Attributes.IsPropertyDefault("SystemObjectOAVDeclaration");

            m_SystemObjectOAVClassPrefix = element.Attributes.GetPropertyValue<string>("SystemObjectOAVClassPrefix");
 		    m_IsSystemObjectOAVClassPrefixDefault = element.Attributes.IsPropertyDefault("SystemObjectOAVClassPrefix");

            m_SystemObjectOAVClassCode = element.Attributes.GetPropertyValue<string>("SystemObjectOAVClassCode");
 		    m_IsSystemObjectOAVClassCodeDefault = element.Attributes.IsPropertyDefault("SystemObjectOAVClassCode");

            m_SystemObjectOAVClassDescription = element.Attributes.GetPropertyValue<string>("SystemObjectOAVClassDescription");
 		    m_IsSystemObjectOAVClassDescriptionDefault = element.Attributes.IsPropertyDefault("SystemObjectOAVClassDescription");

            m_SystemObjectOAVAttributePrefix = element.Attributes.GetPropertyValue<string>("SystemObjectOAVAttributePrefix");
 		    m_IsSystemObjectOAVAttributePrefixDefault = element.Attributes.IsPropertyDefault("SystemObjectOAVAttributePrefix");

            m_SystemObjectOAVAttributeClass = element.Attributes.GetPropertyValue<string>("SystemObjectOAVAttributeClass");
 		    m_IsSystemObjectOAVAttributeClassDefault = element.Attributes.IsPropertyDefault("SystemObjectOAVAttributeClass");

            m_SystemObjectOAVAttributeOrder = element.Attributes.GetPropertyValue<string>("SystemObjectOAVAttributeOrder");
 		    m_IsSystemObjectOAVAttributeOrderDefault = element.Attributes.IsPropertyDefault("SystemObjectOAVAttributeOrder");

            m_SystemObjectOAVAttributeFormula = element.Attributes.GetPropertyValue<string>("SystemObjectOAVAttributeFormula");
 		    m_IsSystemObjectOAVAttributeFormulaDefault = element.Attributes.IsPropertyDefault("SystemObjectOAVAttributeFormula");

            m_SystemObjectOAVAttributeFormulaOrder = element.Attributes.GetPropertyValue<string>("SystemObjectOAVAttributeFormulaOrder");
 		    m_IsSystemObjectOAVAttributeFormulaOrderDefault = element.Attributes.IsPropertyDefault("SystemObjectOAVAttributeFormulaOrder");

            m_SystemObjectOAVAttributeCategory = element.Attributes.GetPropertyValue<string>("SystemObjectOAVAttributeCategory");
 		    m_IsSystemObjectOAVAttributeCategoryDefault = element.Attributes.IsPropertyDefault("SystemObjectOAVAttributeCategory");

            m_SystemObjectOAVAttributeRequired = element.Attributes.GetPropertyValue<string>("SystemObjectOAVAttributeRequired");
 		    m_IsSystemObjectOAVAttributeRequiredDefault = element.Attributes.IsPropertyDefault("SystemObjectOAVAttributeRequired");

            m_SystemObjectOAVAttributeReadOnly = element.Attributes.GetPropertyValue<string>("SystemObjectOAVAttributeReadOnly");
 		    m_IsSystemObjectOAVAttributeReadOnlyDefault = element.Attributes.IsPropertyDefault("SystemObjectOAVAttributeReadOnly");
	
            m_SystemObjectOAVAttributeDReadId = element.Attributes.GetPropertyValue<string>("SystemObjectOAVAttributeDReadId");
 		    m_IsSystemObjectOAVAttributeDReadIdDefault = element.Attributes.IsPropertyDefault("SystemObjectOAVAttributeDReadId");

            m_SystemObjectOAVAttributeDReadURL = element.Attributes.GetPropertyValue<string>("SystemObjectOAVAttributeDReadURL");
 		    m_IsSystemObjectOAVAttributeDReadURLDefault = element.Attributes.IsPropertyDefault("SystemObjectOAVAttributeDReadURL");

            m_SystemObjectOAVAttributeValidId = element.Attributes.GetPropertyValue<string>("SystemObjectOAVAttributeValidId");
 		    m_IsSystemObjectOAVAttributeValidIdDefault = element.Attributes.IsPropertyDefault("SystemObjectOAVAttributeValidId");

            m_SystemObjectOAVAttributeValidURL = element.Attributes.GetPropertyValue<string>("SystemObjectOAVAttributeValidURL");
 		    m_IsSystemObjectOAVAttributeValidURLDefault = element.Attributes.IsPropertyDefault("SystemObjectOAVAttributeValidURL");

            m_SystemObjectOAVAttributeDefaultId = element.Attributes.GetPropertyValue<string>("SystemObjectOAVAttributeDefaultId");
 		    m_IsSystemObjectOAVAttributeDefaultIdDefault = element.Attributes.IsPropertyDefault("SystemObjectOAVAttributeDefaultId");



            // The three dynamic call reference settings are read last; the object is fully loaded
            // once the final flag below has been assigned.
            m_DynamicCallReferencePrefix = element.Attributes.GetPropertyValue<string>("DynamicCallReferencePrefix");
 		    m_IsDynamicCallReferencePrefixDefault = element.Attributes.IsPropertyDefault("DynamicCallReferencePrefix");

            m_DynamicCallReferenceId = element.Attributes.GetPropertyValue<string>("DynamicCallReferenceId");
 		    m_IsDynamicCallReferenceIdDefault = element.Attributes.IsPropertyDefault("DynamicCallReferenceId");

            m_DynamicCallReferenceURL = element.Attributes.GetPropertyValue<string>("DynamicCallReferenceURL");
 		    m_IsDynamicCallReferenceURLDefault = element.Attributes.IsPropertyDefault("DynamicCallReferenceURL");
        }


        /// <summary>
        /// Writes this object's non-default settings into a pattern element of type
        /// "SystemAttributes". The same guards as LoadFrom run first, so a bad argument leaves the
        /// element untouched. After that, element.Initialize() runs, followed by one SaveAttribute
        /// call per setting in declaration order. ElementName and Parent are not written.
        /// </summary>
        internal void SaveTo(PatternInstanceElement element)
        {
            if (element == null)
                throw new ArgumentNullException("element");

            // Uses the same exact type test as LoadFrom, with "saved to" in the message, so a load
            // and a save accept the same elements.
            if (element.Type != "SystemAttributes")
                throw new PatternInstanceException(
                    string.Format("Objects of class '{0}' can only be saved to elements of type '{1}'",
                        GetType().FullName,
                        "SystemAttributes"));


            // Runs before any attribute is written, so whatever it does to the element happens
            // first and cannot overwrite the values stored below. A setting that SaveAttribute
            // skips is left as this call leaves it.
            element.Initialize();


            // Each key is the same text LoadFrom reads, so a saved value comes back under the same
            // property on the next load. Renaming a key in only one of the two methods would lose
            // that setting on a save-then-load round trip.
            SaveAttribute(element, "OAVAttributePrefix", m_OAVAttributePrefix, m_IsOAVAttributePrefixDefault);
            SaveAttribute(element, "OAVAttributeSubtypePrefix", m_OAVAttributeSubtypePrefix, m_IsOAVAttributeSubtypePrefixDefault);
            SaveAttribute(element, "OAVAttributeId", m_OAVAttributeId, m_IsOAVAttributeIdDefault);
            SaveAttribute(element, "OAVAttributeCode", m_OAVAttributeCode, m_IsOAVAttributeCodeDefault);
            SaveAttribute(element, "OAVAttributeDescription", m_OAVAttributeDescription, m_IsOAVAttributeDescriptionDefault);
            SaveAttribute(element, "OAVAttributeDataType", m_OAVAttributeDataType, m_IsOAVAttributeDataTypeDefault);
            SaveAttribute(element, "OAVAttributeDataLength", m_OAVAttributeDataLength, m_IsOAVAttributeDataLengthDefault);
            SaveAttribute(element, "OAVAttributeDataDecimals", m_OAVAttributeDataDecimals, m_IsOAVAttributeDataDecimalsDefault);
            SaveAttribute(element, "OAVAttributeDataDescription", m_OAVAttributeDataDescription, m_IsOAVAttributeDataDescriptionDefault);
            SaveAttribute(element, "OAVAttributeDataFrom", m_OAVAttributeDataFrom, m_IsOAVAttributeDataFromDefault);
            SaveAttribute(element, "OAVAttributeDataTo", m_OAVAttributeDataTo, m_IsOAVAttributeDataToDefault);
            SaveAttribute(element, "OAVAttributeControlType", m_OAVAttributeControlType, m_IsOAVAttributeControlTypeDefault);
            SaveAttribute(element, "OAVAttributeControlShowDescriptions", m_OAVAttributeControlShowDescriptions, m_IsOAVAttributeControlShowDescriptionsDefault);
            SaveAttribute(element, "OAVAttributeControlNullDescription", m_OAVAttributeControlNullDescription, m_IsOAVAttributeControlNullDescriptionDefault);
            SaveAttribute(element, "OAVAttributeControlCheckBoxSelected", m_OAVAttributeControlCheckBoxSelected, m_IsOAVAttributeControlCheckBoxSelectedDefault);
            SaveAttribute(element, "OAVAttributeControlCheckBoxUnselected", m_OAVAttributeControlCheckBoxUnselected, m_IsOAVAttributeControlCheckBoxUnselectedDefault);
            SaveAttribute(element, "OAVAttributeReferentialIntegrity", m_OAVAttributeReferentialIntegrity, m_IsOAVAttributeReferentialIntegrityDefault);
            SaveAttribute(element, "OAVAttributeOrderedValues", m_OAVAttributeOrderedValues, m_IsOAVAttributeOrderedValuesDefault);
            SaveAttribute(element, "OAVAttributeDefaultValues", m_OAVAttributeDefaultValues, m_IsOAVAttributeDefaultValuesDefault);
            SaveAttribute(element, "OAVAttributePicture", m_OAVAttributePicture, m_IsOAVAttributePictureDefault);
            SaveAttribute(element, "OAVAttributeValidationId", m_OAVAttributeValidationId, m_IsOAVAttributeValidationIdDefault);
            SaveAttribute(element, "OAVAttributeValidationURL", m_OAVAttributeValidationURL, m_IsOAVAttributeValidationURLDefault);
            SaveAttribute(element, "OAVAttributeValuePrefix", m_OAVAttributeValuePrefix, m_IsOAVAttributeValuePrefixDefault);
            SaveAttribute(element, "OAVAttributeValueCode", m_OAVAttributeValueCode, m_IsOAVAttributeValueCodeDefault);
            SaveAttribute(element, "OAVAttributeValueDescription", m_OAVAttributeValueDescription, m_IsOAVAttributeValueDescriptionDefault);
            SaveAttribute(element, "OAVAttributeValueOrder", m_OAVAttributeValueOrder, m_IsOAVAttributeValueOrderDefault);
            SaveAttribute(element, "OAVAttributeValueDefault", m_OAVAttributeValueDefault, m_IsOAVAttributeValueDefaultDefault);
            SaveAttribute(element, "OAVAttributePromptId", m_OAVAttributePromptId, m_IsOAVAttributePromptIdDefault);
            SaveAttribute(element, "OAVAttributePromptURL", m_OAVAttributePromptURL, m_IsOAVAttributePromptURLDefault);
            // The system-object keys follow, again equal to the property names and in the same
            // order as in LoadFrom.
            SaveAttribute(element, "SystemObjectPrefix", m_SystemObjectPrefix, m_IsSystemObjectPrefixDefault);
            SaveAttribute(element, "SystemObjectName", m_SystemObjectName, m_IsSystemObjectNameDefault);
            SaveAttribute(element, "SystemObjectDescription", m_SystemObjectDescription, m_IsSystemObjectDescriptionDefault);
            SaveAttribute(element, "SystemObjectType", m_SystemObjectType, m_IsSystemObjectTypeDefault);
            SaveAttribute(element, "SystemObjectOAVDeclaration", m_SystemObjectOAVDeclaration, m_IsSystemObjectOAVDeclarationDefault);
            SaveAttribute(element, "SystemObjectOAVClassPrefix", m_SystemObjectOAVClassPrefix, m_IsSystemObjectOAVClassPrefixDefault);
            SaveAttribute(element, "SystemObjectOAVClassCode", m_SystemObjectOAVClassCode, m_IsSystemObjectOAVClassCodeDefault);
            SaveAttribute(element, "SystemObjectOAVClassDescription", m_SystemObjectOAVClassDescription, m_IsSystemObjectOAVClassDescriptionDefault);
            SaveAttribute(element, "SystemObjectOAVAttributePrefix", m_SystemObjectOAVAttributePrefix, m_IsSystemObjectOAVAttributePrefixDefault);
            SaveAttribute(element, "SystemObjectOAVAttributeClass", m_SystemObjectOAVAttributeClass, m_IsSystemObjectOAVAttributeClassDefault);
            SaveAttribute(element, "SystemObjectOAVAttributeOrder", m_SystemObjectOAVAttributeOrder, m_IsSystemObjectOAVAttributeOrderDefault);
            SaveAttribute(element, "SystemObjectOAVAttributeFormula", m_SystemObjectOAVAttributeFormula, m_IsSystemObjectOAVAttributeFormulaDefault);
            SaveAttribute(element, "SystemObjectOAVAttributeFormulaOrder", m_SystemObjectOAVAttributeFormulaOrder, m_IsSystemObjectOAVAttributeFormulaOrderDefault);
            SaveAttribute(element, "SystemObjectOAVAttributeCategory", m_SystemObjectOAVAttributeCategory, m_IsSystemObjectOAVAttributeCategoryDefault);
            SaveAttribute(element, "SystemObjectOAVAttributeRequired", m_SystemObjectOAVAttributeRequired, m_IsSystemObjectOAVAttributeRequiredDefault);
            SaveAttribute(element, "SystemObjectOAVAttributeReadOnly", m_SystemObjectOAVAttributeReadOnly, m_IsSystemObjectOAVAttributeReadOnlyDefault);
            SaveAttribute(element, "SystemObjectOAVAttributeDReadId", m_SystemObjectOAVAttributeDReadId, m_IsSystemObjectOAVAttributeDReadIdDefault);
            SaveAttribute(element, "SystemObjectOAVAttributeDReadURL", m_SystemObjectOAVAttributeDReadURL, m_IsSystemObjectOAVAttributeDReadURLDefault);
            SaveAttribute(element, "SystemObjectOAVAttributeValidId", m_SystemObjectOAVAttributeValidId, m_IsSystemObjectOAVAttributeValidIdDefault);
            SaveAttribute(element, "SystemObjectOAVAttributeValidURL", m_SystemObjectOAVAttributeValidURL, m_IsSystemObjectOAVAttributeValidURLDefault);
            SaveAttribute(element, "SystemObjectOAVAttributeDefaultId", m_SystemObjectOAVAttributeDefaultId, m_IsSystemObjectOAVAttributeDefaultIdDefault);
            // The dynamic call reference settings are written last, matching their position in the
            // field list.
            SaveAttribute(element, "DynamicCallReferencePrefix", m_DynamicCallReferencePrefix, m_IsDynamicCallReferencePrefixDefault);
            SaveAttribute(element, "DynamicCallReferenceId", m_DynamicCallReferenceId, m_IsDynamicCallReferenceIdDefault);
            SaveAttribute(element, "DynamicCallReferenceURL", m_DynamicCallReferenceURL, m_IsDynamicCallReferenceURLDefault);
        }

        /// <summary>
        /// Writes through the attribute indexer only when both conditions hold. Flag true with
        /// "Code" is skipped; flag false with "Cod" is stored; flag false with null is skipped;
        /// flag false with "" is stored, because empty is not null. The value is passed as object,
        /// so the indexer receives the string as it is.
        /// </summary>
        private void SaveAttribute(PatternInstanceElement element, string attName, object attValue, bool isAttDefault)
        {
            if ((!isAttDefault) && (attValue != null))
                element.Attributes[attName] = attValue;
        }

        /// <summary>
        /// Makes a new instance and copies every setting through its public setter. Each setter
        /// clears its flag, so the clone has every flag false even where the source still held
        /// defaults, and SaveTo on the clone writes every non-null value. The clone keeps
        /// ElementName "&lt;Unknown&gt;" and has no Parent.
        /// </summary>
        public SettingsSystemAttributesElement Clone()
        {
            // The new instance starts from Initialize's defaults; the assignments below then
            // overwrite every setting, so none of those defaults survive in the result.
            SettingsSystemAttributesElement newElement = new SettingsSystemAttributesElement();


            // Going through the properties rather than the fields is what sets each copied flag to
            // false. Strings are immutable, so sharing the same string references between source
            // and clone cannot let a change to one affect the other.
            newElement.OAVAttributePrefix = this.OAVAttributePrefix;
            newElement.OAVAttributeSubtypePrefix = this.OAVAttributeSubtypePrefix;
            newElement.OAVAttributeId = this.OAVAttributeId;
            newElement.OAVAttributeCode = this.OAVAttributeCode;
            newElement.OAVAttributeDescription = this.OAVAttributeDescription;
            newElement.OAVAttributeDataType = this.OAVAttributeDataType;
            newElement.OAVAttributeDataLength = this.OAVAttributeDataLength;
            newElement.OAVAttributeDataDecimals = this.OAVAttributeDataDecimals;
            newElement.OAVAttributeDataDescription = this.OAVAttributeDataDescription;
            newElement.OAVAttributeDataFrom = this.OAVAttributeDataFrom;
            newElement.OAVAttributeDataTo = this.OAVAttributeDataTo;
            newElement.OAVAttributeControlType = this.OAVAttributeControlType;
            newElement.OAVAttributeControlShowDescriptions = this.OAVAttributeControlShowDescriptions;
            newElement.OAVAttributeControlNullDescription = this.OAVAttributeControlNullDescription;
            newElement.OAVAttributeControlCheckBoxSelected = this.OAVAttributeControlCheckBoxSelected;
            newElement.OAVAttributeControlCheckBoxUnselected = this.OAVAttributeControlCheckBoxUnselected;
            newElement.OAVAttributeReferentialIntegrity = this.OAVAttributeReferentialIntegrity;
            newElement.OAVAttributeOrderedValues = this.OAVAttributeOrderedValues;
            newElement.OAVAttributeDefaultValues = this.OAVAttributeDefaultValues;
            newElement.OAVAttributePicture = this.OAVAttributePicture;
            newElement.OAVAttributeValidationId = this.OAVAttributeValidationId;
            newElement.OAVAttributeValidationURL = this.OAVAttributeValidationURL;
            newElement.OAVAttributeValuePrefix = this.OAVAttributeValuePrefix;
            newElement.OAVAttributeValueCode = this.OAVAttributeValueCode;
            newElement.OAVAttributeValueDescription = this.OAVAttributeValueDescription;
            newElement.OAVAttributeValueOrder = this.OAVAttributeValueOrder;
            newElement.OAVAttributeValueDefault = this.OAVAttributeValueDefault;
            newElement.OAVAttributePromptId = this.OAVAttributePromptId;
            newElement.OAVAttributePromptURL = this.OAVAttributePromptURL;
            newElement.SystemObjectPrefix = this.SystemObjectPrefix;
            newElement.SystemObjectName = this.SystemObjectName;
            newElement.SystemObjectDescription = this.SystemObjectDescription;
            newElement.SystemObjectType = this.SystemObjectType;
            newElement.SystemObjectOAVDeclaration = this.SystemObjectOAVDeclaration;
            newElement.SystemObjectOAVClassPrefix = this.SystemObjectOAVClassPrefix;
            newElement.SystemObjectOAVClassCode = this.SystemObjectOAVClassCode;
            newElement.SystemObjectOAVClassDescription = this.SystemObjectOAVClassDescription;
            newElement.SystemObjectOAVAttributePrefix = this.SystemObjectOAVAttributePrefix;
            newElement.SystemObjectOAVAttributeClass = this.SystemObjectOAVAttributeClass;
            newElement.SystemObjectOAVAttributeOrder = this.SystemObjectOAVAttributeOrder;
            newElement.SystemObjectOAVAttributeFormula = this.SystemObjectOAVAttributeFormula;
            newElement.SystemObjectOAVAttributeFormulaOrder = this.SystemObjectOAVAttributeFormulaOrder;
            newElement.SystemObjectOAVAttributeCategory = this.SystemObjectOAVAttributeCategory;
            newElement.SystemObjectOAVAttributeRequired = this.SystemObjectOAVAttributeRequired;
            newElement.SystemObjectOAVAttributeReadOnly = this.SystemObjectOAVAttributeReadOnly;
            newElement.SystemObjectOAVAttributeDReadId = this.SystemObjectOAVAttributeDReadId;
            newElement.SystemObjectOAVAttributeDReadURL = this.SystemObjectOAVAttributeDReadURL;
            newElement.SystemObjectOAVAttributeValidId = this.SystemObjectOAVAttributeValidId;
            newElement.SystemObjectOAVAttributeValidURL = this.SystemObjectOAVAttributeValidURL;
            newElement.SystemObjectOAVAttributeDefaultId = this.SystemObjectOAVAttributeDefaultId;
            newElement.DynamicCallReferencePrefix = this.DynamicCallReferencePrefix;
            newElement.DynamicCallReferenceId = this.DynamicCallReferenceId;
            newElement.DynamicCallReferenceURL = this.DynamicCallReferenceURL;
            

            return newElement;
        }


        /// <summary>
        /// Explicit interface form that returns the typed Clone result, so callers holding only the
        /// interface get the same copy.
        /// </summary>
        IPXOAVSettingsElement IPXOAVSettingsElement.Clone()
        {
            return Clone();
        }


        /// <summary>
        /// Resolves a child path relative to this element. This element has no children, so an
        /// empty path returns the element itself and any other path throws
        /// PatternInstanceException. The list is only read, never changed.
        /// </summary>
        internal object GetElement(List<string> path)
        {
            if (path.Count == 0)
                return this;


            // Only the first segment is used, for the error message. For ["Foo","Bar"] the message
            // reads "Child 'Foo' not found in '...'" with this class's type name, and "Bar" is
            // never looked at.
            string childSearched = path[0];


            throw new PatternInstanceException(
                  string.Format("Child '{0}' not found in '{1}'.", childSearched, this.GetType()));
        }

        /// <summary>
        /// Returns a fixed label that does not depend on ElementName or on any setting value, so
        /// two instances with different contents produce the same text.
        /// </summary>
        public override string ToString()
        {
            return "System Attribute Names";
        }
    }
}
