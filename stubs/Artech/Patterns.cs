// Plain stand-in for the host IDE's SDK (Artech.Packages.Patterns.*): the pattern engine, the
// pattern definition read from its file, instances and settings with their element trees, and the
// base classes the plug-in derives from. Only the members the plug-in calls, plus the entries the
// host's part uses to register a definition and to open an old instance.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using Artech.Architecture.Common.Objects;
using Artech.Common.Properties;
using Artech.Packages.Patterns;
using Artech.Packages.Patterns.Engine;
using Artech.Packages.Patterns.Objects;
using Artech.Packages.Patterns.Specification;
using static Artech.Common.Helpers.Templates.Generator;

namespace Artech.Packages.Patterns
{
	public class PatternInstanceException : Exception
	{
		public PatternInstanceException(string message) : base(message) { }
	}

	public class PatternDefinitionException : Exception
	{
		public PatternDefinitionException(string message) : base(message) { }
	}

	public class PatternApplicationException : Exception
	{
		public PatternApplicationException(string message) : base(message) { }
	}

	public static class DefaultProvider
	{
		/// <summary>
		/// The host adds its own services here; the stand-in has none to add.
		/// </summary>
		public static void PrepareTemplateParameters(GeneratorParameters parameters)
		{
		}
	}

	public class PatternObject
	{
		public PatternObject(string id)
		{
			Id = id;
		}

		public string Id { get; private set; }
	}

	/// <summary>
	/// A pattern definition read from its file: id, name, objects, instance and settings
	/// specification. DefinitionBasePath is the file's folder.
	/// </summary>
	public class PatternDefinition
	{
		readonly Dictionary<string, PatternObject> m_Objects = new Dictionary<string, PatternObject>();

		public PatternDefinition(string file)
		{
			XmlDocument document = new XmlDocument();
			document.Load(file);
			XmlElement root = document.DocumentElement;
			Id = new Guid(root.GetAttribute("Id"));
			Name = root.GetAttribute("Name");
			DefinitionBasePath = Path.GetDirectoryName(Path.GetFullPath(file));
			foreach (XmlElement obj in root.SelectNodes("Objects/Object"))
				m_Objects[obj.GetAttribute("Id")] = new PatternObject(obj.GetAttribute("Id"));
			InstanceSpecification = new PatternSpecification((XmlElement)root.SelectSingleNode("Instance"));
			SettingsSpecification = new PatternSpecification((XmlElement)root.SelectSingleNode("Settings"));
		}

		public Guid Id { get; private set; }
		public string Name { get; private set; }
		public string DefinitionBasePath { get; private set; }
		public PatternSpecification InstanceSpecification { get; private set; }
		public PatternSpecification SettingsSpecification { get; private set; }

		public PatternObject GetPatternObject(string id)
		{
			PatternObject obj;
			m_Objects.TryGetValue(id, out obj);
			return obj;
		}
	}

	public abstract class PatternImplementation
	{
		public abstract Custom.IPatternBuildProcess GetBuildProcess();
		public abstract Custom.IPatternDeleteProcess GetDeleteProcess();
		public abstract Custom.IDefaultInstanceGenerator GetInstanceGenerator();
		public abstract Custom.IPatternImportHelper GetImportHelper();
		public abstract Custom.IPatternVersionAdapter GetInstanceVersionAdapter();
		public abstract Custom.IPatternCustomTypeSupport GetCustomTypeSupport();
		public abstract Custom.IPatternEditorHelper GetInstanceEditorHelper();
	}
}

namespace Artech.Packages.Patterns.Definition
{
	/// <summary>
	/// The definitions the host has loaded, by id and by name.
	/// </summary>
	public static class PatternEngine
	{
		static readonly List<PatternDefinition> ms_Definitions = new List<PatternDefinition>();

		/// <summary>
		/// Loads a definition file, as the host does for each installed pattern.
		/// </summary>
		public static PatternDefinition Register(string definitionFile)
		{
			PatternDefinition definition = new PatternDefinition(definitionFile);
			ms_Definitions.RemoveAll(d => d.Id == definition.Id);
			ms_Definitions.Add(definition);
			return definition;
		}

		public static PatternDefinition GetPatternDefinition(Guid id)
		{
			return ms_Definitions.FirstOrDefault(d => d.Id == id);
		}

		public static PatternDefinition GetPatternDefinition(string name)
		{
			return ms_Definitions.FirstOrDefault(d => d.Name == name);
		}
	}
}

namespace Artech.Packages.Patterns.Specification
{
	/// <summary>
	/// An instance or settings specification: the root element and the element types.
	/// </summary>
	public class PatternSpecification
	{
		readonly Dictionary<string, SpecificationType> m_Types = new Dictionary<string, SpecificationType>();

		internal PatternSpecification(XmlElement xml)
		{
			Root = xml.GetAttribute("Root");
			RootType = xml.GetAttribute("Type");
			foreach (XmlElement type in xml.SelectNodes("Type"))
				m_Types[type.GetAttribute("Name")] = new SpecificationType(this, type);
		}

		public string Root { get; private set; }
		public string RootType { get; private set; }

		public SpecificationType FindType(string name)
		{
			SpecificationType type;
			m_Types.TryGetValue(name, out type);
			return type;
		}
	}

	public class SpecificationType
	{
		internal SpecificationType(PatternSpecification specification, XmlElement xml)
		{
			Name = xml.GetAttribute("Name");
			Attributes = new List<SpecificationAttribute>();
			foreach (XmlElement attribute in xml.SelectNodes("Attribute"))
				Attributes.Add(new SpecificationAttribute(specification, this, attribute));
			Children = new Dictionary<string, string>();
			foreach (XmlElement child in xml.SelectNodes("Child"))
				Children[child.GetAttribute("Name")] = child.GetAttribute("Type");
		}

		public string Name { get; private set; }
		public List<SpecificationAttribute> Attributes { get; private set; }

		/// <summary>
		/// Child element names and their types.
		/// </summary>
		public Dictionary<string, string> Children { get; private set; }

		public SpecificationAttribute FindAttribute(string name)
		{
			SpecificationAttribute attribute = Attributes.FirstOrDefault(a => a.Name == name);
			if (attribute == null)
				throw new PatternDefinitionException(string.Format("Attribute '{0}' not found in type '{1}'.", name, Name));
			return attribute;
		}
	}

	public class SpecificationAttribute
	{
		internal SpecificationAttribute(PatternSpecification specification, SpecificationType parentType, XmlElement xml)
		{
			Specification = specification;
			ParentType = parentType;
			Name = xml.GetAttribute("Name");
			XmlAttribute defaultValue = xml.GetAttributeNode("Default");
			Default = defaultValue != null ? defaultValue.Value : null;
		}

		public PatternSpecification Specification { get; private set; }
		public SpecificationType ParentType { get; private set; }
		public string Name { get; private set; }
		public string Default { get; private set; }
	}
}

namespace Artech.Packages.Patterns.Objects
{
	/// <summary>
	/// What instances and settings share: a knowledge base object holding a pattern part.
	/// </summary>
	public abstract class PatternBaseData : KBObject
	{
		protected PatternBaseData(KBModel model, PatternSpecification specification)
			: base(model)
		{
			PatternPart = new PatternPart(this, specification);
		}

		public PatternPart PatternPart { get; private set; }
	}

	public class PatternInstance : PatternBaseData
	{
		int m_Id;
		KBObject m_KBObject;
		PatternInstance m_Parent;

		public PatternInstance(KBModel model, Guid patternId)
			: base(model, InstanceSpecificationOf(patternId))
		{
			PatternId = patternId;
		}

		static PatternSpecification InstanceSpecificationOf(Guid patternId)
		{
			PatternDefinition definition = Definition.PatternEngine.GetPatternDefinition(patternId);
			return definition != null ? definition.InstanceSpecification : null;
		}

		public Guid PatternId { get; private set; }

		/// <summary>
		/// Given by the knowledge base at the first save.
		/// </summary>
		public int Id
		{
			get { return m_Id; }
		}

		/// <summary>
		/// The object the pattern was applied to; the instance lives in its module.
		/// </summary>
		public KBObject KBObject
		{
			get { return m_KBObject; }
			set
			{
				m_KBObject = value;
				Module = value.Module;
			}
		}

		/// <summary>
		/// The instance this one hangs under; it lives in its module.
		/// </summary>
		public PatternInstance Parent
		{
			get { return m_Parent; }
			set
			{
				m_Parent = value;
				Module = value.Module;
			}
		}

		public override void Save()
		{
			base.Save();
			if (m_Id == 0)
				m_Id = Model.NextId();
		}

		public static PatternInstance Get(KBModel model, Guid patternId, string name)
		{
			return model.Find<PatternInstance>(name).FirstOrDefault(i => i.PatternId == patternId);
		}
	}

	/// <summary>
	/// A pattern's settings in a model, created with every section of the specification. Each
	/// change gives a new VersionId.
	/// </summary>
	public class PatternSettings : PatternBaseData
	{
		PatternSettings(KBModel model, PatternDefinition definition)
			: base(model, definition.SettingsSpecification)
		{
			PatternPart.RootElement.AddDefaultChildren();
			PatternPart.InstanceChanged += (sender, args) => VersionId++;
		}

		public int VersionId { get; private set; }

		public static PatternSettings Get(KBModel model, PatternDefinition definition)
		{
			string key = "PatternSettings:" + definition.Id;
			PatternSettings settings = model.GetPropertyValue<PatternSettings>(key);
			if (settings == null)
			{
				settings = new PatternSettings(model, definition);
				model.SilentSetPropertyValue(key, settings);
			}
			return settings;
		}
	}

	public class InstanceChangedEventArgs : EventArgs
	{
		public InstanceChangedEventArgs(PatternBaseData instance)
		{
			Instance = instance;
		}

		public PatternBaseData Instance { get; private set; }
	}

	/// <summary>
	/// The element tree of an instance or of settings.
	/// </summary>
	public class PatternPart : KBObjectPart
	{
		internal PatternPart(PatternBaseData owner, PatternSpecification specification)
		{
			Owner = owner;
			Specification = specification;
			RootElement = new PatternInstanceElement(this, null, specification != null ? specification.Root : "instance");
		}

		internal PatternBaseData Owner { get; private set; }
		internal PatternSpecification Specification { get; private set; }

		public PatternInstanceElement RootElement { get; private set; }

		public event EventHandler<InstanceChangedEventArgs> InstanceChanged;

		internal void OnChanged()
		{
			if (InstanceChanged != null)
				InstanceChanged(this, new InstanceChangedEventArgs(Owner));
		}

		/// <summary>
		/// Elements at a path of names from the root, e.g. "instance/level".
		/// </summary>
		public List<PatternInstanceElement> SelectElements(string path)
		{
			string[] names = path.Split('/');
			List<PatternInstanceElement> found = new List<PatternInstanceElement>();
			if (names[0] == RootElement.Name)
				found.Add(RootElement);
			for (int i = 1; i < names.Length; i++)
				found = found.SelectMany(e => e.Children.Where(c => c.Name == names[i])).ToList();
			return found;
		}

		/// <summary>
		/// One XML element per element; each attribute its type declares or it stores as a child
		/// element holding the value (a reference as the object's name); then its children.
		/// </summary>
		public XmlDocument ToXmlDocument()
		{
			XmlDocument document = new XmlDocument();
			document.AppendChild(Write(document, RootElement));
			return document;
		}

		XmlElement Write(XmlDocument document, PatternInstanceElement element)
		{
			XmlElement xml = document.CreateElement(element.Name);
			List<string> names = new List<string>();
			if (element.SpecificationType != null)
				names.AddRange(element.SpecificationType.Attributes.Select(a => a.Name));
			foreach (string key in element.Attributes.StoredKeys)
				if (!names.Contains(key) && !names.Contains(key.Substring(0, key.Length - (key.EndsWith("Reference") ? 9 : 0))))
					names.Add(key);
			foreach (string name in names)
			{
				object value = element.Attributes.GetStored(name) ?? element.Attributes.GetStored(name + "Reference") ?? element.Attributes[name];
				KBObjectReference reference = value as KBObjectReference;
				XmlElement attribute = document.CreateElement(name);
				attribute.InnerText = reference != null ? reference.GetName(Owner.Model) : Convert.ToString(value, CultureInfo.InvariantCulture);
				xml.AppendChild(attribute);
			}
			foreach (PatternInstanceElement child in element.Children)
				xml.AppendChild(Write(document, child));
			return xml;
		}

		/// <summary>
		/// Replaces the tree with an XML element: XML attributes are properties, XML child elements
		/// are child elements.
		/// </summary>
		internal void Read(XmlElement xml)
		{
			RootElement = Read(null, xml);
			OnChanged();
		}

		PatternInstanceElement Read(PatternInstanceElement parent, XmlElement xml)
		{
			PatternInstanceElement element = new PatternInstanceElement(this, parent, xml.Name);
			foreach (XmlAttribute attribute in xml.Attributes)
				element.Attributes.SilentSetPropertyValue(attribute.Name, attribute.Value);
			foreach (XmlElement child in xml.ChildNodes.OfType<XmlElement>())
				element.Children.Items.Add(Read(element, child));
			return element;
		}
	}

	public class PatternInstanceElement
	{
		internal PatternInstanceElement(PatternPart part, PatternInstanceElement parent, string name)
		{
			Part = part;
			Parent = parent;
			Name = name;
			Attributes = new PatternElementAttributes(this);
			Children = new PatternInstanceElementCollection(this);
		}

		internal PatternPart Part { get; private set; }
		public PatternInstanceElement Parent { get; private set; }
		public string Name { get; private set; }
		public PatternElementAttributes Attributes { get; private set; }
		public PatternInstanceElementCollection Children { get; private set; }

		public PatternBaseData Instance
		{
			get { return Part.Owner; }
		}

		/// <summary>
		/// The type the parent's specification gives this child's name; the root's is the
		/// specification's root type. Without one, the name.
		/// </summary>
		public string Type
		{
			get
			{
				string type = null;
				if (Parent == null && Part.Specification != null)
					type = Part.Specification.RootType;
				else if (Parent != null && Parent.SpecificationType != null)
					Parent.SpecificationType.Children.TryGetValue(Name, out type);
				return type ?? Name;
			}
		}

		internal SpecificationType SpecificationType
		{
			get { return Part.Specification != null ? Part.Specification.FindType(Type) : null; }
		}

		/// <summary>
		/// Names from the root, with a 1-based [n] where the parent holds more than one child of
		/// the name, e.g. "instance/classes/class[2]".
		/// </summary>
		public string InternalPath
		{
			get
			{
				if (Parent == null)
					return Name;
				List<PatternInstanceElement> same = Parent.Children.Where(c => c.Name == Name).ToList();
				return Parent.InternalPath + "/" + Name + (same.Count > 1 ? "[" + (same.IndexOf(this) + 1) + "]" : "");
			}
		}

		public string Path
		{
			get { return InternalPath; }
		}

		/// <summary>
		/// Clears attributes and children.
		/// </summary>
		public void Initialize()
		{
			Attributes.Clear();
			Children.Items.Clear();
			Part.OnChanged();
		}

		/// <summary>
		/// Adds, once each, the children the specification declares, down the tree.
		/// </summary>
		internal void AddDefaultChildren()
		{
			if (SpecificationType != null)
				foreach (string name in SpecificationType.Children.Keys)
					Children[name].AddDefaultChildren();
		}
	}

	/// <summary>
	/// An element's attributes: a value never stored reads as the specification's default.
	/// </summary>
	public class PatternElementAttributes : PropertyBag
	{
		readonly PatternInstanceElement m_Element;

		internal PatternElementAttributes(PatternInstanceElement element)
		{
			m_Element = element;
		}

		protected override object GetDefault(string key)
		{
			SpecificationType type = m_Element.SpecificationType;
			SpecificationAttribute attribute = type != null ? type.Attributes.FirstOrDefault(a => a.Name == key) : null;
			return attribute != null ? attribute.Default : null;
		}

		protected override void OnChanged()
		{
			m_Element.Part.OnChanged();
		}
	}

	public class PatternInstanceElementCollection : IEnumerable<PatternInstanceElement>
	{
		readonly PatternInstanceElement m_Owner;

		internal PatternInstanceElementCollection(PatternInstanceElement owner)
		{
			m_Owner = owner;
			Items = new List<PatternInstanceElement>();
		}

		internal List<PatternInstanceElement> Items { get; private set; }

		/// <summary>
		/// The first child of the name; one is added when there is none.
		/// </summary>
		public PatternInstanceElement this[string name]
		{
			get { return Items.FirstOrDefault(c => c.Name == name) ?? AddNewElement(name); }
		}

		public PatternInstanceElement AddNewElement(string name)
		{
			PatternInstanceElement element = new PatternInstanceElement(m_Owner.Part, m_Owner, name);
			Items.Add(element);
			m_Owner.Part.OnChanged();
			return element;
		}

		public IEnumerator<PatternInstanceElement> GetEnumerator()
		{
			return Items.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}

namespace Artech.Packages.Patterns.Engine
{
	/// <summary>
	/// One object the build generates for an instance element.
	/// </summary>
	public class InstanceObject
	{
		public PatternObject Object { get; set; }
		public PatternInstanceElement Element { get; set; }
		public PatternInstance Instance { get; set; }
		public KBObject GeneratedObject { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public bool Generate { get; set; }
	}

	public class InstanceObjectsGroup : List<InstanceObject>
	{
	}

	public class InstanceObjects : List<InstanceObject>
	{
		public InstanceObjectsGroup GetGroup(PatternObject patternObject)
		{
			InstanceObjectsGroup group = new InstanceObjectsGroup();
			group.AddRange(this.Where(o => o.Object == patternObject));
			return group;
		}
	}
}

namespace Artech.Packages.Patterns.Custom
{
	public interface IPatternBuildProcess { }
	public interface IPatternDeleteProcess { }
	public interface IDefaultInstanceGenerator { }
	public interface IPatternImportHelper { }
	public interface IPatternVersionAdapter { }
	public interface IPatternCustomTypeSupport { }
	public interface IPatternCustomTypeEditor { }
	public interface IPatternEditorHelper { }

	public enum CustomTypeEditorKind
	{
		ComboBox
	}

	public class PatternBuildProcess : IPatternBuildProcess
	{
		public virtual void BeforeStartBuild(PatternInstance instance) { }
		public virtual void AfterImportResources(PatternInstance instance) { }
		public virtual void BeforeGenerateObject(PatternInstance instance, InstanceObject instanceObject) { }
		public virtual void BeforeSaveObjects(PatternInstance instance, InstanceObjects instanceObjects) { }
		public virtual void AfterSaveObjects(PatternInstance instance, InstanceObjects instanceObjects) { }
	}

	public class PatternDeleteProcess : IPatternDeleteProcess
	{
	}

	public abstract class DefaultInstanceGenerator : IDefaultInstanceGenerator
	{
		public abstract void Generate(KBObject baseObject, PatternInstance instance);
	}

	public abstract class PatternCustomTypeSupport : IPatternCustomTypeSupport
	{
		public abstract IPatternCustomTypeEditor GetTypeEditor(string typeId);
	}

	public abstract class PatternCustomTypeEditor : IPatternCustomTypeEditor
	{
		public abstract CustomTypeEditorKind EditorKind { get; }
		public abstract void GetComboValues(PatternInstanceElement element, SpecificationAttribute attribute, List<object> values);
		public virtual void GetDependencies(SpecificationType elementType, SpecificationAttribute attribute, List<SpecificationAttribute> dependsOn) { }
	}

	public class PatternEditorHelper : IPatternEditorHelper
	{
		/// <summary>
		/// False: the editor shows the element its own way.
		/// </summary>
		public virtual bool CustomShowElement(PatternInstanceElement element, ref string caption, ref Icon icon)
		{
			return false;
		}
	}

	public abstract class PatternInstanceVersionAdapter : IPatternVersionAdapter
	{
		protected virtual bool ConvertBeforeRead(PatternBaseData settings, XmlDocument document, Version fromVersion, Version toVersion)
		{
			return false;
		}

		protected virtual bool ConvertAfterRead(PatternInstance instance, XmlDocument rawData, Version fromVersion, Version toVersion)
		{
			return false;
		}

		/// <summary>
		/// What the host does when it opens an instance saved by another version of the pattern:
		/// convert the raw document, read it into the instance, then convert the instance.
		/// </summary>
		public void ReadInstance(PatternInstance instance, XmlDocument document, Version fromVersion, Version toVersion)
		{
			ConvertBeforeRead(instance, document, fromVersion, toVersion);
			instance.PatternPart.Read(document.DocumentElement);
			ConvertAfterRead(instance, document, fromVersion, toVersion);
		}
	}
}
