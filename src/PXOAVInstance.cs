using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using Artech.Common.Exceptions;
using Artech.Common.Collections;
using Artech.Common.Properties;
using Artech.Udm.Framework;
using Artech.Architecture.Common.Objects;
using Artech.Architecture.Common.Events.Objects;
using Artech.Genexus.Common.Objects;
using Artech.Genexus.Common.Parts;
using Artech.Genexus.Common.CustomTypes;
using Artech.Common.Helpers.Structure;
using Artech.Packages.Patterns;
using Artech.Packages.Patterns.Objects;
using Artech.Packages.Patterns.Resources;
using Artech.Packages.Patterns.Validation;
using Artech.Packages.Patterns.Helpers;

namespace SyriVia.Patterns.PXOAV
{
	/// <summary>
	/// This class gathers all the information of a Pattern Instance.
	/// It contains information for every part in the pattern
	/// </summary>
	public class PXOAVInstance : IPXOAVInstanceElement
	{
		const string		k_CacheProperty		= "PXOAVInstance-Object";

		readonly KBModel		m_Model;
		int						m_Id;
		string					m_Name;
		protected string		m_ElementName;
		bool					m_AttributeReferenceAsSubtype;
		bool					m_IsAttributeReferenceAsSubtypeDefault;
		bool					m_GenerateWeb;
		bool					m_IsGenerateWebDefault;
		bool					m_GenerateSD;
		bool					m_IsGenerateSDDefault;
		ValuesTransactionElement		m_Values;
		DefinitionTransactionElement	m_Definition;
		DefinitionClassesElement		m_Classes;
		Transaction				m_ParentObject;
		bool					m_Prepared;

		public PXOAVInstance(KBModel model)
		{
			m_Model = model;
			Initialize();
		}

		public PXOAVInstance(PatternInstance instance)
			: this(instance.Model)
		{
			LoadFrom(instance);
		}

		/// <summary>
		/// Initializes all the properties of the instance to their defaults values
		/// </summary>
		public void Initialize()
		{
			// Placeholder name kept until an element is loaded.
			m_ElementName = "<Unknown>";
			m_AttributeReferenceAsSubtype = true;
			m_IsAttributeReferenceAsSubtypeDefault = true;
			m_GenerateWeb = true;
			m_IsGenerateWebDefault = true;
			// Web output is on and Smart Device output is off until settings say otherwise.
			m_GenerateSD = false;
			m_IsGenerateSDDefault = true;
			m_Values = new ValuesTransactionElement();
			m_Values.Parent = this;
			// Definition starts absent and is only created when a stored definition child exists
			// or one is assigned.
			m_Definition = null;
			m_Classes = new DefinitionClassesElement();
			m_Classes.Parent = this;
			// Element name used when the classes list is located by path.
			m_Classes.ElementName = "classes";
		}

		/// <summary>
		/// The Model in which this instance is going to be saved.
		/// </summary>
		public KBModel Model
		{
			get { return m_Model; }
		}

		/// <summary>
		/// The ID of the instance in the Model.
		/// This value is read-only, it gets updated every time the instance is saved.
		/// </summary>
		public int Id
		{
			get { return m_Id; }
		}

		public string Name
		{
			get { return m_Name; }
		}

		/// <summary>
		/// The KBObject that was selected as Pattern Model when the instance was created.
		/// </summary>
		public Transaction ParentObject
		{
			get { return m_ParentObject; }
			private set { m_ParentObject = value; }
		}

		PXOAVInstance IPXOAVInstanceElement.Instance
		{
			get { return this; }
		}

		IPXOAVInstanceElement IPXOAVInstanceElement.Parent
		{
			get { return null; }
		}

		internal string ElementName
		{
			get { return m_ElementName; }
		}

		/// <summary>
		/// Tells if the reference attributes should be generated as keys of the subtype.
		/// </summary>
		public bool AttributeReferenceAsSubtype
		{
			get { return m_AttributeReferenceAsSubtype; }
			set
			{
				m_AttributeReferenceAsSubtype = value;
				m_IsAttributeReferenceAsSubtypeDefault = false;
			}
		}

		/// <summary>
		/// Tells if the objects must generate code for the WEB.
		/// </summary>
		public bool GenerateWeb
		{
			get { return m_GenerateWeb; }
			set
			{
				m_GenerateWeb = value;
				m_IsGenerateWebDefault = false;
			}
		}

		/// <summary>
		/// Tells if the objects must generate code for the Smart Device.
		/// </summary>
		public bool GenerateSD
		{
			get { return m_GenerateSD; }
			set
			{
				m_GenerateSD = value;
				m_IsGenerateSDDefault = false;
			}
		}

		/// <summary>
		/// A list of values for different OAV objects
		/// </summary>
		public ValuesTransactionElement Values
		{
			get { return m_Values; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");
				m_Values = value;
				m_Values.Parent = this;
			}
		}

		/// <summary>
		/// Information about the implementation of Generalization in a hierarchy.
		/// </summary>
		public DefinitionTransactionElement Definition
		{
			get { return m_Definition; }
			// Null is not accepted here: the parent assignment would throw.
			set
			{
				m_Definition = value;
				m_Definition.Parent = this;
			}
		}

		/// <summary>
		/// Details about the implementation of Classification in OAV.
		/// </summary>
		public DefinitionClassesElement Classes
		{
			get { return m_Classes; }
		}

		/// <summary>
		/// This function adds a new DefinitionClass to the instance and returns it.
		/// </summary>
		public DefinitionClassElement AddDefinitionClass()
		{
			// The class is created with default settings and added to the end of the list; the
			// caller fills it in.
			var @class = new DefinitionClassElement();
			m_Classes.Add(@class);
			return @class;
		}

		#region Loading and Saving

		/// <summary>
		/// Id, Name and parent transaction come only from the stored instance; the element overload
		/// leaves them untouched.
		/// </summary>
		private void LoadFrom(PatternInstance instance)
		{
			Initialize();
			m_Id = instance.Id;
			m_Name = instance.Name;
			LoadFrom(instance.PatternPart.RootElement);
			// The pattern's parent object is expected to be a Transaction; any other type fails
			// this cast.
			ParentObject = (Transaction)instance.KBObject;
		}

		public void SaveTo(PatternInstance instance)
		{
			SaveTo(instance.PatternPart.RootElement);
		}

		/// <summary>
		/// This function loads the properties from a pattern instance.
		/// </summary>
		/// <param name="element">The instancce to load the properties from.</param>
		internal void LoadFrom(PatternInstanceElement element)
		{
			if (element == null)
				throw new ArgumentNullException("element");
			if (element.Type != "Instance")
				throw new PatternInstanceException(string.Format("Objects of class '{0}' can only be loaded from elements of type '{1}'",
					this.GetType().FullName, "Instance"));

			// Reset first so that attributes and children missing from the element come back as
			// defaults, and classes from an earlier load are not kept.
			Initialize();
			m_ElementName = element.Name;
			// The Is...Default flags are read alongside each value so that a later save writes
			// back only the properties that were set explicitly.
			m_AttributeReferenceAsSubtype = element.Attributes.GetPropertyValue<bool>("attributeReferenceAsSubtype");
			m_IsAttributeReferenceAsSubtypeDefault = element.Attributes.IsPropertyDefault("attributeReferenceAsSubtype");
			m_GenerateWeb = element.Attributes.GetPropertyValue<bool>("generateWeb");
			m_IsGenerateWebDefault = element.Attributes.IsPropertyDefault("generateWeb");
			m_GenerateSD = element.Attributes.GetPropertyValue<bool>("generateSD");
			m_IsGenerateSDDefault = element.Attributes.IsPropertyDefault("generateSD");
			foreach (PatternInstanceElement child in element.Children)
			{
				switch (child.Name)
				{
					case "values":
						ValuesTransactionElement values = new ValuesTransactionElement();
						values.LoadFrom(child);
						this.Values = values;
						break;
					case "definition":
						DefinitionTransactionElement definition = new DefinitionTransactionElement();
						definition.LoadFrom(child);
						this.Definition = definition;
						break;
					case "classes":
						foreach (PatternInstanceElement grandChild in child.Children)
						{
							DefinitionClassElement @class = new DefinitionClassElement();
							@class.LoadFrom(grandChild);
							this.Classes.Add(@class);
						}
						break;
				}
			}
		}

		/// <summary>
		/// This function saves the properties to a pattern instance.
		/// </summary>
		/// <param name="element"></param>
		internal void SaveTo(PatternInstanceElement element)
		{
			if (element == null)
				throw new ArgumentNullException("element");
			if (element.Type != "Instance")
				throw new PatternInstanceException(string.Format("Objects of class '{0}' can only be saved to elements of type '{1}'",
					this.GetType().FullName, "Instance"));

			// The element is cleared before writing, so children are added fresh and classes are
			// never duplicated by repeated saves.
			element.Initialize();
			SaveAttribute(element, "attributeReferenceAsSubtype",	m_AttributeReferenceAsSubtype, m_IsAttributeReferenceAsSubtypeDefault);
			SaveAttribute(element, "generateWeb",					m_GenerateWeb, m_IsGenerateWebDefault);
			SaveAttribute(element, "generateSD",					m_GenerateSD, m_IsGenerateSDDefault);
			if (m_Values != null)
			{
				// The values child is looked up by name rather than added, unlike definition and
				// classes.
				PatternInstanceElement child = element.Children["values"];
				m_Values.SaveTo(child);
			}
			if (m_Definition != null)
			{
				PatternInstanceElement child = element.Children.AddNewElement("definition");
				m_Definition.SaveTo(child);
			}
			if (m_Classes != null)
			{
				// The classes node is only created when there is at least one class, so an empty
				// list leaves no node in the tree.
				if (m_Classes.Count > 0)
					element.Children.AddNewElement("classes");
				foreach (DefinitionClassElement @class in this.Classes)
				{
					PatternInstanceElement grandChild = element.Children["classes"].Children.AddNewElement("class");
					@class.SaveTo(grandChild);
				}
			}
		}

		/// <summary>
		/// Properties still at their default are not written, leaving the tree's own default in
		/// effect.
		/// </summary>
		void SaveAttribute(PatternInstanceElement element, string attName, object attValue, bool isAttDefault)
		{
			if (!isAttDefault && attValue != null)
				element.Attributes[attName] = attValue;
		}

		#endregion

		/// <summary>
		/// Returns an identical copy of the object.
		/// </summary>
		public PXOAVInstance Clone()
		{
			// Copying through the setters marks every flag as non-default, so a saved clone writes
			// all three attributes even if the source left them at default.
			PXOAVInstance clone = new PXOAVInstance(Model);
			clone.AttributeReferenceAsSubtype = AttributeReferenceAsSubtype;
			clone.GenerateWeb = GenerateWeb;
			clone.GenerateSD = GenerateSD;
			clone.Values = Values.Clone();
			if (this.Definition != null)
				clone.Definition = this.Definition.Clone();
			foreach (DefinitionClassElement @class in this.Classes)
				clone.Classes.Add(@class.Clone());
			return clone;
		}

		IPXOAVInstanceElement IPXOAVInstanceElement.Clone()
		{
			return this.Clone();
		}

		/// <summary>
		/// This method returns the OAV element that matches the specified pattern instance element.
		/// </summary>
		/// <typeparam name="TElement">The class of the element to be returned.</typeparam>
		/// <param name="element">The pattern instance element to search for the OAV element.</param>
		/// <returns>The matching element, or null if it does not exist.</returns>
		public TElement GetElement<TElement>(PatternInstanceElement element)
			where TElement : class
		{
			if (element == null)
				throw new ArgumentNullException("element");
			// The internal path must start with "instance"; that segment is removed so the rest is
			// resolved relative to this object.
			string path = element.InternalPath;
			List<string> pathElements = new List<string>(path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries));
			if (pathElements.Count < 1 || pathElements[0] != "instance")
				throw new PatternInstanceException(string.Format("Element with path {0} not found in instance", element.Path));

			pathElements.RemoveAt(0);
			object result = this.GetElement(pathElements);
			// A null result passes through unchanged; only a found element of the wrong class
			// throws.
			if (result != null && !(result is TElement))
				throw new PatternInstanceException(string.Format("Element with path {0} is not of type {1}", path, typeof(TElement).FullName));
			return (TElement)result;
		}

		// This regex is used to validate that the index belongs to the same element (name[number])
		static System.Text.RegularExpressions.Regex ms_Regex = new System.Text.RegularExpressions.Regex(@"(?<name>\w*)(\[(?<index>[0-9]+)\])?");

		internal static void ParseChildPath(string childPath, out string childName, out int childIndex)
		{
			// These elements have names like name[index] or just name
			System.Text.RegularExpressions.Match match = ms_Regex.Match(childPath);
			childName = childPath;
			// If the name group is empty the whole child path is kept as the name.
			if (match.Groups["name"].Length > 0)
				childName = match.Groups["name"].Value;
			childIndex = 0;
			// Path indexes are 1-based, stored ones 0-based: "class[3]" gives index 2. With no
			// index, or one too large for an int, the index stays 0, the first child.
			if (match.Groups["index"].Length > 0 && int.TryParse(match.Groups["index"].Value, out childIndex))
				childIndex = childIndex - 1;
		}

		internal object GetElement(List<string> path)
		{
			if (path.Count == 0)
				return this;

			string elementName;
			int elementIndex;
			ParseChildPath(path[0], out elementName, out elementIndex);
			path.RemoveAt(0);
			switch (elementName)
			{
				case "values":
					if (this.Values != null)
						return this.Values.GetElement(path);
					return null;
				case "definition":
					if (this.Definition != null)
						return this.Definition.GetElement(path);
					return null;
				case "classes":
					// A path that ends at "classes" returns the whole collection rather than one
					// class.
					if (path.Count == 0)
						return this.Classes;
					string grandChildName;
					int grandChildIndex;
					ParseChildPath(path[0], out grandChildName, out grandChildIndex);
					if (grandChildName != "class")
						throw new PatternInstanceException(string.Format("Child '{0}' not found in '{1}'.", elementName + "/" + grandChildName, this.GetType()));
					path.RemoveAt(0);
					// An index outside the loaded classes gives null, not an exception, so callers
					// can test for a missing class.
					if (this.Classes != null && grandChildIndex >= 0 && grandChildIndex < this.Classes.Count)
						return this.Classes[grandChildIndex].GetElement(path);
					return null;
			}
			// Any child name other than values, definition or classes is an error, while a missing
			// values or definition child only gives null.
			throw new PatternInstanceException(string.Format("Child '{0}' not found in '{1}'.", elementName, this.GetType()));
		}

		/// <summary>
		/// Gets an string representation of the object.
		/// </summary>
		public override string ToString()
		{
			return "OAV Pattern Instance";
		}

		/// <summary>
		/// This function loads the properties of an existing pattern instance.
		/// It stores the instance in a cache.
		/// </summary>
		public static PXOAVInstance Load(PatternInstance instance)
		{
			// The licence is checked before the argument, and the check reads instance.Model, so a
			// null instance fails there first.
			SyriVia.Patterns.PXTools.License.License.CheckLicense(false, instance.Model);
			if (instance == null)
				throw new ArgumentNullException("instance");
			// Returns the copy cached on the pattern instance by an earlier call, so repeated
			// loads share one object until the instance changes.
			PXOAVInstance oavInstance = instance.GetPropertyValue<PXOAVInstance>(k_CacheProperty);
			if (oavInstance != null)
				return oavInstance;
			oavInstance = new PXOAVInstance(instance);
			oavInstance.Prepare();
			// The handler drops the cached copy when the stored pattern changes, so the next Load
			// rebuilds it from the tree instead of returning stale settings.
			instance.PatternPart.InstanceChanged += new EventHandler<InstanceChangedEventArgs>(oavInstance.AssociatedInstance_InstanceChanged);
			// Stored silently so that caching the copy does not itself count as a change to the
			// instance.
			instance.SilentSetPropertyValue(k_CacheProperty, oavInstance);
			return oavInstance;
		}

		/// <summary>
		/// Builds a fresh copy on every call: no licence check, no cache, no change handler and no
		/// Prepare.
		/// </summary>
		public static PXOAVInstance FastLoad(PatternInstance instance)
		{
			if (instance == null)
				throw new ArgumentNullException("instance");
			return new PXOAVInstance(instance);
		}

		/// <summary>
		/// Clears only the cache entry; this object stays usable but no longer reflects later edits
		/// to the tree.
		/// </summary>
		void AssociatedInstance_InstanceChanged(object sender, InstanceChangedEventArgs args)
		{
			args.Instance.PatternPart.InstanceChanged -= AssociatedInstance_InstanceChanged;
			args.Instance.ResetProperty(k_CacheProperty);
		}

		public PXOAVSettings Settings
		{
			get { return PXOAVSettings.Get(Model); }
		}

		private void Prepare()
		{
			if (!m_Prepared)
			{
				m_Prepared = true;
			}
		}
	}
}
