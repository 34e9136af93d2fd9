/*
 * Holds the configurable name suffixes for a "Suffixs" settings element as pairs of a string value
 * and an is-default flag. Initialize fills every pair with a built-in string and marks it default,
 * and the public setters clear the flag whenever a value is assigned. LoadFrom rebuilds the state
 * from a PatternInstanceElement, SaveTo writes it back, and SaveTo writes only values that are
 * neither default nor null. Clone copies the values into a fresh instance. GetElement resolves a
 * path that stops at this element, because it has no children.
 */
using System;
using System.Collections.Generic;

using Artech.Architecture.Common.Objects;
using Artech.Packages.Patterns;
using Artech.Packages.Patterns.Objects;

using SyriVia.Patterns.PXTools;

namespace SyriVia.Patterns.PXOAV
{

	/// <summary>
	/// A leaf settings element that reaches the overall settings object through its Parent and
	/// knows nothing of where its suffixes are used.
	/// </summary>
	public class SettingsSuffixsElement : IPXOAVSettingsElement
	{

		/// <summary>
		/// Starts as "&lt;Unknown&gt;" from Initialize and is replaced only by LoadFrom, which
		/// copies the source element's Name; no public setter changes it.
		/// </summary>
		protected string m_ElementName;

		/// <summary>
		/// Each suffix is kept as a string field plus a bool that is true while the string still
		/// holds the value Initialize gave it; every later pair follows the same scheme.
		/// </summary>
		private string m_DefinitionTransaction;
		/// <summary>
		/// The default flag decides whether SaveTo writes the value, so a true flag keeps the
		/// attribute out of the saved element even when the string is non-null.
		/// </summary>
		private bool m_IsDefinitionTransactionDefault;
		private string m_DefinitionAttributes;
		private bool m_IsDefinitionAttributesDefault;
		private string m_DefinitionId;
		private bool m_IsDefinitionIdDefault;
		private string m_DefinitionParentId;
		private bool m_IsDefinitionParentIdDefault;
		private string m_DefinitionParentValue;
		private bool m_IsDefinitionParentValueDefault;
		private string m_DefinitionCategory;
		private bool m_IsDefinitionCategoryDefault;
		private string m_DefinitionRequired;
		private bool m_IsDefinitionRequiredDefault;
		private string m_DefinitionReadOnly;
		private bool m_IsDefinitionReadOnlyDefault;
		private string m_DefinitionDynamicReadOnlyId;
		private bool m_IsDefinitionDynamicReadOnlyIdDefault;
		private string m_DefinitionDynamicReadOnlyURL;
		private bool m_IsDefinitionDynamicReadOnlyURLDefault;
		private string m_DefinitionOrder;
		private bool m_IsDefinitionOrderDefault;
		private string m_DefinitionClass;
		private bool m_IsDefinitionClassDefault;
		private string m_DefinitionValidationId;
		private bool m_IsDefinitionValidationIdDefault;
		private string m_DefinitionFormula;
		private bool m_IsDefinitionFormulaDefault;
		private string m_DefinitionDefaultId;
		private bool m_IsDefinitionDefaultIdDefault;
		private string m_DefinitionFormulaOrder;
		private bool m_IsDefinitionFormulaOrderDefault;
		private string m_DefinitionValidationURL;
		private bool m_IsDefinitionValidationURLDefault;
		private string m_DefinitionAttributesDescription;
		private bool m_IsDefinitionAttributesDescriptionDefault;
		/// <summary>
		/// The ValuesWRI, ValuesWORI and SubtypeGroup pairs below use the same value-plus-flag
		/// scheme as the Definition pairs above.
		/// </summary>
		private string m_ValuesWRITransaction;
		private bool m_IsValuesWRITransactionDefault;
		private string m_ValuesWRIAttributes;
		private bool m_IsValuesWRIAttributesDefault;
		private string m_ValuesWRIId;
		private bool m_IsValuesWRIIdDefault;
		private string m_ValuesWORITransaction;
		private bool m_IsValuesWORITransactionDefault;
		private string m_ValuesWORIAttributes;
		private bool m_IsValuesWORIAttributesDefault;
		private string m_ValuesWORIId;
		private bool m_IsValuesWORIIdDefault;
		private string m_ValuesWORIOAVAId;
		private bool m_IsValuesWORIOAVAIdDefault;
		private string m_ValuesWORIString;
		private bool m_IsValuesWORIStringDefault;
		private string m_ValuesWORIMemo;
		private bool m_IsValuesWORIMemoDefault;
		private string m_ValuesWORIBlob;
		private bool m_IsValuesWORIBlobDefault;
		private string m_SubtypeGroupValidation;
		private bool m_IsSubtypeGroupValidationDefault;
		private string m_SubtypeGroupDynamicReadOnly;
		private bool m_IsSubtypeGroupDynamicReadOnlyDefault;
		private string m_SubtypeGroupDefault;
		private bool m_IsSubtypeGroupDefaultDefault;
		private string m_SubtypeGroupValuesWORIOAVAttribute;
		private bool m_IsSubtypeGroupValuesWORIOAVAttributeDefault;
		private string m_SubtypeGroupValuesWRIOAVAttributeValue;
		private bool m_IsSubtypeGroupValuesWRIOAVAttributeValueDefault;

		/// <summary>
		/// The owning settings object, set only through the internal Parent setter; the Settings
		/// property reads through it, so it must be assigned before Settings is used.
		/// </summary>
		private PXOAVSettings m_Parent;

		/// <summary>
		/// Runs Initialize, so a new instance starts with every suffix at its built-in value and
		/// every default flag true.
		/// </summary>
		public SettingsSuffixsElement()
		{
			Initialize();
		}

		/// <summary>
		/// Restores all suffixes to their built-in strings and marks them default. LoadFrom calls
		/// it as well, so a reload never keeps values from an earlier state.
		/// </summary>
		public void Initialize()
		{
			// Reset here because LoadFrom is the only other code that writes the name.
			m_ElementName = "<Unknown>";
			// Assigning through the property clears m_IsDefinitionTransactionDefault, so the flag
			// must be set back to true on the next line. Swapping the two lines would leave the
			// flag false, and SaveTo would then write the built-in value.
			DefinitionTransaction = "OAVAttributes";
			m_IsDefinitionTransactionDefault = true;
			DefinitionAttributes = "OAVA";
			m_IsDefinitionAttributesDefault = true;
			// "Id" is also the built-in value of ValuesWRIId and ValuesWORIId, so these three
			// suffixes start out equal.
			DefinitionId = "Id";
			m_IsDefinitionIdDefault = true;
			DefinitionParentId = "ParentId";
			m_IsDefinitionParentIdDefault = true;
			DefinitionParentValue = "ParentValue";
			m_IsDefinitionParentValueDefault = true;
			DefinitionCategory = "Category";
			m_IsDefinitionCategoryDefault = true;
			DefinitionRequired = "Required";
			m_IsDefinitionRequiredDefault = true;
			DefinitionReadOnly = "ReadOnly";
			m_IsDefinitionReadOnlyDefault = true;
			DefinitionDynamicReadOnlyId = "DReadId";
			m_IsDefinitionDynamicReadOnlyIdDefault = true;
			DefinitionDynamicReadOnlyURL = "DReadURL";
			m_IsDefinitionDynamicReadOnlyURLDefault = true;
			DefinitionOrder = "Order";
			m_IsDefinitionOrderDefault = true;
			DefinitionClass = "Class";
			m_IsDefinitionClassDefault = true;
			DefinitionValidationId = "ValidationId";
			m_IsDefinitionValidationIdDefault = true;
			DefinitionFormula = "Formula";
			m_IsDefinitionFormulaDefault = true;
			DefinitionDefaultId = "DefaultId";
			m_IsDefinitionDefaultIdDefault = true;
			DefinitionFormulaOrder = "OrderFormula";
			m_IsDefinitionFormulaOrderDefault = true;
			DefinitionValidationURL = "ValidationURL";
			m_IsDefinitionValidationURLDefault = true;
			DefinitionAttributesDescription = "AttributesDescription";
			m_IsDefinitionAttributesDescriptionDefault = true;
			ValuesWRITransaction = "OAVWRIValues";
			m_IsValuesWRITransactionDefault = true;
			ValuesWRIAttributes = "OAVWRIValue";
			m_IsValuesWRIAttributesDefault = true;
			ValuesWRIId = "Id";
			m_IsValuesWRIIdDefault = true;
			ValuesWORITransaction = "OAVWORIValues";
			m_IsValuesWORITransactionDefault = true;
			ValuesWORIAttributes = "OAVWORIValue";
			m_IsValuesWORIAttributesDefault = true;
			ValuesWORIId = "Id";
			m_IsValuesWORIIdDefault = true;
			ValuesWORIOAVAId = "OAVAId";
			m_IsValuesWORIOAVAIdDefault = true;
			ValuesWORIString = "String";
			m_IsValuesWORIStringDefault = true;
			ValuesWORIMemo = "Memo";
			m_IsValuesWORIMemoDefault = true;
			ValuesWORIBlob = "Blob";
			m_IsValuesWORIBlobDefault = true;
			SubtypeGroupValidation = "Validation";
			m_IsSubtypeGroupValidationDefault = true;
			SubtypeGroupDynamicReadOnly = "DynamicReadOnly";
			m_IsSubtypeGroupDynamicReadOnlyDefault = true;
			SubtypeGroupDefault = "Default";
			m_IsSubtypeGroupDefaultDefault = true;
			SubtypeGroupValuesWORIOAVAttribute = "OAVWORIValuesAttribute";
			m_IsSubtypeGroupValuesWORIOAVAttributeDefault = true;
			SubtypeGroupValuesWRIOAVAttributeValue = "OAVWRIValuesAttributeValue";
			// After this last pair, every flag is true and m_Parent is left untouched, so a reset
			// does not detach the element from its owner.
			m_IsSubtypeGroupValuesWRIOAVAttributeValueDefault = true;
		}

		/// <summary>
		/// Resolves the settings by casting Parent to the interface and asking it for Settings, so
		/// the answer always comes from the owner. With no Parent assigned, this dereferences null.
		/// </summary>
		public PXOAVSettings Settings { get { return ((IPXOAVSettingsElement)Parent).Settings; } }

		/// <summary>
		/// Only code in this assembly can set the owner; the public surface can read it but not
		/// move the element to another parent.
		/// </summary>
		public PXOAVSettings Parent
		{
			get { return m_Parent; }
			internal set { m_Parent = value; }
		}

		/// <summary>
		/// The explicit interface member returns the same object as the public Parent, typed as the
		/// interface so callers can walk up generic element trees.
		/// </summary>
		IPXOAVSettingsElement IPXOAVSettingsElement.Parent
		{
			get { return Parent; }
		}

		/// <summary>
		/// Internal read-only access to the name captured by LoadFrom.
		/// </summary>
		internal string ElementName
		{
			get { return m_ElementName; }
		}

		/// <summary>
		/// Every suffix property below follows this pattern: the getter returns the field, and the
		/// setter stores the value and marks it non-default.
		/// </summary>
		public string DefinitionTransaction
		{
			get { return m_DefinitionTransaction; }
			set
			{
				// The setter stores the value without a check; null is accepted here and is later
				// skipped by SaveAttribute.
				m_DefinitionTransaction = value;
				// The flag is cleared even when the new value equals the built-in one. For
				// example, setting "OAVAttributes" again still makes SaveTo write it.
				m_IsDefinitionTransactionDefault = false;
			}
		}
		public string DefinitionAttributes
		{
			get { return m_DefinitionAttributes; }
			set
			{
				m_DefinitionAttributes = value;
				m_IsDefinitionAttributesDefault = false;
			}
		}
		/// <summary>
		/// Setting this to "Code" stores "Code" and clears the flag. SaveTo then writes
		/// DefinitionId = "Code", while an untouched DefinitionId is left out of the element.
		/// </summary>
		public string DefinitionId
		{
			get { return m_DefinitionId; }
			set
			{
				m_DefinitionId = value;
				m_IsDefinitionIdDefault = false;
			}
		}
		public string DefinitionParentId
		{
			get { return m_DefinitionParentId; }
			set
			{
				m_DefinitionParentId = value;
				m_IsDefinitionParentIdDefault = false;
			}
		}
		public string DefinitionParentValue
		{
			get { return m_DefinitionParentValue; }
			set
			{
				m_DefinitionParentValue = value;
				m_IsDefinitionParentValueDefault = false;
			}
		}
		public string DefinitionCategory
		{
			get { return m_DefinitionCategory; }
			set
			{
				m_DefinitionCategory = value;
				m_IsDefinitionCategoryDefault = false;
			}
		}
		public string DefinitionRequired
		{
			get { return m_DefinitionRequired; }
			set
			{
				m_DefinitionRequired = value;
				m_IsDefinitionRequiredDefault = false;
			}
		}
		public string DefinitionReadOnly
		{
			get { return m_DefinitionReadOnly; }
			set
			{
				m_DefinitionReadOnly = value;
				m_IsDefinitionReadOnlyDefault = false;
			}
		}
		public string DefinitionDynamicReadOnlyId
		{
			get { return m_DefinitionDynamicReadOnlyId; }
			set
			{
				m_DefinitionDynamicReadOnlyId = value;
				m_IsDefinitionDynamicReadOnlyIdDefault = false;
			}
		}
		public string DefinitionDynamicReadOnlyURL
		{
			get { return m_DefinitionDynamicReadOnlyURL; }
			set
			{
				m_DefinitionDynamicReadOnlyURL = value;
				m_IsDefinitionDynamicReadOnlyURLDefault = false;
			}
		}
		public string DefinitionOrder
		{
			get { return m_DefinitionOrder; }
			set
			{
				m_DefinitionOrder = value;
				m_IsDefinitionOrderDefault = false;
			}
		}
		public string DefinitionClass
		{
			get { return m_DefinitionClass; }
			set
			{
				m_DefinitionClass = value;
				m_IsDefinitionClassDefault = false;
			}
		}
		public string DefinitionValidationId
		{
			get { return m_DefinitionValidationId; }
			set
			{
				m_DefinitionValidationId = value;
				m_IsDefinitionValidationIdDefault = false;
			}
		}
		public string DefinitionFormula
		{
			get { return m_DefinitionFormula; }
			set
			{
				m_DefinitionFormula = value;
				m_IsDefinitionFormulaDefault = false;
			}
		}
		public string DefinitionDefaultId
		{
			get { return m_DefinitionDefaultId; }
			set
			{
				m_DefinitionDefaultId = value;
				m_IsDefinitionDefaultIdDefault = false;
			}
		}
		public string DefinitionFormulaOrder
		{
			get { return m_DefinitionFormulaOrder; }
			set
			{
				m_DefinitionFormulaOrder = value;
				m_IsDefinitionFormulaOrderDefault = false;
			}
		}
		public string DefinitionValidationURL
		{
			get { return m_DefinitionValidationURL; }
			set
			{
				m_DefinitionValidationURL = value;
				m_IsDefinitionValidationURLDefault = false;
			}
		}
		public string DefinitionAttributesDescription
		{
			get { return m_DefinitionAttributesDescription; }
			set
			{
				m_DefinitionAttributesDescription = value;
				m_IsDefinitionAttributesDescriptionDefault = false;
			}
		}
		/// <summary>
		/// Start of the ValuesWRI group, whose built-in values are "OAVWRIValues", "OAVWRIValue"
		/// and "Id".
		/// </summary>
		public string ValuesWRITransaction
		{
			get { return m_ValuesWRITransaction; }
			set
			{
				m_ValuesWRITransaction = value;
				m_IsValuesWRITransactionDefault = false;
			}
		}
		public string ValuesWRIAttributes
		{
			get { return m_ValuesWRIAttributes; }
			set
			{
				m_ValuesWRIAttributes = value;
				m_IsValuesWRIAttributesDefault = false;
			}
		}
		public string ValuesWRIId
		{
			get { return m_ValuesWRIId; }
			set
			{
				m_ValuesWRIId = value;
				m_IsValuesWRIIdDefault = false;
			}
		}
		/// <summary>
		/// Start of the ValuesWORI group. It has more suffixes than the WRI group: an OAVA id plus
		/// String, Memo and Blob suffixes.
		/// </summary>
		public string ValuesWORITransaction
		{
			get { return m_ValuesWORITransaction; }
			set
			{
				m_ValuesWORITransaction = value;
				m_IsValuesWORITransactionDefault = false;
			}
		}
		public string ValuesWORIAttributes
		{
			get { return m_ValuesWORIAttributes; }
			set
			{
				m_ValuesWORIAttributes = value;
				m_IsValuesWORIAttributesDefault = false;
			}
		}
		public string ValuesWORIId
		{
			get { return m_ValuesWORIId; }
			set
			{
				m_ValuesWORIId = value;
				m_IsValuesWORIIdDefault = false;
			}
		}
		public string ValuesWORIOAVAId
		{
			get { return m_ValuesWORIOAVAId; }
			set
			{
				m_ValuesWORIOAVAId = value;
				m_IsValuesWORIOAVAIdDefault = false;
			}
		}
		public string ValuesWORIString
		{
			get { return m_ValuesWORIString; }
			set
			{
				m_ValuesWORIString = value;
				m_IsValuesWORIStringDefault = false;
			}
		}
		public string ValuesWORIMemo
		{
			get { return m_ValuesWORIMemo; }
			set
			{
				m_ValuesWORIMemo = value;
				m_IsValuesWORIMemoDefault = false;
			}
		}
		public string ValuesWORIBlob
		{
			get { return m_ValuesWORIBlob; }
			set
			{
				m_ValuesWORIBlob = value;
				m_IsValuesWORIBlobDefault = false;
			}
		}
		/// <summary>
		/// Start of the SubtypeGroup suffixes. The setters work like the others, so the flags alone
		/// decide what SaveTo writes.
		/// </summary>
		public string SubtypeGroupValidation
		{
			get { return m_SubtypeGroupValidation; }
			set
			{
				m_SubtypeGroupValidation = value;
				m_IsSubtypeGroupValidationDefault = false;
			}
		}
		public string SubtypeGroupDynamicReadOnly
		{
			get { return m_SubtypeGroupDynamicReadOnly; }
			set
			{
				m_SubtypeGroupDynamicReadOnly = value;
				m_IsSubtypeGroupDynamicReadOnlyDefault = false;
			}
		}
		public string SubtypeGroupDefault
		{
			get { return m_SubtypeGroupDefault; }
			set
			{
				m_SubtypeGroupDefault = value;
				m_IsSubtypeGroupDefaultDefault = false;
			}
		}
		public string SubtypeGroupValuesWORIOAVAttribute
		{
			get { return m_SubtypeGroupValuesWORIOAVAttribute; }
			set
			{
				m_SubtypeGroupValuesWORIOAVAttribute = value;
				m_IsSubtypeGroupValuesWORIOAVAttributeDefault = false;
			}
		}
		/// <summary>
		/// Last suffix property; LoadFrom, SaveTo and Clone each handle the same set of suffixes in
		/// the same order.
		/// </summary>
		public string SubtypeGroupValuesWRIOAVAttributeValue
		{
			get { return m_SubtypeGroupValuesWRIOAVAttributeValue; }
			set
			{
				m_SubtypeGroupValuesWRIOAVAttributeValue = value;
				m_IsSubtypeGroupValuesWRIOAVAttributeValueDefault = false;
			}
		}

		/// <summary>
		/// Replaces this element's state with the one stored in element. It checks the argument,
		/// resets through Initialize, and then reads each suffix and its default flag from the
		/// element's attributes by the property name.
		/// </summary>
		internal void LoadFrom(PatternInstanceElement element)
		{
			// A null element is rejected before any state is touched, so a failed call leaves the
			// object as it was.
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			// Only elements whose Type is exactly "Suffixs" are accepted. Any other type throws
			// PatternInstanceException naming this class, again before any field changes.
			if (element.Type != "Suffixs")
			{
				throw new PatternInstanceException(
					string.Format("Objects of class '{0}' can only be loaded from elements of type '{1}'",
					GetType().FullName, "Suffixs"));
			}

			// The reset runs before the fields are overwritten, so ElementName and any suffixes
			// change together and no value set before the load survives it.
			Initialize();

			// The element name is kept only here; SaveTo does not write it back.
			m_ElementName = element.Name;
			// Fields are assigned directly rather than through the setters, so reading a value
			// does not clear its flag. The flag comes from the next line instead.
			m_DefinitionTransaction = element.Attributes.GetPropertyValue<string>("DefinitionTransaction");
			// Each flag is taken from the attribute's own default state in the element, so a value
			// that was default when saved stays default after loading.
			m_IsDefinitionTransactionDefault = element.Attributes.IsPropertyDefault("DefinitionTransaction");
			m_DefinitionAttributes = element.Attributes.GetPropertyValue<string>("DefinitionAttributes");
			m_IsDefinitionAttributesDefault = element.Attributes.IsPropertyDefault("DefinitionAttributes");
			m_DefinitionId = element.Attributes.GetPropertyValue<string>("DefinitionId");
			m_IsDefinitionIdDefault = element.Attributes.IsPropertyDefault("DefinitionId");
			m_DefinitionParentId = element.Attributes.GetPropertyValue<string>("DefinitionParentId");
			m_IsDefinitionParentIdDefault = element.Attributes.IsPropertyDefault("DefinitionParentId");
			m_DefinitionParentValue = element.Attributes.GetPropertyValue<string>("DefinitionParentValue");
			m_IsDefinitionParentValueDefault = element.Attributes.IsPropertyDefault("DefinitionParentValue");
			m_DefinitionCategory = element.Attributes.GetPropertyValue<string>("DefinitionCategory");
			m_IsDefinitionCategoryDefault = element.Attributes.IsPropertyDefault("DefinitionCategory");
			m_DefinitionRequired = element.Attributes.GetPropertyValue<string>("DefinitionRequired");
			m_IsDefinitionRequiredDefault = element.Attributes.IsPropertyDefault("DefinitionRequired");
			m_DefinitionReadOnly = element.Attributes.GetPropertyValue<string>("DefinitionReadOnly");
			m_IsDefinitionReadOnlyDefault = element.Attributes.IsPropertyDefault("DefinitionReadOnly");
			m_DefinitionDynamicReadOnlyId = element.Attributes.GetPropertyValue<string>("DefinitionDynamicReadOnlyId");
			m_IsDefinitionDynamicReadOnlyIdDefault = element.Attributes.IsPropertyDefault("DefinitionDynamicReadOnlyId");
			m_DefinitionDynamicReadOnlyURL = element.Attributes.GetPropertyValue<string>("DefinitionDynamicReadOnlyURL");
			m_IsDefinitionDynamicReadOnlyURLDefault = element.Attributes.IsPropertyDefault("DefinitionDynamicReadOnlyURL");
			m_DefinitionOrder = element.Attributes.GetPropertyValue<string>("DefinitionOrder");
			m_IsDefinitionOrderDefault = element.Attributes.IsPropertyDefault("DefinitionOrder");
			m_DefinitionClass = element.Attributes.GetPropertyValue<string>("DefinitionClass");
			m_IsDefinitionClassDefault = element.Attributes.IsPropertyDefault("DefinitionClass");
			m_DefinitionValidationId = element.Attributes.GetPropertyValue<string>("DefinitionValidationId");
			m_IsDefinitionValidationIdDefault = element.Attributes.IsPropertyDefault("DefinitionValidationId");
			m_DefinitionFormula = element.Attributes.GetPropertyValue<string>("DefinitionFormula");
			m_IsDefinitionFormulaDefault = element.Attributes.IsPropertyDefault("DefinitionFormula");
			m_DefinitionDefaultId = element.Attributes.GetPropertyValue<string>("DefinitionDefaultId");
			m_IsDefinitionDefaultIdDefault = element.Attributes.IsPropertyDefault("DefinitionDefaultId");
			m_DefinitionFormulaOrder = element.Attributes.GetPropertyValue<string>("DefinitionFormulaOrder");
			m_IsDefinitionFormulaOrderDefault = element.Attributes.IsPropertyDefault("DefinitionFormulaOrder");
			m_DefinitionValidationURL = element.Attributes.GetPropertyValue<string>("DefinitionValidationURL");
			m_IsDefinitionValidationURLDefault = element.Attributes.IsPropertyDefault("DefinitionValidationURL");
			m_DefinitionAttributesDescription = element.Attributes.GetPropertyValue<string>("DefinitionAttributesDescription");
			m_IsDefinitionAttributesDescriptionDefault = element.Attributes.IsPropertyDefault("DefinitionAttributesDescription");
			m_ValuesWRITransaction = element.Attributes.GetPropertyValue<string>("ValuesWRITransaction");
			m_IsValuesWRITransactionDefault = element.Attributes.IsPropertyDefault("ValuesWRITransaction");
			m_ValuesWRIAttributes = element.Attributes.GetPropertyValue<string>("ValuesWRIAttributes");
			m_IsValuesWRIAttributesDefault = element.Attributes.IsPropertyDefault("ValuesWRIAttributes");
			m_ValuesWRIId = element.Attributes.GetPropertyValue<string>("ValuesWRIId");
			m_IsValuesWRIIdDefault = element.Attributes.IsPropertyDefault("ValuesWRIId");
			m_ValuesWORITransaction = element.Attributes.GetPropertyValue<string>("ValuesWORITransaction");
			m_IsValuesWORITransactionDefault = element.Attributes.IsPropertyDefault("ValuesWORITransaction");
			m_ValuesWORIAttributes = element.Attributes.GetPropertyValue<string>("ValuesWORIAttributes");
			m_IsValuesWORIAttributesDefault = element.Attributes.IsPropertyDefault("ValuesWORIAttributes");
			m_ValuesWORIId = element.Attributes.GetPropertyValue<string>("ValuesWORIId");
			m_IsValuesWORIIdDefault = element.Attributes.IsPropertyDefault("ValuesWORIId");
			m_ValuesWORIOAVAId = element.Attributes.GetPropertyValue<string>("ValuesWORIOAVAId");
			m_IsValuesWORIOAVAIdDefault = element.Attributes.IsPropertyDefault("ValuesWORIOAVAId");
			m_ValuesWORIString = element.Attributes.GetPropertyValue<string>("ValuesWORIString");
			m_IsValuesWORIStringDefault = element.Attributes.IsPropertyDefault("ValuesWORIString");
			m_ValuesWORIMemo = element.Attributes.GetPropertyValue<string>("ValuesWORIMemo");
			m_IsValuesWORIMemoDefault = element.Attributes.IsPropertyDefault("ValuesWORIMemo");
			m_ValuesWORIBlob = element.Attributes.GetPropertyValue<string>("ValuesWORIBlob");
			m_IsValuesWORIBlobDefault = element.Attributes.IsPropertyDefault("ValuesWORIBlob");
			m_SubtypeGroupValidation = element.Attributes.GetPropertyValue<string>("SubtypeGroupValidation");
			m_IsSubtypeGroupValidationDefault = element.Attributes.IsPropertyDefault("SubtypeGroupValidation");
			m_SubtypeGroupDynamicReadOnly = element.Attributes.GetPropertyValue<string>("SubtypeGroupDynamicReadOnly");
			m_IsSubtypeGroupDynamicReadOnlyDefault = element.Attributes.IsPropertyDefault("SubtypeGroupDynamicReadOnly");
			m_SubtypeGroupDefault = element.Attributes.GetPropertyValue<string>("SubtypeGroupDefault");
			m_IsSubtypeGroupDefaultDefault = element.Attributes.IsPropertyDefault("SubtypeGroupDefault");
			m_SubtypeGroupValuesWORIOAVAttribute = element.Attributes.GetPropertyValue<string>("SubtypeGroupValuesWORIOAVAttribute");
			m_IsSubtypeGroupValuesWORIOAVAttributeDefault = element.Attributes.IsPropertyDefault("SubtypeGroupValuesWORIOAVAttribute");
			m_SubtypeGroupValuesWRIOAVAttributeValue = element.Attributes.GetPropertyValue<string>("SubtypeGroupValuesWRIOAVAttributeValue");
			m_IsSubtypeGroupValuesWRIOAVAttributeValueDefault = element.Attributes.IsPropertyDefault("SubtypeGroupValuesWRIOAVAttributeValue");
		}

		/// <summary>
		/// Writes this element's suffixes into element. It applies the same null and Type checks as
		/// LoadFrom, clears the element, and stores only the suffixes that were changed from their
		/// defaults.
		/// </summary>
		internal void SaveTo(PatternInstanceElement element)
		{
			// A null target throws before anything is written.
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			// A target whose Type is not "Suffixs" throws before element.Initialize runs, so its
			// existing attributes stay untouched.
			if (element.Type != "Suffixs")
			{
				throw new PatternInstanceException(
					string.Format("Objects of class '{0}' can only be saved to elements of type '{1}'",
					GetType().FullName, "Suffixs"));
			}

			// Clearing the element first means a suffix that is default here leaves no attribute
			// behind from an earlier save.
			element.Initialize();
			// Each call passes the attribute name, the value and its flag. For example, an
			// untouched DefinitionTransaction has a true flag and is not written.
			SaveAttribute(element, "DefinitionTransaction", m_DefinitionTransaction, m_IsDefinitionTransactionDefault);
			SaveAttribute(element, "DefinitionAttributes", m_DefinitionAttributes, m_IsDefinitionAttributesDefault);
			SaveAttribute(element, "DefinitionId", m_DefinitionId, m_IsDefinitionIdDefault);
			SaveAttribute(element, "DefinitionParentId", m_DefinitionParentId, m_IsDefinitionParentIdDefault);
			SaveAttribute(element, "DefinitionParentValue", m_DefinitionParentValue, m_IsDefinitionParentValueDefault);
			SaveAttribute(element, "DefinitionCategory", m_DefinitionCategory, m_IsDefinitionCategoryDefault);
			SaveAttribute(element, "DefinitionRequired", m_DefinitionRequired, m_IsDefinitionRequiredDefault);
			SaveAttribute(element, "DefinitionReadOnly", m_DefinitionReadOnly, m_IsDefinitionReadOnlyDefault);
			SaveAttribute(element, "DefinitionDynamicReadOnlyId", m_DefinitionDynamicReadOnlyId, m_IsDefinitionDynamicReadOnlyIdDefault);
			SaveAttribute(element, "DefinitionDynamicReadOnlyURL", m_DefinitionDynamicReadOnlyURL, m_IsDefinitionDynamicReadOnlyURLDefault);
			SaveAttribute(element, "DefinitionOrder", m_DefinitionOrder, m_IsDefinitionOrderDefault);
			SaveAttribute(element, "DefinitionClass", m_DefinitionClass, m_IsDefinitionClassDefault);
			SaveAttribute(element, "DefinitionValidationId", m_DefinitionValidationId, m_IsDefinitionValidationIdDefault);
			SaveAttribute(element, "DefinitionFormula", m_DefinitionFormula, m_IsDefinitionFormulaDefault);
			SaveAttribute(element, "DefinitionDefaultId", m_DefinitionDefaultId, m_IsDefinitionDefaultIdDefault);
			SaveAttribute(element, "DefinitionFormulaOrder", m_DefinitionFormulaOrder, m_IsDefinitionFormulaOrderDefault);
			SaveAttribute(element, "DefinitionValidationURL", m_DefinitionValidationURL, m_IsDefinitionValidationURLDefault);
			SaveAttribute(element, "DefinitionAttributesDescription", m_DefinitionAttributesDescription, m_IsDefinitionAttributesDescriptionDefault);
			SaveAttribute(element, "ValuesWRITransaction", m_ValuesWRITransaction, m_IsValuesWRITransactionDefault);
			SaveAttribute(element, "ValuesWRIAttributes", m_ValuesWRIAttributes, m_IsValuesWRIAttributesDefault);
			SaveAttribute(element, "ValuesWRIId", m_ValuesWRIId, m_IsValuesWRIIdDefault);
			SaveAttribute(element, "ValuesWORITransaction", m_ValuesWORITransaction, m_IsValuesWORITransactionDefault);
			SaveAttribute(element, "ValuesWORIAttributes", m_ValuesWORIAttributes, m_IsValuesWORIAttributesDefault);
			SaveAttribute(element, "ValuesWORIId", m_ValuesWORIId, m_IsValuesWORIIdDefault);
			SaveAttribute(element, "ValuesWORIOAVAId", m_ValuesWORIOAVAId, m_IsValuesWORIOAVAIdDefault);
			SaveAttribute(element, "ValuesWORIString", m_ValuesWORIString, m_IsValuesWORIStringDefault);
			SaveAttribute(element, "ValuesWORIMemo", m_ValuesWORIMemo, m_IsValuesWORIMemoDefault);
			SaveAttribute(element, "ValuesWORIBlob", m_ValuesWORIBlob, m_IsValuesWORIBlobDefault);
			SaveAttribute(element, "SubtypeGroupValidation", m_SubtypeGroupValidation, m_IsSubtypeGroupValidationDefault);
			SaveAttribute(element, "SubtypeGroupDynamicReadOnly", m_SubtypeGroupDynamicReadOnly, m_IsSubtypeGroupDynamicReadOnlyDefault);
			SaveAttribute(element, "SubtypeGroupDefault", m_SubtypeGroupDefault, m_IsSubtypeGroupDefaultDefault);
			SaveAttribute(element, "SubtypeGroupValuesWORIOAVAttribute", m_SubtypeGroupValuesWORIOAVAttribute, m_IsSubtypeGroupValuesWORIOAVAttributeDefault);
			SaveAttribute(element, "SubtypeGroupValuesWRIOAVAttributeValue", m_SubtypeGroupValuesWRIOAVAttributeValue, m_IsSubtypeGroupValuesWRIOAVAttributeValueDefault);
		}

		/// <summary>
		/// Performs the conditional write used by SaveTo for each suffix.
		/// </summary>
		private void SaveAttribute(PatternInstanceElement element, string attName, object attValue, bool isAttDefault)
		{
			// Both conditions must hold: a default value is skipped even when non-null, and a null
			// value is skipped even when its flag is false.
			if (!isAttDefault && attValue != null)
			{
				// Assigns through the attribute indexer under the same name that LoadFrom reads,
				// which keeps save and load in step.
				element.Attributes[attName] = attValue;
			}
		}

		/// <summary>
		/// Builds a new instance and copies every suffix through the public setters. Parent and
		/// ElementName are not copied, so the copy has no owner and its name stays
		/// "&lt;Unknown&gt;".
		/// </summary>
		public SettingsSuffixsElement Clone()
		{
			SettingsSuffixsElement c;

			// The constructor runs Initialize, so each value and flag starts from the built-in
			// state before copying.
			c = new SettingsSuffixsElement();
			// Copying through the setter clears the copy's flag even when the source value was
			// default. For example, an untouched DefinitionTransaction becomes a non-default
			// "OAVAttributes" in the copy, and SaveTo on the copy writes it.
			c.DefinitionTransaction = DefinitionTransaction;
			c.DefinitionAttributes = DefinitionAttributes;
			c.DefinitionId = DefinitionId;
			c.DefinitionParentId = DefinitionParentId;
			c.DefinitionParentValue = DefinitionParentValue;
			c.DefinitionCategory = DefinitionCategory;
			c.DefinitionRequired = DefinitionRequired;
			c.DefinitionReadOnly = DefinitionReadOnly;
			c.DefinitionDynamicReadOnlyId = DefinitionDynamicReadOnlyId;
			c.DefinitionDynamicReadOnlyURL = DefinitionDynamicReadOnlyURL;
			c.DefinitionOrder = DefinitionOrder;
			c.DefinitionClass = DefinitionClass;
			c.DefinitionValidationId = DefinitionValidationId;
			c.DefinitionFormula = DefinitionFormula;
			c.DefinitionDefaultId = DefinitionDefaultId;
			c.DefinitionFormulaOrder = DefinitionFormulaOrder;
			c.DefinitionValidationURL = DefinitionValidationURL;
			c.DefinitionAttributesDescription = DefinitionAttributesDescription;
			c.ValuesWRITransaction = ValuesWRITransaction;
			c.ValuesWRIAttributes = ValuesWRIAttributes;
			c.ValuesWRIId = ValuesWRIId;
			c.ValuesWORITransaction = ValuesWORITransaction;
			c.ValuesWORIAttributes = ValuesWORIAttributes;
			c.ValuesWORIId = ValuesWORIId;
			c.ValuesWORIOAVAId = ValuesWORIOAVAId;
			c.ValuesWORIString = ValuesWORIString;
			c.ValuesWORIMemo = ValuesWORIMemo;
			c.ValuesWORIBlob = ValuesWORIBlob;
			c.SubtypeGroupValidation = SubtypeGroupValidation;
			c.SubtypeGroupDynamicReadOnly = SubtypeGroupDynamicReadOnly;
			c.SubtypeGroupDefault = SubtypeGroupDefault;
			c.SubtypeGroupValuesWORIOAVAttribute = SubtypeGroupValuesWORIOAVAttribute;
			c.SubtypeGroupValuesWRIOAVAttributeValue = SubtypeGroupValuesWRIOAVAttributeValue;

			// The copy shares only string references with the source; because strings are
			// immutable, later changes to either object do not affect the other.
			return c;
		}

		/// <summary>
		/// The interface version of Clone returns the same typed copy, viewed as
		/// IPXOAVSettingsElement.
		/// </summary>
		IPXOAVSettingsElement IPXOAVSettingsElement.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Resolves a path of child names relative to this element. An empty list means the element
		/// itself, and any other list fails because this element has no children.
		/// </summary>
		internal object GetElement(List<string> path)
		{
			// An empty path ends the walk here and returns this object.
			if (path.Count == 0)
			{
				return this;
			}
			else
			{
				// Only the first name is reported in the exception. For a path of ["A", "B"], the
				// message names "A" and this element's type.
				string childName = path[0];
				throw new PatternInstanceException(string.Format("Child '{0}' not found in '{1}'.", childName, this.GetType()));
			}
		}

		/// <summary>
		/// Returns the fixed element type name "Suffixs" rather than any suffix value.
		/// </summary>
		public override string ToString()
		{
			return "Suffixs";
		}
	}

}
