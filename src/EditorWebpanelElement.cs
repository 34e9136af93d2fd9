/*
 * Describes one editor backed by a web panel, with a name, a description, a type and three flags,
 * and converts it to and from a pattern instance element of type "EditorWebpanel". Every setting
 * has a companion default flag that setters clear and LoadFrom copies from the source. SaveTo
 * writes only settings whose flag is false and whose value is not null. Its parent is a
 * ValuesTransactionElement, through which Instance is reached, and it has no children, so path
 * lookups stop here.
 */
using SyriVia.Patterns.PXOAV.Helpers;
namespace SyriVia.Patterns.PXOAV
{
	/// <summary>
	/// Define las propiedades de origen y destino para un editores que usan WebPanels
	/// </summary>
    public class EditorWebpanelElement : IPXOAVInstanceElement
    {
        protected string m_ElementName;
		private string m_Name;
		private bool m_IsNameDefault;
		private string m_Description;
		private bool m_IsDescriptionDefault;
		private string m_Type;
		private bool m_IsTypeDefault;
		private bool m_IsInTab;
		private bool m_IsIsInTabDefault;
		private bool m_AllowModes;
		private bool m_IsAllowModesDefault;
		private bool m_ProcessOnAfterComplete;
		private bool m_IsProcessOnAfterCompleteDefault;
		private ValuesTransactionElement m_Parent;

		public EditorWebpanelElement()
		{
			Initialize();
		}

		/// <summary>
		/// Defaults are Name and Description "&lt;default&gt;", Type TypeValue.Component, IsInTab
		/// true, and AllowModes and ProcessOnAfterComplete false; all flags are true, so SaveTo
		/// writes none of these.
		/// </summary>
		public void Initialize()
		{
			m_ElementName = "<Unknown>";
			m_Name = "<default>";
			m_IsNameDefault = true;
			m_Description = "<default>";
			m_IsDescriptionDefault = true;
			m_Type = TypeValue.Component;
			m_IsTypeDefault = true;
			m_IsInTab = true;
			m_IsIsInTabDefault = true;
			m_AllowModes = false;
			m_IsAllowModesDefault = true;
			m_ProcessOnAfterComplete = false;
			m_IsProcessOnAfterCompleteDefault = true;
		}

        /// <summary>
        /// Parent is cast to the interface to read its Instance; with no parent set this throws
        /// NullReferenceException.
        /// </summary>
        public PXOAVInstance Instance { get { return ((IPXOAVInstanceElement)Parent).Instance; } }

        /// <summary>
        /// The setter is internal, so only code in this assembly attaches an editor to its parent.
        /// </summary>
        public ValuesTransactionElement Parent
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
		/// Name of the WebPanel to be used as Editor.
		/// </summary>
		public string Name
		{
			get { return m_Name; }
			set
			{
				m_Name = value;
				m_IsNameDefault = false;
			}
		}

		/// <summary>
		/// Description.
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
		/// If Component, it will be displayed in a Component assigned to any container.
		/// </summary>
		public string Type
		{
			get { return m_Type; }
			set
			{
				// Type is free text; nothing here checks it against the TypeValue constants.
				m_Type = value;
				m_IsTypeDefault = false;
			}
		}

		/// <summary>
		/// Si el Editor es de Tipo: WebPanel o del Tipo Componente
		/// </summary>
		public bool IsInTab
		{
			get { return m_IsInTab; }
			set
			{
				m_IsInTab = value;
				m_IsIsInTabDefault = false;
			}
		}

		/// <summary>
		/// If it is false then this element will not be enabled for choosing.
		/// </summary>
		public bool AllowModes
		{
			get { return m_AllowModes; }
			set
			{
				m_AllowModes = value;
				m_IsAllowModesDefault = false;
			}
		}

		/// <summary>
		/// If false then this editor will not be processed by the Event EFTER_COMPLETAR
		/// </summary>
		public bool ProcessOnAfterComplete
		{
			get { return m_ProcessOnAfterComplete; }
			set
			{
				m_ProcessOnAfterComplete = value;
				m_IsProcessOnAfterCompleteDefault = false;
			}
		}

		internal void LoadFrom(Artech.Packages.Patterns.Objects.PatternInstanceElement element)
		{
			if (element == null)
				throw new System.ArgumentNullException("element");

            if (element.Type != "EditorWebpanel")
                throw new Artech.Packages.Patterns.PatternInstanceException(string.Format("Objects of class '{0}' can only be loaded from elements of type '{1}'", this.GetType().FullName, "EditorWebpanel")); 

			Initialize();

			m_ElementName = element.Name;
			m_Name = element.Attributes.GetPropertyValue<string>("name");
			m_IsNameDefault = element.Attributes.IsPropertyDefault("name");
			m_Description = element.Attributes.GetPropertyValue<string>("description");
			m_IsDescriptionDefault = element.Attributes.IsPropertyDefault("description");
			m_Type = element.Attributes.GetPropertyValue<string>("type");
			m_IsTypeDefault = element.Attributes.IsPropertyDefault("type");
			// Booleans are read with GetPropertyValue<bool> and strings with
			// GetPropertyValue<string>; each read is followed by its default flag, looked up under
			// the same property name that SaveTo uses.
			m_IsInTab = element.Attributes.GetPropertyValue<bool>("isInTab");
			m_IsIsInTabDefault = element.Attributes.IsPropertyDefault("isInTab");
			m_AllowModes = element.Attributes.GetPropertyValue<bool>("allowModes");
			m_IsAllowModesDefault = element.Attributes.IsPropertyDefault("allowModes");
			m_ProcessOnAfterComplete = element.Attributes.GetPropertyValue<bool>("processOnAfterComplete");
			m_IsProcessOnAfterCompleteDefault = element.Attributes.IsPropertyDefault("processOnAfterComplete");
		}

		internal void SaveTo(Artech.Packages.Patterns.Objects.PatternInstanceElement element)
		{
			if (element == null)
				throw new System.ArgumentNullException("element");

			if (element.Type != "EditorWebpanel")
                throw new Artech.Packages.Patterns.PatternInstanceException(string.Format("Objects of class '{0}' can only be saved to elements of type '{1}'", this.GetType().FullName, "EditorWebpanel")); 

			// Clears the target so settings left at default are absent after the save, even if an
			// earlier save wrote them.
			element.Initialize();

			SaveAttribute(element, "name", m_Name, m_IsNameDefault);
			SaveAttribute(element, "description", m_Description, m_IsDescriptionDefault);
			SaveAttribute(element, "type", m_Type, m_IsTypeDefault);
			// Booleans are boxed into the object parameter and are never null, so a bool is
			// written exactly when its flag is false; for example, AllowModes explicitly set to
			// false still saves allowModes as false.
			SaveAttribute(element, "isInTab", m_IsInTab, m_IsIsInTabDefault);
			SaveAttribute(element, "allowModes", m_AllowModes, m_IsAllowModesDefault);
			SaveAttribute(element, "processOnAfterComplete", m_ProcessOnAfterComplete, m_IsProcessOnAfterCompleteDefault);
		}

		private void SaveAttribute(Artech.Packages.Patterns.Objects.PatternInstanceElement element, string attName, object attValue, bool isAttDefault)
		{
			if (!isAttDefault && attValue != null)
				element.Attributes[attName] = attValue;
		}

		/// <summary>
		/// ElementName and Parent are not copied, so the clone has no parent until one is assigned.
		/// </summary>
		public EditorWebpanelElement Clone()
		{
			EditorWebpanelElement clone = new EditorWebpanelElement();

			clone.Name = this.Name;
			clone.Description = this.Description;
			clone.Type = this.Type;
			clone.IsInTab = this.IsInTab;
			clone.AllowModes = this.AllowModes;
			clone.ProcessOnAfterComplete = this.ProcessOnAfterComplete;
			return clone;
		}
		IPXOAVInstanceElement IPXOAVInstanceElement.Clone()
		{
			return this.Clone();
		}
		#region GetElement
		/// <summary>
		/// Has no children: an empty path returns this editor, and any other path throws with its
		/// first step in the message.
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
			return "Editor";
		}
		/// <summary>
		/// String values for Type; Component is the initial one set by Initialize.
		/// </summary>
		public static class TypeValue
		{
			public const string WebPanel = "WebPanel";
			public const string Component = "Component";
		}
    }
}
