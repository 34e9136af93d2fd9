/*
 * Holds the configuration of one ValuesTransaction node of a PXOAV pattern instance. That
 * configuration is a parent transaction, two prefixes and a fixed set of child elements: two
 * TransactionElement, one EditorWebpanelElement and many ProcedureElement, each linked back to
 * this object as its Parent. LoadFrom rebuilds the state from a PatternInstanceElement and SaveTo
 * writes it back, with a default flag per value deciding which attributes get written. The parent
 * transaction is kept both as an object and as a KBObjectReference, and the object is resolved
 * lazily through the owning instance's Model, so Parent must be set before that lookup. GetElement
 * walks a path of child names down into the children, and Clone builds a detached copy.
 */
using System;
using System.Collections.Generic;
#region Genexus
using Artech.Architecture.Common.Objects;
using Artech.Genexus.Common.Objects;
using Artech.Packages.Patterns;
using Artech.Packages.Patterns.Objects;
#endregion


namespace  SyriVia.Patterns.PXOAV
{
	/// <summary>
	/// Implements IPXOAVInstanceElement so it takes part in the instance's element tree through the
	/// interface's Parent, Instance and Clone members, which are wired to the typed members below.
	/// </summary>
	public class ValuesTransactionElement : IPXOAVInstanceElement
	{
		/// <summary>
		/// Set only by LoadFrom, from the stored element's Name. It stays "&lt;Unknown&gt;" after
		/// construction, after Initialize and in a Clone, and ObjectName exposes it.
		/// </summary>
		protected string m_ElementName;

		/// <summary>
		/// The cached object and its persisted reference. The property setter keeps both in step,
		/// while LoadFrom fills only the reference and leaves the object to be resolved on first
		/// read.
		/// </summary>
		Transaction m_ParentTransaction;
		KBObjectReference m_ParentTransactionReference;
		/// <summary>
		/// Each Is...Default flag records whether its value was never explicitly set, in which case
		/// SaveAttribute leaves it out of the saved element. Any property setter clears its flag,
		/// even when it assigns the same value the field already held.
		/// </summary>
		bool m_IsParentTransactionDefault;
		string m_TransactionPrefix;
		bool m_IsTransactionPrefixDefault;
		string m_AttributesPrefix;
		bool m_IsAttributesPrefixDefault;

		/// <summary>
		/// Child elements. Initialize gives each one a fresh instance and the property setters
		/// refuse null, so none of them becomes null through this class.
		/// </summary>
		TransactionElement m_ValuesWRITransaction;
		TransactionElement m_ValuesWORITransaction;
		EditorWebpanelElement m_Editor;
		/// <summary>
		/// All ProcedureElement fields follow one pattern across Initialize, the property,
		/// LoadFrom, SaveTo, Clone and GetElement. Adding another one means touching each of those
		/// six places with the same name string.
		/// </summary>
		ProcedureElement m_DeleteAttributesValues;
		ProcedureElement m_DeleteAttributeValues;
		ProcedureElement m_DeleteAttributeValue;
		ProcedureElement m_AddAttributeValue;
		ProcedureElement m_AddAttributeString;
		ProcedureElement m_AddAttributeMemo;
		ProcedureElement m_AddAttributeBlob;
		ProcedureElement m_AddAttributeValuesDefault;
		ProcedureElement m_AddAttributeValueDefault;
		ProcedureElement m_UpdateAttributesValues;
		ProcedureElement m_UpdateAttributeValue;
		ProcedureElement m_ReturnAttributeValues;
		ProcedureElement m_UpdateFormulaAttributesValues;
		ProcedureElement m_ReturnFormulaAttributeValue;
		ProcedureElement m_UpdateDefaultAttributesValues;
		ProcedureElement m_ValidatePendingAttributeValue;
		ProcedureElement m_UpdateAttributeDate;
		ProcedureElement m_UpdateAttributeMemo;
		ProcedureElement m_UpdateAttributeNumericDecimals;
		ProcedureElement m_UpdateAttributeNumericInteger;
		ProcedureElement m_UpdateAttributeString;
		ProcedureElement m_ProcessOnAfterComplete;
		ProcedureElement m_ProcessConfirm;

		/// <summary>
		/// The owning instance. Nothing in this class assigns it, and Initialize leaves it
		/// untouched, so reloading through LoadFrom keeps the link to the owner.
		/// </summary>
		PXOAVInstance m_Parent;

		/// <summary>
		/// Leaves ParentTransaction unset and still flagged as default, so a save right after
		/// construction writes none of the three attributes.
		/// </summary>
		public ValuesTransactionElement()
		{
			Initialize();
		}

		/// <summary>
		/// Assigning through the property resolves nothing but marks the parent transaction as
		/// non-default, so SaveTo will write its reference. A null argument also clears the flag,
		/// but SaveAttribute then writes nothing because it skips null values.
		/// </summary>
		public ValuesTransactionElement(Transaction parentTransaction)
		{
			Initialize();
			ParentTransaction = parentTransaction;
		}

		/// <summary>
		/// Resets every value to its default and replaces each child with a new, empty element
		/// parented to this one, dropping the previous child objects. It is public, so calling it
		/// on a loaded element discards the loaded state. LoadFrom calls it first so that children
		/// missing from the stored element end up fresh.
		/// </summary>
		public void Initialize()
		{
			m_ElementName = "<Unknown>";
			m_ParentTransaction = null;
			m_ParentTransactionReference = null;
			m_IsParentTransactionDefault = true;
			m_TransactionPrefix = "";
			m_IsTransactionPrefixDefault = true;
			m_AttributesPrefix = "";
			m_IsAttributesPrefixDefault = true;

			// Parent is set on each child right after creation because these direct field
			// assignments bypass the property setters, which would otherwise do the linking.
			m_ValuesWRITransaction = new TransactionElement();
			m_ValuesWRITransaction.Parent = this;
			m_ValuesWORITransaction = new TransactionElement();
			m_ValuesWORITransaction.Parent = this;
			m_Editor = new EditorWebpanelElement();
			m_Editor.Parent = this;
			m_DeleteAttributesValues = new ProcedureElement();
			m_DeleteAttributesValues.Parent = this;
			m_DeleteAttributeValues = new ProcedureElement();
			m_DeleteAttributeValues.Parent = this;
			m_DeleteAttributeValue = new ProcedureElement();
			m_DeleteAttributeValue.Parent = this;
			m_AddAttributeValue = new ProcedureElement();
			m_AddAttributeValue.Parent = this;
			m_AddAttributeString = new ProcedureElement();
			m_AddAttributeString.Parent = this;
			m_AddAttributeMemo = new ProcedureElement();
			m_AddAttributeMemo.Parent = this;
			m_AddAttributeBlob = new ProcedureElement();
			m_AddAttributeBlob.Parent = this;
			m_AddAttributeValuesDefault = new ProcedureElement();
			m_AddAttributeValuesDefault.Parent = this;
			m_AddAttributeValueDefault = new ProcedureElement();
			m_AddAttributeValueDefault.Parent = this;
			m_UpdateAttributesValues = new ProcedureElement();
			m_UpdateAttributesValues.Parent = this;
			m_UpdateAttributeValue = new ProcedureElement();
			m_UpdateAttributeValue.Parent = this;
			m_ReturnAttributeValues = new ProcedureElement();
			m_ReturnAttributeValues.Parent = this;
			m_UpdateFormulaAttributesValues = new ProcedureElement();
			m_UpdateFormulaAttributesValues.Parent = this;
			m_ReturnFormulaAttributeValue = new ProcedureElement();
			m_ReturnFormulaAttributeValue.Parent = this;
			m_UpdateDefaultAttributesValues = new ProcedureElement();
			m_UpdateDefaultAttributesValues.Parent = this;
			m_ValidatePendingAttributeValue = new ProcedureElement();
			m_ValidatePendingAttributeValue.Parent = this;
			m_UpdateAttributeDate = new ProcedureElement();
			m_UpdateAttributeDate.Parent = this;
			m_UpdateAttributeMemo = new ProcedureElement();
			m_UpdateAttributeMemo.Parent = this;
			m_UpdateAttributeNumericDecimals = new ProcedureElement();
			m_UpdateAttributeNumericDecimals.Parent = this;
			m_UpdateAttributeNumericInteger = new ProcedureElement();
			m_UpdateAttributeNumericInteger.Parent = this;
			m_UpdateAttributeString = new ProcedureElement();
			m_UpdateAttributeString.Parent = this;
			m_ProcessOnAfterComplete = new ProcedureElement();
			m_ProcessOnAfterComplete.Parent = this;
			m_ProcessConfirm = new ProcedureElement();
			m_ProcessConfirm.Parent = this;
			
		}

		/// <summary>
		/// Delegates to the owning PXOAVInstance through the interface. While Parent is still null
		/// this throws NullReferenceException, which also affects the lazy lookup in
		/// ParentTransaction.
		/// </summary>
		public PXOAVInstance Instance
		{
			get { return ((IPXOAVInstanceElement)Parent).Instance; }
		}

		public PXOAVInstance Parent
		{
			get { return m_Parent; }
			internal set { m_Parent = value; }
		}

		/// <summary>
		/// Explicit interface implementation, so code holding the interface sees the same owner as
		/// the typed Parent property.
		/// </summary>
		IPXOAVInstanceElement IPXOAVInstanceElement.Parent
		{
			get { return Parent; }
		}

		internal string ElementName
		{
			get { return m_ElementName; }
		}

		public Artech.Genexus.Common.Objects.Transaction ParentTransaction
		{
			// Lazy resolution: after LoadFrom only the reference is known, so the first read looks
			// the object up in Instance.Model and caches it. If the lookup yields null, the cache
			// stays null and the next read tries again.
			get
			{
				if (m_ParentTransaction == null && m_ParentTransactionReference != null)
				{
					// The cast throws InvalidCastException if the reference resolves to an object
					// that is not a Transaction.
					m_ParentTransaction = (Transaction) m_ParentTransactionReference.GetKBObject(Instance.Model);
				}

				return m_ParentTransaction;
			}
			// Replaces the object and its reference together, and null clears both. The default
			// flag is cleared in every case, including when null is assigned.
			set
			{
				m_ParentTransaction = value;
				m_ParentTransactionReference = (value != null) ? new KBObjectReference(value) : null;
				m_IsParentTransactionDefault = false;
			}
		}

		/// <summary>
		/// Reading this may trigger the lazy lookup above, so it needs Parent set when only a
		/// reference is held. It returns null when no transaction is set or one cannot be resolved.
		/// </summary>
		public string ParentTransactionName
		{
			get 
			{ 
				if (ParentTransaction != null)
					return ParentTransaction.Name;
				return null;
			}
		}

		/// <summary>
		/// An empty string assigned here counts as non-default and is written by SaveTo, unlike the
		/// identical empty value left by Initialize. AttributesPrefix below follows the same rule.
		/// </summary>
		public string TransactionPrefix
		{
			get { return m_TransactionPrefix; }
			set { m_TransactionPrefix = value; m_IsTransactionPrefixDefault = false; }
		}

		public string AttributesPrefix
		{
			get { return m_AttributesPrefix; }
			set { m_AttributesPrefix = value; m_IsAttributesPrefixDefault = false; }
		}

		/// <summary>
		/// Every child setter follows one rule: null throws ArgumentNullException, and the accepted
		/// element is re-parented to this object, so a child taken from another
		/// ValuesTransactionElement now points here. LoadFrom and Clone assign through these
		/// setters to get that linking.
		/// </summary>
		public TransactionElement ValuesWRITransaction
		{
			get { return m_ValuesWRITransaction; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");

				m_ValuesWRITransaction = value;
				m_ValuesWRITransaction.Parent = this;
			}
		}

		public TransactionElement ValuesWORITransaction
		{
			get { return m_ValuesWORITransaction; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");

				m_ValuesWORITransaction = value;
				m_ValuesWORITransaction.Parent = this;
			}
		}

		public EditorWebpanelElement Editor
		{
			get { return m_Editor; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");

				m_Editor = value;
				m_Editor.Parent = this;
			}
		}

		public ProcedureElement DeleteAttributesValues
		{
			get { return m_DeleteAttributesValues; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");

				m_DeleteAttributesValues = value;
				m_DeleteAttributesValues.Parent = this;
			}
		}

		public ProcedureElement DeleteAttributeValues
		{
			get { return m_DeleteAttributeValues; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");

				m_DeleteAttributeValues = value;
				m_DeleteAttributeValues.Parent = this;
			}
		}

		public ProcedureElement DeleteAttributeValue
		{
			get { return m_DeleteAttributeValue; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");

				m_DeleteAttributeValue = value;
				m_DeleteAttributeValue.Parent = this;
			}
		}

		public ProcedureElement AddAttributeValue
		{
			get { return m_AddAttributeValue; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");

				m_AddAttributeValue = value;
				m_AddAttributeValue.Parent = this;
			}
		}

		public ProcedureElement AddAttributeString
		{
			get { return m_AddAttributeString; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");

				m_AddAttributeString = value;
				m_AddAttributeString.Parent = this;
			}
		}

		public ProcedureElement AddAttributeMemo
		{
			get { return m_AddAttributeMemo; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");

				m_AddAttributeMemo = value;
				m_AddAttributeMemo.Parent = this;
			}
		}

		public ProcedureElement AddAttributeBlob
		{
			get { return m_AddAttributeBlob; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");

				m_AddAttributeBlob = value;
				m_AddAttributeBlob.Parent = this;
			}
		}

		public ProcedureElement AddAttributeValuesDefault
		{
			get { return m_AddAttributeValuesDefault; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");

				m_AddAttributeValuesDefault = value;
				m_AddAttributeValuesDefault.Parent = this;
			}
		}

		public ProcedureElement AddAttributeValueDefault
		{
			get { return m_AddAttributeValueDefault; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");

				m_AddAttributeValueDefault = value;
				m_AddAttributeValueDefault.Parent = this;
			}
		}

		public ProcedureElement UpdateAttributesValues
		{
			get { return m_UpdateAttributesValues; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");

				m_UpdateAttributesValues = value;
				m_UpdateAttributesValues.Parent = this;
			}
		}

		public ProcedureElement UpdateAttributeValue
		{
			get { return m_UpdateAttributeValue; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");

				m_UpdateAttributeValue = value;
				m_UpdateAttributeValue.Parent = this;
			}
		}

		public ProcedureElement ReturnAttributeValues
		{
			get { return m_ReturnAttributeValues; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");

				m_ReturnAttributeValues = value;
				m_ReturnAttributeValues.Parent = this;
			}
		}

		public ProcedureElement UpdateFormulaAttributesValues
		{
			get { return m_UpdateFormulaAttributesValues; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");

				m_UpdateFormulaAttributesValues = value;
				m_UpdateFormulaAttributesValues.Parent = this;
			}
		}

		public ProcedureElement ReturnFormulaAttributeValue
		{
			get { return m_ReturnFormulaAttributeValue; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");

				m_ReturnFormulaAttributeValue = value;
				m_ReturnFormulaAttributeValue.Parent = this;
			}
		}

		public ProcedureElement UpdateDefaultAttributesValues
		{
			get { return m_UpdateDefaultAttributesValues; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");

				m_UpdateDefaultAttributesValues = value;
				m_UpdateDefaultAttributesValues.Parent = this;
			}
		}

		public ProcedureElement ValidatePendingAttributeValue
		{
			get { return m_ValidatePendingAttributeValue; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");

				m_ValidatePendingAttributeValue = value;
				m_ValidatePendingAttributeValue.Parent = this;
			}
		}

		public ProcedureElement UpdateAttributeDate
		{
			get { return m_UpdateAttributeDate; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");

				m_UpdateAttributeDate = value;
				m_UpdateAttributeDate.Parent = this;
			}
		}

		public ProcedureElement UpdateAttributeMemo
		{
			get { return m_UpdateAttributeMemo; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");

				m_UpdateAttributeMemo = value;
				m_UpdateAttributeMemo.Parent = this;
			}
		}

		public ProcedureElement UpdateAttributeNumericDecimals
		{
			get { return m_UpdateAttributeNumericDecimals; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");

				m_UpdateAttributeNumericDecimals = value;
				m_UpdateAttributeNumericDecimals.Parent = this;
			}
		}

		public ProcedureElement UpdateAttributeNumericInteger
		{
			get { return m_UpdateAttributeNumericInteger; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");

				m_UpdateAttributeNumericInteger = value;
				m_UpdateAttributeNumericInteger.Parent = this;
			}
		}

		public ProcedureElement UpdateAttributeString
		{
			get { return m_UpdateAttributeString; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");

				m_UpdateAttributeString = value;
				m_UpdateAttributeString.Parent = this;
			}
		}

		public ProcedureElement ProcessOnAfterComplete
		{
			get { return m_ProcessOnAfterComplete; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");

				m_ProcessOnAfterComplete = value;
				m_ProcessOnAfterComplete.Parent = this;
			}
		}

		public ProcedureElement ProcessConfirm
		{
			get { return m_ProcessConfirm; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");

				m_ProcessConfirm = value;
				m_ProcessConfirm.Parent = this;
			}
		}

		
		#region Serializataion & Persistence Methods

		/// <summary>
		/// Rebuilds this object from a stored element. It checks the element's Type, resets through
		/// Initialize, then reads the name, the attributes and the children. Parent survives
		/// because Initialize does not touch it.
		/// </summary>
		internal void LoadFrom(PatternInstanceElement element)
		{
			if (element == null)
				throw new ArgumentNullException("element");

			// Only elements whose Type is exactly "ValuesTransaction" are accepted. Anything else
			// throws PatternInstanceException before any state changes, so a rejected load leaves
			// the previous values in place.
			if (element.Type != "ValuesTransaction")
				throw new PatternInstanceException(string.Format("Objects of class '{0}' can only be loaded from elements of type '{1}'",
					GetType().FullName, "ValuesTransaction"));

			// The reset sits after the type check and before any reading, so values the stored
			// element lacks take their defaults instead of leftovers from an earlier load.
			Initialize();
			// The name comes from the element itself rather than from its attributes, and SaveTo
			// does not write it back.
			m_ElementName = element.Name;
			// Only the reference is read here. The Transaction object stays null until
			// ParentTransaction is first read, which then needs Parent to reach Instance.Model.
			m_ParentTransactionReference = element.Attributes.GetPropertyValue<KBObjectReference>("parentTransactionReference");
			m_IsParentTransactionDefault = element.Attributes.IsPropertyDefault("parentTransaction");

			// Pairing each value with IsPropertyDefault carries the stored default state forward
			// into SaveTo, which writes only values flagged as non-default.
			m_TransactionPrefix = element.Attributes.GetPropertyValue<string>("transactionPrefix");
			m_IsTransactionPrefixDefault = element.Attributes.IsPropertyDefault("transactionPrefix");

			m_AttributesPrefix = element.Attributes.GetPropertyValue<string>("attributesPrefix");
			m_IsAttributesPrefixDefault = element.Attributes.IsPropertyDefault("attributesPrefix");


			// Children are matched by Name; each is loaded into a new element and then assigned
			// through its property setter, which links its Parent. Names not listed are ignored
			// without error, and if a name occurs twice the later child replaces the earlier one.
			foreach (PatternInstanceElement instance in element.Children)
			{
				switch (instance.Name)
				{
					case "ValuesWRITransaction":
						TransactionElement valuesWRITransaction = new TransactionElement();
						// Loading happens before assignment, so if the child's LoadFrom throws,
						// the field still holds the fresh element created by Initialize.
						valuesWRITransaction.LoadFrom(instance);
						ValuesWRITransaction = valuesWRITransaction;
						break;

					case "ValuesWORITransaction":
						TransactionElement valuesWORITransaction = new TransactionElement();
						valuesWORITransaction.LoadFrom(instance);
						ValuesWORITransaction = valuesWORITransaction;
						break;

					case "Editor":
						EditorWebpanelElement editor = new EditorWebpanelElement();
						editor.LoadFrom(instance);
						Editor = editor;
						break;

					case "DeleteAttributesValues":
						ProcedureElement deleteAttributesValues = new ProcedureElement();
						deleteAttributesValues.LoadFrom(instance);
						DeleteAttributesValues = deleteAttributesValues;
						break;

					case "DeleteAttributeValues":
						ProcedureElement deleteAttributeValues = new ProcedureElement();
						deleteAttributeValues.LoadFrom(instance);
						DeleteAttributeValues = deleteAttributeValues;
						break;

					case "DeleteAttributeValue":
						ProcedureElement deleteAttributeValue = new ProcedureElement();
						deleteAttributeValue.LoadFrom(instance);
						DeleteAttributeValue = deleteAttributeValue;
						break;

					case "AddAttributeValue":
						ProcedureElement addAttributeValue = new ProcedureElement();
						addAttributeValue.LoadFrom(instance);
						AddAttributeValue = addAttributeValue;
						break;

					case "AddAttributeString":
						ProcedureElement addAttributeString = new ProcedureElement();
						addAttributeString.LoadFrom(instance);
						AddAttributeString = addAttributeString;
						break;

					case "AddAttributeMemo":
						ProcedureElement addAttributeMemo = new ProcedureElement();
						addAttributeMemo.LoadFrom(instance);
						AddAttributeMemo = addAttributeMemo;
						break;

					case "AddAttributeBlob":
						ProcedureElement addAttributeBlob = new ProcedureElement();
						addAttributeBlob.LoadFrom(instance);
						AddAttributeBlob = addAttributeBlob;
						break;

					case "AddAttributeValuesDefault":
						ProcedureElement addAttributeValuesDefault = new ProcedureElement();
						addAttributeValuesDefault.LoadFrom(instance);
						AddAttributeValuesDefault = addAttributeValuesDefault;
						break;

					case "AddAttributeValueDefault":
						ProcedureElement addAttributeValueDefault = new ProcedureElement();
						addAttributeValueDefault.LoadFrom(instance);
						AddAttributeValueDefault = addAttributeValueDefault;
						break;

					case "UpdateAttributesValues":
						ProcedureElement updateAttributesValues = new ProcedureElement();
						updateAttributesValues.LoadFrom(instance);
						UpdateAttributesValues = updateAttributesValues;
						break;

					case "UpdateAttributeValue":
						ProcedureElement updateAttributeValue = new ProcedureElement();
						updateAttributeValue.LoadFrom(instance);
						UpdateAttributeValue = updateAttributeValue;
						break;

					case "ReturnAttributeValues":
						ProcedureElement returnAttributeValues = new ProcedureElement();
						returnAttributeValues.LoadFrom(instance);
						ReturnAttributeValues = returnAttributeValues;
						break;

					case "UpdateFormulaAttributesValues":
						ProcedureElement updateFormulaAttributesValues = new ProcedureElement();
						updateFormulaAttributesValues.LoadFrom(instance);
						UpdateFormulaAttributesValues = updateFormulaAttributesValues;
						break;

					case "ReturnFormulaAttributeValue":
						ProcedureElement returnFormulaAttributeValue = new ProcedureElement();
						returnFormulaAttributeValue.LoadFrom(instance);
						ReturnFormulaAttributeValue = returnFormulaAttributeValue;
						break;

					case "UpdateDefaultAttributesValues":
						ProcedureElement updateDefaultAttributesValues = new ProcedureElement();
						updateDefaultAttributesValues.LoadFrom(instance);
						UpdateDefaultAttributesValues = updateDefaultAttributesValues;
						break;

					case "ValidatePendingAttributeValue":
						ProcedureElement validatePendingAttributeValue = new ProcedureElement();
						validatePendingAttributeValue.LoadFrom(instance);
						ValidatePendingAttributeValue = validatePendingAttributeValue;
						break;

					case "UpdateAttributeDate":
						ProcedureElement updateAttributeDate = new ProcedureElement();
						updateAttributeDate.LoadFrom(instance);
						UpdateAttributeDate = updateAttributeDate;
						break;

					case "UpdateAttributeMemo":
						ProcedureElement updateAttributeMemo = new ProcedureElement();
						updateAttributeMemo.LoadFrom(instance);
						UpdateAttributeMemo = updateAttributeMemo;
						break;

					case "UpdateAttributeNumericDecimals":
						ProcedureElement updateAttributeNumericDecimals = new ProcedureElement();
						updateAttributeNumericDecimals.LoadFrom(instance);
						UpdateAttributeNumericDecimals = updateAttributeNumericDecimals;
						break;

					case "UpdateAttributeNumericInteger":
						ProcedureElement updateAttributeNumericInteger = new ProcedureElement();
						updateAttributeNumericInteger.LoadFrom(instance);
						UpdateAttributeNumericInteger = updateAttributeNumericInteger;
						break;

					case "UpdateAttributeString":
						ProcedureElement updateAttributeString = new ProcedureElement();
						updateAttributeString.LoadFrom(instance);
						UpdateAttributeString = updateAttributeString;
						break;

					case "ProcessOnAfterComplete":
						ProcedureElement processOnAfterComplete = new ProcedureElement();
						processOnAfterComplete.LoadFrom(instance);
						ProcessOnAfterComplete = processOnAfterComplete;
						break;

					case "ProcessConfirm":
						ProcedureElement processConfirm = new ProcedureElement();
						processConfirm.LoadFrom(instance);
						ProcessConfirm = processConfirm;
						break;


				}
			}  // for each element
		}

		/// <summary>
		/// Writes this object into a stored element of Type "ValuesTransaction". The three
		/// attributes go through SaveAttribute, then each child goes into the same-named entry of
		/// element.Children, mirroring the names LoadFrom reads. ElementName is not written.
		/// </summary>
		internal void SaveTo(PatternInstanceElement element)
		{
			if (element == null)
				throw new ArgumentNullException("element");

			// Same type check as LoadFrom, done before the target element is touched.
			if (element.Type != "ValuesTransaction")
				throw new PatternInstanceException(string.Format("Objects of class '{0}' can only be saved to elements of type '{1}'",
					GetType().FullName, "ValuesTransaction"));


			element.Initialize();

			// Default-flagged or null values are skipped. For example, a TransactionPrefix that
			// was never set keeps its flag true and is not written, while one set to "" is written
			// as "".
			SaveAttribute(element, "parentTransactionReference", m_ParentTransactionReference, m_IsParentTransactionDefault);
			SaveAttribute(element, "transactionPrefix", m_TransactionPrefix, m_IsTransactionPrefixDefault);
			SaveAttribute(element, "attributesPrefix", m_AttributesPrefix, m_IsAttributesPrefixDefault);
			if (m_ValuesWRITransaction != null)
			{
				// The child entry is looked up by the same name LoadFrom switches on. Renaming it
				// on one side only would break the round trip, since LoadFrom silently ignores
				// unknown names.
				PatternInstanceElement valuesWRITransaction = element.Children["ValuesWRITransaction"];
				m_ValuesWRITransaction.SaveTo(valuesWRITransaction);
			}

			if (m_ValuesWORITransaction != null)
			{
				PatternInstanceElement valuesWORITransaction = element.Children["ValuesWORITransaction"];
				m_ValuesWORITransaction.SaveTo(valuesWORITransaction);
			}

			if (m_Editor != null)
			{
				PatternInstanceElement editor = element.Children["Editor"];
				m_Editor.SaveTo(editor);
			}

			if (m_DeleteAttributesValues != null)
			{
				PatternInstanceElement deleteAttributesValues = element.Children["DeleteAttributesValues"];
				m_DeleteAttributesValues.SaveTo(deleteAttributesValues);
			}

			if (m_DeleteAttributeValues != null)
			{
				PatternInstanceElement deleteAttributeValues = element.Children["DeleteAttributeValues"];
				m_DeleteAttributeValues.SaveTo(deleteAttributeValues);
			}

			if (m_DeleteAttributeValue != null)
			{
				PatternInstanceElement deleteAttributeValue = element.Children["DeleteAttributeValue"];
				m_DeleteAttributeValue.SaveTo(deleteAttributeValue);
			}

			if (m_AddAttributeValue != null)
			{
				PatternInstanceElement addAttributeValue = element.Children["AddAttributeValue"];
				m_AddAttributeValue.SaveTo(addAttributeValue);
			}

			if (m_AddAttributeString != null)
			{
				PatternInstanceElement addAttributeString = element.Children["AddAttributeString"];
				m_AddAttributeString.SaveTo(addAttributeString);
			}

			if (m_AddAttributeMemo != null)
			{
				PatternInstanceElement addAttributeMemo = element.Children["AddAttributeMemo"];
				m_AddAttributeMemo.SaveTo(addAttributeMemo);
			}

			if (m_AddAttributeBlob != null)
			{
				PatternInstanceElement addAttributeBlob = element.Children["AddAttributeBlob"];
				m_AddAttributeBlob.SaveTo(addAttributeBlob);
			}

			if (m_AddAttributeValuesDefault != null)
			{
				PatternInstanceElement addAttributeValuesDefault = element.Children["AddAttributeValuesDefault"];
				m_AddAttributeValuesDefault.SaveTo(addAttributeValuesDefault);
			}

			if (m_AddAttributeValueDefault != null)
			{
				PatternInstanceElement addAttributeValueDefault = element.Children["AddAttributeValueDefault"];
				m_AddAttributeValueDefault.SaveTo(addAttributeValueDefault);
			}

			if (m_UpdateAttributesValues != null)
			{
				PatternInstanceElement updateAttributesValues = element.Children["UpdateAttributesValues"];
				m_UpdateAttributesValues.SaveTo(updateAttributesValues);
			}

			if (m_UpdateAttributeValue != null)
			{
				PatternInstanceElement updateAttributeValue = element.Children["UpdateAttributeValue"];
				m_UpdateAttributeValue.SaveTo(updateAttributeValue);
			}

			if (m_ReturnAttributeValues != null)
			{
				PatternInstanceElement returnAttributeValues = element.Children["ReturnAttributeValues"];
				m_ReturnAttributeValues.SaveTo(returnAttributeValues);
			}

			if (m_UpdateFormulaAttributesValues != null)
			{
				PatternInstanceElement updateFormulaAttributesValues = element.Children["UpdateFormulaAttributesValues"];
				m_UpdateFormulaAttributesValues.SaveTo(updateFormulaAttributesValues);
			}

			if (m_ReturnFormulaAttributeValue != null)
			{
				PatternInstanceElement returnFormulaAttributeValue = element.Children["ReturnFormulaAttributeValue"];
				m_ReturnFormulaAttributeValue.SaveTo(returnFormulaAttributeValue);
			}

			if (m_UpdateDefaultAttributesValues != null)
			{
				PatternInstanceElement updateDefaultAttributesValues = element.Children["UpdateDefaultAttributesValues"];
				m_UpdateDefaultAttributesValues.SaveTo(updateDefaultAttributesValues);
			}

			if (m_ValidatePendingAttributeValue != null)
			{
				PatternInstanceElement validatePendingAttributeValue = element.Children["ValidatePendingAttributeValue"];
				m_ValidatePendingAttributeValue.SaveTo(validatePendingAttributeValue);
			}

			if (m_UpdateAttributeDate != null)
			{
				PatternInstanceElement updateAttributeDate = element.Children["UpdateAttributeDate"];
				m_UpdateAttributeDate.SaveTo(updateAttributeDate);
			}

			if (m_UpdateAttributeMemo != null)
			{
				PatternInstanceElement updateAttributeMemo = element.Children["UpdateAttributeMemo"];
				m_UpdateAttributeMemo.SaveTo(updateAttributeMemo);
			}

			if (m_UpdateAttributeNumericDecimals != null)
			{
				PatternInstanceElement updateAttributeNumericDecimals = element.Children["UpdateAttributeNumericDecimals"];
				m_UpdateAttributeNumericDecimals.SaveTo(updateAttributeNumericDecimals);
			}

			if (m_UpdateAttributeNumericInteger != null)
			{
				PatternInstanceElement updateAttributeNumericInteger = element.Children["UpdateAttributeNumericInteger"];
				m_UpdateAttributeNumericInteger.SaveTo(updateAttributeNumericInteger);
			}

			if (m_UpdateAttributeString != null)
			{
				PatternInstanceElement updateAttributeString = element.Children["UpdateAttributeString"];
				m_UpdateAttributeString.SaveTo(updateAttributeString);
			}

			if (m_ProcessOnAfterComplete != null)
			{
				PatternInstanceElement processOnAfterComplete = element.Children["ProcessOnAfterComplete"];
				m_ProcessOnAfterComplete.SaveTo(processOnAfterComplete);
			}

			if (m_ProcessConfirm != null)
			{
				PatternInstanceElement processConfirm = element.Children["ProcessConfirm"];
				m_ProcessConfirm.SaveTo(processConfirm);
			}

		}

		/// <summary>
		/// Writes a value only when it was explicitly set and is not null. For example, a parent
		/// transaction set to null has its flag cleared yet still produces no attribute.
		/// </summary>
		private void SaveAttribute(PatternInstanceElement element, string attName, object attValue, bool isAttDefault)
		{
			if (!isAttDefault && attValue != null)
				element.Attributes[attName] = attValue;
		}

		#endregion

		/// <summary>
		/// Builds a detached copy: the copy has no Parent, its ElementName stays "&lt;Unknown&gt;",
		/// and each child is cloned and re-parented to the copy by the setters. Because values are
		/// copied through property setters, all three default flags in the copy become false. A
		/// fresh element's empty prefixes are therefore saved as "" after cloning, while a null
		/// parent transaction is still skipped.
		/// </summary>
		public ValuesTransactionElement Clone()
		{
			ValuesTransactionElement other = new ValuesTransactionElement();
			// Reading ParentTransaction here may trigger the lazy lookup, which needs this
			// object's Parent when only a reference is held. The copy then gets a new reference
			// built from the resolved object.
			other.ParentTransaction = ParentTransaction;
			other.TransactionPrefix = TransactionPrefix;
			other.AttributesPrefix = AttributesPrefix;

			// Children are read through their properties without null checks. The setters' null
			// rule and Initialize keep each of them set.
			other.ValuesWRITransaction = ValuesWRITransaction.Clone();
			other.ValuesWORITransaction = ValuesWORITransaction.Clone();
			other.Editor = this.Editor.Clone();
			other.DeleteAttributesValues = DeleteAttributesValues.Clone();
			other.DeleteAttributeValues = DeleteAttributeValues.Clone();
			other.DeleteAttributeValue = DeleteAttributeValue.Clone();
			other.AddAttributeValue = AddAttributeValue.Clone();
			other.AddAttributeString = AddAttributeString.Clone();
			other.AddAttributeMemo = AddAttributeMemo.Clone();
			other.AddAttributeBlob = AddAttributeBlob.Clone();
			other.AddAttributeValuesDefault = AddAttributeValuesDefault.Clone();
			other.AddAttributeValueDefault = AddAttributeValueDefault.Clone();
			other.UpdateAttributesValues = UpdateAttributesValues.Clone();
			other.UpdateAttributeValue = UpdateAttributeValue.Clone();
			other.ReturnAttributeValues = ReturnAttributeValues.Clone();
			other.UpdateFormulaAttributesValues = UpdateFormulaAttributesValues.Clone();
			other.ReturnFormulaAttributeValue = ReturnFormulaAttributeValue.Clone();
			other.UpdateDefaultAttributesValues = UpdateDefaultAttributesValues.Clone();
			other.ValidatePendingAttributeValue = ValidatePendingAttributeValue.Clone();
			other.UpdateAttributeDate = UpdateAttributeDate.Clone();
			other.UpdateAttributeMemo = UpdateAttributeMemo.Clone();
			other.UpdateAttributeNumericDecimals = UpdateAttributeNumericDecimals.Clone();
			other.UpdateAttributeNumericInteger = UpdateAttributeNumericInteger.Clone();
			other.UpdateAttributeString = UpdateAttributeString.Clone();
			other.ProcessOnAfterComplete = ProcessOnAfterComplete.Clone();
			other.ProcessConfirm = ProcessConfirm.Clone();
			return other;
		}

		/// <summary>
		/// The interface version returns the same typed copy, so callers holding the interface get
		/// an identical result.
		/// </summary>
		IPXOAVInstanceElement IPXOAVInstanceElement.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Resolves a path of child names one segment per level. The first segment is parsed into a
		/// name and an index, removed from the list, and the rest is passed to the matching child.
		/// The list is modified in place, so callers should not reuse it afterwards. An empty list
		/// returns this object.
		/// </summary>
		internal object GetElement(List<string> path)
		{
			if (path.Count == 0)
				return this;

			string childName;
			int childIndex;
			// Only the parsed name drives the switch below, since each child name maps to exactly
			// one element at this level.
			PXOAVInstance.ParseChildPath(path[0], out childName, out childIndex);
			// Removing the head before delegating lets each child see its own path starting at
			// index 0. For example, ["Editor", "X"] becomes ["X"] and is handed to
			// Editor.GetElement.
			path.RemoveAt(0);

			switch (childName)
			{
				case "ValuesWRITransaction":
					if (ValuesWRITransaction != null)
						return ValuesWRITransaction.GetElement(path);
					break;

				case "ValuesWORITransaction":
					if (ValuesWORITransaction != null)
						return ValuesWORITransaction.GetElement(path);
					break;

				case "Editor":
					if (Editor != null)
						return Editor.GetElement(path);
					break;

				case "DeleteAttributesValues":
					if (DeleteAttributesValues != null)
						return DeleteAttributesValues.GetElement(path);
					break;

				case "DeleteAttributeValues":
					if (DeleteAttributeValues != null)
						return DeleteAttributeValues.GetElement(path);
					break;

				case "DeleteAttributeValue":
					if (DeleteAttributeValue != null)
						return DeleteAttributeValue.GetElement(path);
					break;

				case "AddAttributeValue":
					if (AddAttributeValue != null)
						return AddAttributeValue.GetElement(path);
					break;

				case "AddAttributeString":
					if (AddAttributeString != null)
						return AddAttributeString.GetElement(path);
					break;

				case "AddAttributeMemo":
					if (AddAttributeMemo != null)
						return AddAttributeMemo.GetElement(path);
					break;

				case "AddAttributeBlob":
					if (AddAttributeBlob != null)
						return AddAttributeBlob.GetElement(path);
					break;

				case "AddAttributeValuesDefault":
					if (AddAttributeValuesDefault != null)
						return AddAttributeValuesDefault.GetElement(path);
					break;

				case "AddAttributeValueDefault":
					if (AddAttributeValueDefault != null)
						return AddAttributeValueDefault.GetElement(path);
					break;

				case "UpdateAttributesValues":
					if (UpdateAttributesValues != null)
						return UpdateAttributesValues.GetElement(path);
					break;

				case "UpdateAttributeValue":
					if (UpdateAttributeValue != null)
						return UpdateAttributeValue.GetElement(path);
					break;

				case "ReturnAttributeValues":
					if (ReturnAttributeValues != null)
						return ReturnAttributeValues.GetElement(path);
					break;

				case "UpdateFormulaAttributesValues":
					if (UpdateFormulaAttributesValues != null)
						return UpdateFormulaAttributesValues.GetElement(path);
					break;

				case "ReturnFormulaAttributeValue":
					if (ReturnFormulaAttributeValue != null)
						return ReturnFormulaAttributeValue.GetElement(path);
					break;

				case "UpdateDefaultAttributesValues":
					if (UpdateDefaultAttributesValues != null)
						return UpdateDefaultAttributesValues.GetElement(path);
					break;

				case "ValidatePendingAttributeValue":
					if (ValidatePendingAttributeValue != null)
						return ValidatePendingAttributeValue.GetElement(path);
					break;

				case "UpdateAttributeDate":
					if (UpdateAttributeDate != null)
						return UpdateAttributeDate.GetElement(path);
					break;

				case "UpdateAttributeMemo":
					if (UpdateAttributeMemo != null)
						return UpdateAttributeMemo.GetElement(path);
					break;

				case "UpdateAttributeNumericDecimals":
					if (UpdateAttributeNumericDecimals != null)
						return UpdateAttributeNumericDecimals.GetElement(path);
					break;

				case "UpdateAttributeNumericInteger":
					if (UpdateAttributeNumericInteger != null)
						return UpdateAttributeNumericInteger.GetElement(path);
					break;

				case "UpdateAttributeString":
					if (UpdateAttributeString != null)
						return UpdateAttributeString.GetElement(path);
					break;

				case "ProcessOnAfterComplete":
					if (ProcessOnAfterComplete != null)
						return ProcessOnAfterComplete.GetElement(path);
					break;

				case "ProcessConfirm":
					if (ProcessConfirm != null)
						return ProcessConfirm.GetElement(path);
					break;

				// Unknown names throw rather than returning null, so a null result from this
				// method means a known child was null, not that the path was bad.
				default:
					throw new PatternInstanceException(string.Format("Child '{0}' not found in '{1}'.", childName, GetType()));
			}

			// Reached only when the named child is null, because every known case either returns
			// or breaks here.
			return null;
		}

		/// <summary>
		/// Reads ParentTransactionName, which may resolve the reference and so needs Parent. With
		/// no transaction, string.Format renders the null as empty, giving "Values Based On: ".
		/// </summary>
		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.CurrentCulture, "Values Based On: {0}", this.ParentTransactionName);
		}

		/// <summary>
		/// Returns "&lt;Unknown&gt;" until LoadFrom has set the name from a stored element; a Clone
		/// also reports "&lt;Unknown&gt;".
		/// </summary>
		public string ObjectName
		{
			get { return ElementName; }
		}
	}
}
