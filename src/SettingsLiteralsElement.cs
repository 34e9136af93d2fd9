/*
 * Holds the configurable text literals of one "Literals" element in a settings tree: transaction
 * names, attribute names and editor messages. Each literal except the element name is paired with
 * a flag that says whether it still holds its default. The constructor and LoadFrom both start
 * from the defaults in Initialize. LoadFrom then replaces each value and flag with what the
 * element's attributes report. SaveTo writes back only literals whose flag is false and whose
 * value is not null, so untouched literals are left out of the saved element. Property setters
 * clear the matching flag, which is how user edits become visible to SaveTo and how Clone marks
 * every copied literal as set.
 */
using System;
using System.Collections.Generic;
using Artech.Packages.Patterns.Objects;
using Artech.Packages.Patterns;
using Artech.Common.Properties;
using System.ComponentModel;

namespace SyriVia.Patterns.PXOAV
{
	/// <summary>
	/// Implements IPXOAVSettingsElement, so the settings tree can reach its parent and clone it
	/// through the interface members declared explicitly further down.
	/// </summary>
	public class SettingsLiteralsElement : IPXOAVSettingsElement
	{
		/// <summary>
		/// Holds the placeholder from Initialize until LoadFrom replaces it with the element's
		/// name. SaveTo never writes it and Clone never copies it.
		/// </summary>
		protected string m_ElementName;
		private string m_DefinitionTransaction;
		/// <summary>
		/// Each m_Is...Default flag is true while its literal is at its default. Initialize sets
		/// every flag to true, LoadFrom takes each from the element, and each property setter sets
		/// its own flag to false. SaveAttribute skips any literal whose flag is true.
		/// </summary>
		private bool m_IsDefinitionTransactionDefault;
		private string m_ValuesWORITransaction;
		private bool m_IsValuesWORITransactionDefault;
		private string m_ValuesWRITransaction;
		private bool m_IsValuesWRITransactionDefault;
		private string m_ValuesWORIId;
		private bool m_IsValuesWORIIdDefault;
		private string m_ValuesWORIString;
		private bool m_IsValuesWORIStringDefault;
		private string m_ValuesWORIMemo;
		private bool m_IsValuesWORIMemoDefault;
		private string m_ValuesWORIBlob;
		private bool m_IsValuesWORIBlobDefault;
		private string m_ValuesWRIId;
		private bool m_IsValuesWRIIdDefault;
		private string m_ValuesWRIOAVId;
		private bool m_IsValuesWRIOAVIdDefault;
		private string m_ValuesWRIOAVValueCode;
		private bool m_IsValuesWRIOAVValueCodeDefault;
		private string m_EditorDescription;
		private bool m_IsEditorDescriptionDefault;
		private string m_EditorErrorsMessage;
		private bool m_IsEditorErrorsMessageDefault;
		private string m_EditorRequiredMessage;
		private bool m_IsEditorRequiredMessageDefault;
		private string m_EditorIntegrityMessage;
		private bool m_IsEditorIntegrityMessageDefault;
		private string m_EditorValueRangeMessage;
		private bool m_IsEditorValueRangeMessageDefault;
		private string m_EditorSavedMessage;
		private bool m_IsEditorSavedMessageDefault;

		/// <summary>
		/// Null until the internal Parent setter runs; Settings depends on it being set.
		/// </summary>
		private PXOAVSettings m_Parent;

		public SettingsLiteralsElement()
		{
			// Puts every literal at its default and marks it as default, so a new instance saves
			// nothing until a property is set.
			this.Initialize();
		}

		/// <summary>
		/// Public, so a later call resets every literal and flag, and also puts the element name
		/// back to its placeholder. m_Parent is left unchanged.
		/// </summary>
		public void Initialize()
		{
			// Placeholder name, kept only until LoadFrom assigns element.Name.
			m_ElementName = "<Unknown>";
			m_DefinitionTransaction = "<Object> Attributes";
			m_IsDefinitionTransactionDefault = true;
			m_ValuesWORITransaction = "<Object> without Reference Integrity Values";
			m_IsValuesWORITransactionDefault = true;
			m_ValuesWRITransaction = "<Object> with Reference Integrity Values";
			m_IsValuesWRITransactionDefault = true;
			m_ValuesWORIId = "Id";
			m_IsValuesWORIIdDefault = true;
			m_ValuesWORIString = "String";
			m_IsValuesWORIStringDefault = true;
			m_ValuesWORIMemo = "Memo";
			m_IsValuesWORIMemoDefault = true;
			m_ValuesWORIBlob = "Blob";
			m_IsValuesWORIBlobDefault = true;
			m_ValuesWRIId = "Id";
			m_IsValuesWRIIdDefault = true;
			m_ValuesWRIOAVId = "OAVId";
			m_IsValuesWRIOAVIdDefault = true;
			m_ValuesWRIOAVValueCode = "OAVValueCode";
			m_IsValuesWRIOAVValueCodeDefault = true;
			m_EditorDescription = "<Object> Attributes";
			m_IsEditorDescriptionDefault = true;
			m_EditorErrorsMessage = "There are errors during Confirmation. Please see tooltip errors on image warnings.";
			m_IsEditorErrorsMessageDefault = true;
			m_EditorRequiredMessage = "This Field is Mandatory. You must fill it.";
			m_IsEditorRequiredMessageDefault = true;
			m_EditorIntegrityMessage = "Attribute Value is not valid.";
			m_IsEditorIntegrityMessageDefault = true;
			m_EditorValueRangeMessage = "Value is out of alowed range. Valid Range is:";
			m_IsEditorValueRangeMessageDefault = true;
			m_EditorSavedMessage = "Data successfully saved.";
			m_IsEditorSavedMessageDefault = true;
		}

		/// <summary>
		/// Reaches the settings root through the parent, cast to the interface. Parent must be set
		/// first, because with a null m_Parent this getter throws NullReferenceException.
		/// </summary>
		public PXOAVSettings Settings
		{
			get { return ((IPXOAVSettingsElement)this.Parent).Settings; }
		}

		public PXOAVSettings Parent
		{
			get { return m_Parent; }
			// Only code in this assembly can attach the element to a parent.
			internal set { m_Parent = value; }
		}

		/// <summary>
		/// Explicit interface member that returns the same parent object, typed as the interface
		/// for generic tree walking.
		/// </summary>
		IPXOAVSettingsElement IPXOAVSettingsElement.Parent
		{
			get { return Parent; }
		}

		internal string ElementName
		{
			get { return m_ElementName; }
		}

		/// <summary>
		/// Gets or sets DefinitionTransaction
		/// Definition Transaction object
		/// </summary>
		public string DefinitionTransaction
		{
			get { return m_DefinitionTransaction; }
			// Clears the default flag on every assignment, even when the value equals the default.
			// For example, setting "<Object> Attributes" here still makes SaveTo write
			// DefinitionTransaction.
			set { m_DefinitionTransaction = value; m_IsDefinitionTransactionDefault = false; }
		}

		/// <summary>
		/// Gets or sets ValuesWORITransaction
		/// Values Without Reference Integrity Transaction Object
		/// </summary>
		public string ValuesWORITransaction
		{
			get { return m_ValuesWORITransaction; }
			set { m_ValuesWORITransaction = value; m_IsValuesWORITransactionDefault = false; }
		}

		/// <summary>
		/// Gets or sets ValuesWRITransaction
		/// Values With Referential Integrity Transaction Object
		/// </summary>
		public string ValuesWRITransaction
		{
			get { return m_ValuesWRITransaction; }
			set { m_ValuesWRITransaction = value; m_IsValuesWRITransactionDefault = false; }
		}

		/// <summary>
		/// Gets or sets ValuesWORIId
		/// Id attribute on a ValuesWithoutRI default table
		/// </summary>
		public string ValuesWORIId
		{
			get { return m_ValuesWORIId; }
			set { m_ValuesWORIId = value; m_IsValuesWORIIdDefault = false; }
		}

		/// <summary>
		/// Gets or sets ValuesWORIString
		/// String attribute on a ValuesWithoutRI default table
		/// </summary>
		public string ValuesWORIString
		{
			get { return m_ValuesWORIString; }
			set { m_ValuesWORIString = value; m_IsValuesWORIStringDefault = false; }
		}

		/// <summary>
		/// Gets or sets ValuesWORIMemo
		/// Memo attribute on a ValuesWithoutRI default table
		/// </summary>
		public string ValuesWORIMemo
		{
			get { return m_ValuesWORIMemo; }
			set { m_ValuesWORIMemo = value; m_IsValuesWORIMemoDefault = false; }
		}

		/// <summary>
		/// Gets or sets ValuesWORIBlob
		/// Blob attribute on a ValuesWithoutRI default table
		/// </summary>
		public string ValuesWORIBlob
		{
			get { return m_ValuesWORIBlob; }
			set { m_ValuesWORIBlob = value; m_IsValuesWORIBlobDefault = false; }
		}

		/// <summary>
		/// Gets or sets ValuesWRIId
		/// Id attribute on a ValuesWithRI default table
		/// </summary>
		public string ValuesWRIId
		{
			get { return m_ValuesWRIId; }
			set { m_ValuesWRIId = value; m_IsValuesWRIIdDefault = false; }
		}

		/// <summary>
		/// Gets or sets ValuesWRIOAVId
		/// OAVId attribute on a ValuesWithRI table
		/// </summary>
		public string ValuesWRIOAVId
		{
			get { return m_ValuesWRIOAVId; }
			set { m_ValuesWRIOAVId = value; m_IsValuesWRIOAVIdDefault = false; }
		}

		/// <summary>
		/// Gets or sets ValuesWRIOAVValueCode
		/// ValueCode attribute on a ValuesWithRI default table
		/// </summary>
		public string ValuesWRIOAVValueCode
		{
			get { return m_ValuesWRIOAVValueCode; }
			set { m_ValuesWRIOAVValueCode = value; m_IsValuesWRIOAVValueCodeDefault = false; }
		}

		/// <summary>
		/// Gets or sets EditorDescription
		/// Description label choice in editor
		/// </summary>
		public string EditorDescription
		{
			get { return m_EditorDescription; }
			set { m_EditorDescription = value; m_IsEditorDescriptionDefault = false; }
		}

		/// <summary>
		/// Gets or sets EditorErrorsMessage
		/// Message to show when the saving process found errors
		/// </summary>
		public string EditorErrorsMessage
		{
			get { return m_EditorErrorsMessage; }
			set { m_EditorErrorsMessage = value; m_IsEditorErrorsMessageDefault = false; }
		}

		/// <summary>
		/// Gets or sets EditorRequiredMessage
		/// Message to show when required field is not filled
		/// </summary>
		public string EditorRequiredMessage
		{
			get { return m_EditorRequiredMessage; }
			set { m_EditorRequiredMessage = value; m_IsEditorRequiredMessageDefault = false; }
		}

		/// <summary>
		/// Gets or sets EditorIntegrityMessage
		/// Message to show when found an invalid reference to a foreign object like a Category or an AccessLevel
		/// </summary>
		public string EditorIntegrityMessage
		{
			get { return m_EditorIntegrityMessage; }
			set { m_EditorIntegrityMessage = value; m_IsEditorIntegrityMessageDefault = false; }
		}

		/// <summary>
		/// Gets or sets EditorValueRangeMessage
		/// Message to show when error is Value out of allowed limits
		/// </summary>
		public string EditorValueRangeMessage
		{
			get { return m_EditorValueRangeMessage; }
			set { m_EditorValueRangeMessage = value; m_IsEditorValueRangeMessageDefault = false; }
		}

		/// <summary>
		/// Gets or sets EditorSavedMessage
		/// Message to show when saved process is OK
		/// </summary>
		public string EditorSavedMessage
		{
			get { return m_EditorSavedMessage; }
			set { m_EditorSavedMessage = value; m_IsEditorSavedMessageDefault = false; }
		}

		/// <summary>
		/// Requires a non-null element whose Type is exactly "Literals", otherwise it throws. It
		/// resets to defaults and then reads all sixteen literals. For each one, the value comes
		/// from GetPropertyValue and the flag from IsPropertyDefault.
		/// </summary>
		internal void LoadFrom(PatternInstanceElement element)
		{
			if (element == null)
				throw new ArgumentNullException("element");
			// Compared by ordinal string equality, so an element of any other type, or a
			// differently cased "Literals", is rejected before any field changes.
			if (element.Type != "Literals")
				throw new PatternInstanceException(String.Format("Objects of class '{0}' can only be loaded from elements of type '{1}'", GetType().FullName, "Literals"));
			// Resets first, so a failure while reading attributes leaves defaults rather than
			// values from an earlier load.
			this.Initialize();
			// The name is the only field taken from the element itself rather than from its
			// attributes.
			m_ElementName = element.Name;
			// Both this value and the flag on the next line come from the element, so after
			// loading, a literal counts as default only if the element says so, not because it
			// matches Initialize's text.
			m_DefinitionTransaction = element.Attributes.GetPropertyValue<string>("DefinitionTransaction");
			m_IsDefinitionTransactionDefault = element.Attributes.IsPropertyDefault("DefinitionTransaction");
			m_ValuesWORITransaction = element.Attributes.GetPropertyValue<string>("ValuesWORITransaction");
			m_IsValuesWORITransactionDefault = element.Attributes.IsPropertyDefault("ValuesWORITransaction");
			m_ValuesWRITransaction = element.Attributes.GetPropertyValue<string>("ValuesWRITransaction");
			m_IsValuesWRITransactionDefault = element.Attributes.IsPropertyDefault("ValuesWRITransaction");
			m_ValuesWORIId = element.Attributes.GetPropertyValue<string>("ValuesWORIId");
			m_IsValuesWORIIdDefault = element.Attributes.IsPropertyDefault("ValuesWORIId");
			m_ValuesWORIString = element.Attributes.GetPropertyValue<string>("ValuesWORIString");
			m_IsValuesWORIStringDefault = element.Attributes.IsPropertyDefault("ValuesWORIString");
			m_ValuesWORIMemo = element.Attributes.GetPropertyValue<string>("ValuesWORIMemo");
			m_IsValuesWORIMemoDefault = element.Attributes.IsPropertyDefault("ValuesWORIMemo");
			m_ValuesWORIBlob = element.Attributes.GetPropertyValue<string>("ValuesWORIBlob");
			m_IsValuesWORIBlobDefault = element.Attributes.IsPropertyDefault("ValuesWORIBlob");
			m_ValuesWRIId = element.Attributes.GetPropertyValue<string>("ValuesWRIId");
			m_IsValuesWRIIdDefault = element.Attributes.IsPropertyDefault("ValuesWRIId");
			m_ValuesWRIOAVId = element.Attributes.GetPropertyValue<string>("ValuesWRIOAVId");
			m_IsValuesWRIOAVIdDefault = element.Attributes.IsPropertyDefault("ValuesWRIOAVId");
			m_ValuesWRIOAVValueCode = element.Attributes.GetPropertyValue<string>("ValuesWRIOAVValueCode");
			m_IsValuesWRIOAVValueCodeDefault = element.Attributes.IsPropertyDefault("ValuesWRIOAVValueCode");
			m_EditorDescription = element.Attributes.GetPropertyValue<string>("EditorDescription");
			m_IsEditorDescriptionDefault = element.Attributes.IsPropertyDefault("EditorDescription");
			m_EditorErrorsMessage = element.Attributes.GetPropertyValue<string>("EditorErrorsMessage");
			m_IsEditorErrorsMessageDefault = element.Attributes.IsPropertyDefault("EditorErrorsMessage");
			m_EditorRequiredMessage = element.Attributes.GetPropertyValue<string>("EditorRequiredMessage");
			m_IsEditorRequiredMessageDefault = element.Attributes.IsPropertyDefault("EditorRequiredMessage");
			m_EditorIntegrityMessage = element.Attributes.GetPropertyValue<string>("EditorIntegrityMessage");
			m_IsEditorIntegrityMessageDefault = element.Attributes.IsPropertyDefault("EditorIntegrityMessage");
			m_EditorValueRangeMessage = element.Attributes.GetPropertyValue<string>("EditorValueRangeMessage");
			m_IsEditorValueRangeMessageDefault = element.Attributes.IsPropertyDefault("EditorValueRangeMessage");
			m_EditorSavedMessage = element.Attributes.GetPropertyValue<string>("EditorSavedMessage");
			m_IsEditorSavedMessageDefault = element.Attributes.IsPropertyDefault("EditorSavedMessage");
		}

		/// <summary>
		/// The mirror of LoadFrom, with the same null and "Literals" type checks. It reinitializes
		/// the target element and then writes each literal through SaveAttribute, so only
		/// non-default, non-null literals become attributes.
		/// </summary>
		internal void SaveTo(PatternInstanceElement element)
		{
			if (element == null)
				throw new ArgumentNullException("element");
			if (element.Type != "Literals")
				throw new PatternInstanceException(String.Format("Objects of class '{0}' can only be saved to elements of type '{1}'", GetType().FullName, "Literals"));
			// The element is reinitialized before any attribute is written, so the writes that
			// follow run against a freshly initialized element.
			element.Initialize();
			// Each call passes the attribute key, the current value and its flag. The keys match
			// the names LoadFrom reads, so a save followed by a load returns the same values.
			SaveAttribute(element, "DefinitionTransaction", m_DefinitionTransaction, m_IsDefinitionTransactionDefault);
			SaveAttribute(element, "ValuesWORITransaction", m_ValuesWORITransaction, m_IsValuesWORITransactionDefault);
			SaveAttribute(element, "ValuesWRITransaction", m_ValuesWRITransaction, m_IsValuesWRITransactionDefault);
			SaveAttribute(element, "ValuesWORIId", m_ValuesWORIId, m_IsValuesWORIIdDefault);
			SaveAttribute(element, "ValuesWORIString", m_ValuesWORIString, m_IsValuesWORIStringDefault);
			SaveAttribute(element, "ValuesWORIMemo", m_ValuesWORIMemo, m_IsValuesWORIMemoDefault);
			SaveAttribute(element, "ValuesWORIBlob", m_ValuesWORIBlob, m_IsValuesWORIBlobDefault);
			SaveAttribute(element, "ValuesWRIId", m_ValuesWRIId, m_IsValuesWRIIdDefault);
			SaveAttribute(element, "ValuesWRIOAVId", m_ValuesWRIOAVId, m_IsValuesWRIOAVIdDefault);
			SaveAttribute(element, "ValuesWRIOAVValueCode", m_ValuesWRIOAVValueCode, m_IsValuesWRIOAVValueCodeDefault);
			SaveAttribute(element, "EditorDescription", m_EditorDescription, m_IsEditorDescriptionDefault);
			SaveAttribute(element, "EditorErrorsMessage", m_EditorErrorsMessage, m_IsEditorErrorsMessageDefault);
			SaveAttribute(element, "EditorRequiredMessage", m_EditorRequiredMessage, m_IsEditorRequiredMessageDefault);
			SaveAttribute(element, "EditorIntegrityMessage", m_EditorIntegrityMessage, m_IsEditorIntegrityMessageDefault);
			SaveAttribute(element, "EditorValueRangeMessage", m_EditorValueRangeMessage, m_IsEditorValueRangeMessageDefault);
			SaveAttribute(element, "EditorSavedMessage", m_EditorSavedMessage, m_IsEditorSavedMessageDefault);
		}

		/// <summary>
		/// Writes one attribute only when the literal has been marked non-default and has a value.
		/// For example, on a new instance with only EditorSavedMessage set to "Done", just that key
		/// is written. Setting a literal to null clears its flag, but it is still not written.
		/// </summary>
		private void SaveAttribute(PatternInstanceElement element, string attName, object attValue, bool isAttDefault)
		{
			if (!isAttDefault && (attValue != null))
				element.Attributes[attName] = attValue; 
		}

		/// <summary>
		/// Starts from a new instance at its defaults and copies each literal through its public
		/// setter. Because the setters clear the flags, all sixteen are non-default in the copy,
		/// and SaveTo on the copy writes every non-null literal even if the source still had
		/// defaults. The element name and parent are not copied, so the copy has the placeholder
		/// name and a null Parent.
		/// </summary>
		public SettingsLiteralsElement Clone()
		{
			SettingsLiteralsElement e = new SettingsLiteralsElement();
			e.DefinitionTransaction = this.DefinitionTransaction;
			e.ValuesWORITransaction = this.ValuesWORITransaction;
			e.ValuesWRITransaction = this.ValuesWRITransaction;
			e.ValuesWORIId = this.ValuesWORIId;
			e.ValuesWORIString = this.ValuesWORIString;
			e.ValuesWORIMemo = this.ValuesWORIMemo;
			e.ValuesWORIBlob = this.ValuesWORIBlob;
			e.ValuesWRIId = this.ValuesWRIId;
			e.ValuesWRIOAVId = this.ValuesWRIOAVId;
			e.ValuesWRIOAVValueCode = this.ValuesWRIOAVValueCode;
			e.EditorDescription = this.EditorDescription;
			e.EditorErrorsMessage = this.EditorErrorsMessage;
			e.EditorRequiredMessage = this.EditorRequiredMessage;
			e.EditorIntegrityMessage = this.EditorIntegrityMessage;
			e.EditorValueRangeMessage = this.EditorValueRangeMessage;
			e.EditorSavedMessage = this.EditorSavedMessage;
			return e;
		}

		/// <summary>
		/// Explicit interface member that hands back the typed Clone result, so interface callers
		/// get the same copy behavior.
		/// </summary>
		IPXOAVSettingsElement IPXOAVSettingsElement.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// End point of path lookup in the settings tree. An empty path means the lookup has
		/// arrived here and returns this element. This element has no children, so any remaining
		/// key throws, naming the first key. For example, a path of ["X"] throws "Child 'X' not
		/// found in" followed by this type's name.
		/// </summary>
		internal object GetElement(List<string> path)
		{
			if (path.Count == 0)
				return this;
			string curKey = path[0];
			throw new PatternInstanceException(String.Format("Child '{0}' not found in '{1}'.", curKey, GetType()));
		}

		/// <summary>
		/// Returns the fixed text "Literals", the same string LoadFrom and SaveTo require as the
		/// element type, whatever the element's loaded name.
		/// </summary>
		public override string ToString()
		{
			return "Literals";
		}
	}
}
