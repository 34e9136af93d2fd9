/*
 * Stands for one transaction entry; it carries no settings of its own, only the name of the
 * element it was loaded from, and saving merely clears the target element of type "Transaction".
 * The remaining methods build generated object names from the prefixes of a given PXOAVInstance.
 * They pass those prefixes through GlobalOAVConfig.Config.Suffix under fixed keys.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Artech.Common.Collections;
using Artech.Common.Properties;
using SyriVia.Patterns.PXOAV.Helpers;
namespace SyriVia.Patterns.PXOAV
{
	/// <summary>
	/// Transaction to process
	/// </summary>
    public class TransactionElement : IPXOAVInstanceElement
    {
        protected string m_ElementName;
        private IPXOAVInstanceElement m_Parent;

		public TransactionElement()
		{
			Initialize();
		}

		public void Initialize()
		{
			m_ElementName = "<Unknown>";
		}

        public PXOAVInstance Instance { get { return Parent.Instance; } }

        public IPXOAVInstanceElement Parent
        {
            get { return m_Parent; }
            internal set { m_Parent = value; }
        }
        IPXOAVInstanceElement IPXOAVInstanceElement.Parent { get { return Parent; } }

        internal string ElementName
        {
            get { return m_ElementName; }
        }

		internal void LoadFrom(Artech.Packages.Patterns.Objects.PatternInstanceElement element)
		{
			if (element == null)
				throw new System.ArgumentNullException("element");

            if (element.Type != "Transaction")
                throw new Artech.Packages.Patterns.PatternInstanceException(string.Format("Objects of class '{0}' can only be loaded from elements of type '{1}'", this.GetType().FullName, "Transaction")); 

			Initialize();

			m_ElementName = element.Name;
		}

		internal void SaveTo(Artech.Packages.Patterns.Objects.PatternInstanceElement element)
		{
			if (element == null)
				throw new System.ArgumentNullException("element");

			if (element.Type != "Transaction")
                throw new Artech.Packages.Patterns.PatternInstanceException(string.Format("Objects of class '{0}' can only be saved to elements of type '{1}'", this.GetType().FullName, "Transaction")); 

			// With no settings to write, saving leaves the element empty.
			element.Initialize();
		}

		private void SaveAttribute(Artech.Packages.Patterns.Objects.PatternInstanceElement element, string attName, object attValue, bool isAttDefault)
		{
			if (!isAttDefault && attValue != null)
				element.Attributes[attName] = attValue;
		}

		public TransactionElement Clone()
		{
			// Returns a fresh element, so the copy has ElementName "<Unknown>" and no parent.
			return new TransactionElement();
		}
		IPXOAVInstanceElement IPXOAVInstanceElement.Clone()
		{
			return this.Clone();
		}
		#region GetElement
		internal object GetElement(System.Collections.Generic.List<string> path)
		{
			if (path.Count == 0)
				return this;

			string name = path[0];

			throw new Artech.Packages.Patterns.PatternInstanceException(string.Format("Child '{0}' not found in '{1}'.", name, this.GetType()));
		}
		#endregion
		public override string ToString()
		{
			// For example, an element loaded from one named "Orders" returns "Transaction:
			// Orders".
			return string.Format(CultureInfo.CurrentCulture, "Transaction: {0}", ElementName);
		}

        /// <summary>
        /// Name of the Transaction to be executed
        /// </summary>
        public string ObjectName
        {
            get
            {
                // Computed on each read by ObjectNames.TransactionName from this element.
                return ObjectNames.TransactionName(this);
            }
        }

        public string ObjectNameSbtAttributeName(PXOAVInstance pxInstance)
        {
            // Uses the argument, not this element's Instance, and concatenates two results: the
            // Definition prefix passed through Suffix under "DefinitionAttributes", followed by
            // SystemAttributePrefix for "OAVAttribute"; a null argument throws
            // NullReferenceException.
            return GlobalOAVConfig.Config.Suffix("DefinitionAttributes", pxInstance.Definition.AttributesPrefix) + GlobalOAVConfig.Config.SystemAttributePrefix("OAVAttribute");
        }

        public string ObjectNameSbtValidationName(PXOAVInstance pxInstance)
        {
            // This is the first step shared by the definition-based names: the Definition prefix
            // is suffixed under "DefinitionAttributes", and that result is suffixed again under a
            // group key.
            string definition = GlobalOAVConfig.Config.Suffix("DefinitionAttributes", pxInstance.Definition.AttributesPrefix);
            return GlobalOAVConfig.Config.Suffix("SubtypeGroupValidation", definition);
        }

        public string ObjectNameSbtDefinitionDynamicReadOnlyName(PXOAVInstance pxInstance)
        {
            // Differs from the validation name only in the second key,
            // "SubtypeGroupDynamicReadOnly".
            string definition = GlobalOAVConfig.Config.Suffix("DefinitionAttributes", pxInstance.Definition.AttributesPrefix);
            return GlobalOAVConfig.Config.Suffix("SubtypeGroupDynamicReadOnly", definition);
        }

        public string ObjectNameSbtDefinitionDefaultName(PXOAVInstance pxInstance)
        {
            // Applies the second key "SubtypeGroupDefault" to the same suffixed definition prefix.
            string definition = GlobalOAVConfig.Config.Suffix("DefinitionAttributes", pxInstance.Definition.AttributesPrefix);
            return GlobalOAVConfig.Config.Suffix("SubtypeGroupDefault", definition);
        }

        public string ObjectNameSbtValuesWRIOAVAttributeValueName(PXOAVInstance pxInstance)
        {
            // Values-based names take a single Suffix step on Values.AttributesPrefix, with no
            // "DefinitionAttributes" stage.
            return GlobalOAVConfig.Config.Suffix("SubtypeGroupValuesWRIOAVAttributeValue", pxInstance.Values.AttributesPrefix);
        }

        public string ObjectNameSbtValuesWORIOAVAttributeName(PXOAVInstance pxInstance)
        {
            // Uses the same single step as above, under the key
            // "SubtypeGroupValuesWORIOAVAttribute".
            return GlobalOAVConfig.Config.Suffix("SubtypeGroupValuesWORIOAVAttribute", pxInstance.Values.AttributesPrefix);
        }
    }
}
