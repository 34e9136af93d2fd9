/*
 * Holds three string settings of one class rule, Code, Description and Condition, and converts
 * them to and from a pattern instance element of type "DefinitionClass". Each setting pairs with a
 * flag that stays true until a setter or LoadFrom says otherwise. SaveTo writes only settings
 * whose flag is false and whose value is not null. The element has no children, so GetElement
 * accepts only an empty path.
 */
using System.Globalization;
using SyriVia.Patterns.PXOAV.Helpers;
namespace SyriVia.Patterns.PXOAV
{
	/// <summary>
	/// Rule to for validating an object type
	/// </summary>
    public class DefinitionClassElement : IPXOAVInstanceElement
    {
        protected string m_ElementName;
		private string m_Code;
		private bool m_IsCodeDefault;
		private string m_Description;
		private bool m_IsDescriptionDefault;
		private string m_Condition;
		private bool m_IsConditionDefault;
		private PXOAVInstance m_Parent;

		public DefinitionClassElement()
		{
			Initialize();
		}

		/// <summary>
		/// Empty strings with all flags true make up the state before loading; a new instance saved
		/// at once writes no properties.
		/// </summary>
		public void Initialize()
		{
			m_ElementName = "<Unknown>";
			m_Code = "";
			m_IsCodeDefault = true;
			m_Description = "";
			m_IsDescriptionDefault = true;
			m_Condition = "";
			m_IsConditionDefault = true;
		}

        /// <summary>
        /// Parent is a PXOAVInstance, so the cast resolves Instance through that object's interface
        /// implementation; with no parent set this throws NullReferenceException.
        /// </summary>
        public PXOAVInstance Instance { get { return ((IPXOAVInstanceElement)Parent).Instance; } }

        public PXOAVInstance Parent
        {
            get { return m_Parent; }
            internal set { m_Parent = value; }
        }
        IPXOAVInstanceElement IPXOAVInstanceElement.Parent { get { return Parent; } }

        internal string ElementName
        {
            get { return m_ElementName; }
        }

		/// <summary>
		/// Code of the object that should be compatible. This code can exists in several modules of the KB, all of it compatible.
		/// </summary>
		public string Code
		{
			get { return m_Code; }
			set
			{
				m_Code = value;
				// Marks Code as explicitly set, so SaveTo writes it even when the value equals the
				// initial empty string.
				m_IsCodeDefault = false;
			}
		}

		/// <summary>
		/// Description of the module to be shown when an error occurs
		/// </summary>
		public string Description
		{
			get { return m_Description; }
			set
			{
				m_Description = value;
				m_IsDescriptionDefault = false;
			}
		}

		/// <summary>
		/// Condition to be evaluated, we only validate the expression for equalities ( = ).  And of class "GxValuesDefinition". Use the class name as left member,  example: Cusotmers=Customers ó Customers.Type=CustomerZ or Customers.OrderId=Orders.OrderId
		/// </summary>
		public string Condition
		{
			get { return m_Condition; }
			set
			{
				m_Condition = value;
				m_IsConditionDefault = false;
			}
		}

		internal void LoadFrom(Artech.Packages.Patterns.Objects.PatternInstanceElement element)
		{
			if (element == null)
				throw new System.ArgumentNullException("element");

            if (element.Type != "DefinitionClass")
                throw new Artech.Packages.Patterns.PatternInstanceException(string.Format("Objects of class '{0}' can only be loaded from elements of type '{1}'", this.GetType().FullName, "DefinitionClass")); 

			Initialize();

			m_ElementName = element.Name;
			// Each value is read together with its default flag, so a property the source leaves
			// at default stays unwritten on the next SaveTo.
			m_Code = element.Attributes.GetPropertyValue<string>("code");
			m_IsCodeDefault = element.Attributes.IsPropertyDefault("code");
			m_Description = element.Attributes.GetPropertyValue<string>("description");
			m_IsDescriptionDefault = element.Attributes.IsPropertyDefault("description");
			m_Condition = element.Attributes.GetPropertyValue<string>("condition");
			m_IsConditionDefault = element.Attributes.IsPropertyDefault("condition");
		}

		internal void SaveTo(Artech.Packages.Patterns.Objects.PatternInstanceElement element)
		{
			if (element == null)
				throw new System.ArgumentNullException("element");

			if (element.Type != "DefinitionClass")
                throw new Artech.Packages.Patterns.PatternInstanceException(string.Format("Objects of class '{0}' can only be saved to elements of type '{1}'", this.GetType().FullName, "DefinitionClass")); 

			// Clears the target before writing, so properties left at default here are also
			// removed from an element saved earlier.
			element.Initialize();

			SaveAttribute(element, "code", m_Code, m_IsCodeDefault);
			SaveAttribute(element, "description", m_Description, m_IsDescriptionDefault);
			SaveAttribute(element, "condition", m_Condition, m_IsConditionDefault);
		}

		private void SaveAttribute(Artech.Packages.Patterns.Objects.PatternInstanceElement element, string attName, object attValue, bool isAttDefault)
		{
			if (!isAttDefault && attValue != null)
				element.Attributes[attName] = attValue;
		}

		/// <summary>
		/// ElementName and Parent are not copied, so the clone starts unattached with ElementName
		/// "&lt;Unknown&gt;".
		/// </summary>
		public DefinitionClassElement Clone()
		{
			DefinitionClassElement clone = new DefinitionClassElement();

			clone.Code = this.Code;
			clone.Description = this.Description;
			clone.Condition = this.Condition;
			return clone;
		}
		IPXOAVInstanceElement IPXOAVInstanceElement.Clone()
		{
			return this.Clone();
		}
		#region GetElement
		/// <summary>
		/// No children exist, so any non-empty path throws, naming its first step in the message.
		/// </summary>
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
			// Shows the description, for example "Class: Customer check" when Description holds
			// "Customer check".
			return string.Format(CultureInfo.CurrentCulture, "Class: {0}", Description);
		}
    }
}
