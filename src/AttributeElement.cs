/*
 * Models one Attribute entry of a pattern instance: a key flag plus references to a name
 * attribute, a domain and a description attribute, each paired with a flag saying whether it was
 * set explicitly. LoadFrom reads references and flags from a PatternInstanceElement, and the typed
 * getters later resolve those references lazily against the model of the owning instance. That
 * instance is reached through Parent, so Parent must be assigned before any reference is resolved.
 * Setters update the cached object, its reference and its name together and clear the default
 * flag. SaveTo writes back only values whose flag is cleared and that are non-null.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using System.Globalization;
using System.Collections.Generic;
using Artech.Architecture.Common.Objects;
using Artech.Genexus.Common.Objects;
using Artech.Common.Properties;
using Artech.Packages.Patterns;
using Artech.Packages.Patterns.Objects;
using SyriVia.Patterns.PXOAV.Helpers;

namespace SyriVia.Patterns.PXOAV
{
	public class AttributeElement : IPXOAVInstanceElement
	{
		protected string m_ElementName;
        private Attribute m_Name;
        private KBObjectReference m_NameReference;
        private string m_NameName;
        /// <summary>
        /// Every default flag starts true, meaning "not explicitly set"; SaveTo skips any value
        /// still flagged default.
        /// </summary>
        private bool m_IsNameDefault = true;
        private bool m_Key = true;
        private bool m_IsKeyDefault = true;
        private Domain m_Domain;
        private KBObjectReference m_DomainReference;
        private bool m_IsDomainDefault = true;
        private Attribute m_Description;
        private KBObjectReference m_DescriptionReference;
        private string m_DescriptionName;
        private bool m_IsDescriptionDefault = true;
		private AttributesElement m_Parent;

        public AttributeElement()
        {
            this.Initialize();
		}

		public void Initialize()
		{
			// Stays "<Unknown>" until LoadFrom copies element.Name; Clone never sets it, so clones
			// keep this placeholder.
			m_ElementName = "<Unknown>";
			m_Name = null;
			m_NameReference = null;
			m_NameName = null;
			m_IsNameDefault = true;
			m_Key = true;
			m_IsKeyDefault = true;
			m_Domain = null;
			m_DomainReference = null;
			m_IsDomainDefault = true;
			m_Description = null;
			m_DescriptionReference = null;
			m_DescriptionName = null;
			m_IsDescriptionDefault = true;
        }

		public PXOAVInstance Instance
		{
			// A null Parent makes this throw NullReferenceException, and so does every lazy getter
			// that needs Instance.Model.
			get {return ((IPXOAVInstanceElement)Parent).Instance;}
		}

		public AttributesElement Parent
		{
			get {return m_Parent;}
			internal set {m_Parent = value;}
		}

		IPXOAVInstanceElement IPXOAVInstanceElement.Parent
		{
			get {return Parent;}
		}

		internal string ElementName
		{
			get {return m_ElementName;}
		}

		public Attribute Name
		{
			get {
                // Resolves only when nothing is cached and a reference exists; a null lookup
                // result is retried on the next read.
                if (m_Name == null && m_NameReference != null)
                    m_Name = (Attribute)m_NameReference.GetKBObject(Instance.Model);
				return m_Name;
			}
			set {
				m_Name = value;
                // Assigning null clears the reference and name but still marks the value
                // non-default, and SaveTo then writes nothing for it.
                m_NameReference = (m_Name == null) ? null : new KBObjectReference(m_Name);
                m_NameName = (m_Name == null) ? null : m_Name.Name;
                m_IsNameDefault = false;
			}
        }

        public string NameName
        {
            get
            {
                // After LoadFrom only the reference is set, so the name is read from the reference
                // without loading the whole object.
                if (m_NameName == null && m_NameReference != null)
                    m_NameName = m_NameReference.GetName(Instance.Model);
                return m_NameName;
            }
		}

		public bool Key
		{
			get {return m_Key;}
			set {
				m_Key = value;
				// Even assigning the current value clears the default flag, so the key is saved
				// from then on.
				m_IsKeyDefault = false;
			}
        }

        public Domain Domain
        {
            get
            {
                if (m_Domain == null && m_DomainReference != null)
                    m_Domain = (Domain)m_DomainReference.GetKBObject(Instance.Model);
                return m_Domain;
            }
            set
            {
                m_Domain = value;
                m_DomainReference = (m_Domain == null) ? null : new KBObjectReference(m_Domain);
                m_IsDomainDefault = false;
            }
        }

        public string DomainName
        {
            get
            {
                // There is no cached domain name, so this resolves the full Domain object through
                // the getter.
                return (Domain == null) ? null : Domain.Name;
            }
        }

        public Attribute Description
        {
            get
            {
                if (m_Description == null && m_DescriptionReference != null)
                    m_Description = (Attribute)m_DescriptionReference.GetKBObject(Instance.Model);
                return m_Description;
            }
            set
            {
                m_Description = value;
                m_DescriptionReference = (m_Description == null) ? null : new KBObjectReference(m_Description);
                m_DescriptionName = (m_Description == null) ? null : m_Description.Name;
                m_IsDescriptionDefault = false;
            }
        }

        public string DescriptionName
        {
            get
            {
                if (m_DescriptionName == null && m_DescriptionReference != null)
                    m_DescriptionName = m_DescriptionReference.GetName(Instance.Model);
                return m_DescriptionName;
            }
        }

		internal void LoadFrom(PatternInstanceElement element)
		{
			if (element == null)
				throw new System.ArgumentNullException("element");

			if (element.Type != "Attribute")
				throw new PatternInstanceException(string.Format("Objects of class '{0}' can only be loaded from elements of type '{1}'", this.GetType().FullName, "Attribute"));
						
			// Clears cached objects and names from any earlier load; the getters resolve only when
			// the cache is empty, so stale objects would otherwise be returned.
			this.Initialize();
			
			m_ElementName = element.Name;
			
            // Name
            m_NameReference = element.Attributes.GetPropertyValue<KBObjectReference>("nameReference");
			// The value comes from "nameReference" while the default flag is queried on "name";
			// domain and description use the same pairing.
			m_IsNameDefault = element.Attributes.IsPropertyDefault("name");
            // Key
            m_Key = element.Attributes.GetPropertyValue<bool>("key");
			m_IsKeyDefault = element.Attributes.IsPropertyDefault("key");

            // Domain
            m_DomainReference = element.Attributes.GetPropertyValue<KBObjectReference>("domainReference");
			m_IsDomainDefault = element.Attributes.IsPropertyDefault("domain");

            // Description
            m_DescriptionReference = element.Attributes.GetPropertyValue<KBObjectReference>("descriptionReference");
            m_IsDescriptionDefault = element.Attributes.IsPropertyDefault("description");
		}
	
		internal void SaveTo(PatternInstanceElement element)
		{
			if (element == null)
				throw new System.ArgumentNullException("element");

			if (element.Type != "Attribute")
				throw new PatternInstanceException(string.Format("Objects of class '{0}' can only be saved to elements of type '{1}'", this.GetType().FullName, "Attribute"));
						
			element.Initialize();
			// Name
			SaveAttribute(element, "nameReference", m_NameReference, m_IsNameDefault);
			// Key
            SaveAttribute(element, "key", m_Key, m_IsKeyDefault);
            // Domain
            SaveAttribute(element, "domainReference", m_DomainReference, m_IsDomainDefault);
            // Description
            SaveAttribute(element, "descriptionReference", m_DescriptionReference, m_IsDescriptionDefault);
        }

        private void SaveAttribute(PatternInstanceElement element, string attName, object attValue, bool isAttDefault)
        {
            // For example, after Key = false the flag is cleared and "key" is written as false; if
            // Key was never set, nothing is written even though m_Key is true.
            if (!isAttDefault && (attValue != null))
                element.Attributes[attName] = attValue;
        }

        public AttributeElement Clone()
		{
			// Copies go through the public setters, so every copied value is marked non-default
			// and will be saved. Reading the getters here needs this.Parent to be set, and Parent
			// is not copied.
			AttributeElement clone = new AttributeElement();
			clone.Name = this.Name;
            clone.Key = this.Key;
            clone.Domain = this.Domain;
            clone.Description = this.Description;
			return clone;
		}

		IPXOAVInstanceElement IPXOAVInstanceElement.Clone()
		{
			return Clone();
		}

		internal object GetElement(List<string> path)
		{
			// An attribute has no children, so an empty path returns this element and any other
			// path throws.
			if (path.Count == 0)
				return this;
		
			string name = path[0];
		
			throw new PatternInstanceException(string.Format("Child '{0}' not found in '{1}'.", name, this.GetType()));
		}
		
		public override string ToString()
		{
			// A null NameName is formatted as an empty string.
			return string.Format(CultureInfo.CurrentCulture, "{0}", this.NameName);
		}

        public string ObjectNameSbtDefinitionAttributeName(PXOAVInstance pxInstance)
        {
            // The string returned by Suffix is followed by NameName; for example, if Suffix
            // returned "Def" and NameName were "Color", the result would be "DefColor".
            return GlobalOAVConfig.Config.Suffix("DefinitionAttributes", pxInstance.Definition.AttributesPrefix) + this.NameName;
        }
        
        public string ObjectNameSbtValuesWRIAttributeName(PXOAVInstance pxInstance)
        {
            // Differs from the next method only in its section key; both use the Values prefix.
            return GlobalOAVConfig.Config.Suffix("ValuesWRIAttributes", pxInstance.Values.AttributesPrefix) + this.NameName;
        }

        public string ObjectNameSbtValuesWORIAttributeName(PXOAVInstance pxInstance)
        {
            return GlobalOAVConfig.Config.Suffix("ValuesWORIAttributes", pxInstance.Values.AttributesPrefix) + this.NameName;
        }
    }
}
