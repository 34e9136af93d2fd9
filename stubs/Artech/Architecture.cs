// Plain stand-in for the host IDE's SDK (Artech.*): the knowledge base held in memory, its objects,
// property bags and collections. Only the members the plug-in calls, written from its callers; the
// real host is not available here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using Artech.Common.Diagnostics;
using Artech.Common.Properties;
using Artech.Packages.Patterns.Objects;

namespace Artech.Common.Properties
{
	/// <summary>
	/// Property bag: stored values by key. A key never stored reads as the default the owner gives.
	/// </summary>
	public class PropertyBag
	{
		readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();

		public object this[string key]
		{
			get
			{
				object value;
				return m_Values.TryGetValue(key, out value) ? value : GetDefault(key);
			}
			set
			{
				SilentSetPropertyValue(key, value);
				OnChanged();
			}
		}

		public T GetPropertyValue<T>(string key)
		{
			object value = this[key];
			if (value == null)
				return default(T);
			if (value is T)
				return (T)value;
			return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// A reference is stored under "keyReference" while its owner asks for "key": both count.
		/// </summary>
		public bool IsPropertyDefault(string key)
		{
			return !m_Values.ContainsKey(key) && !m_Values.ContainsKey(key + "Reference");
		}

		public void SetPropertyValue(string key, object value)
		{
			this[key] = value;
		}

		public void SilentSetPropertyValue(string key, object value)
		{
			if (value == null)
				m_Values.Remove(key);
			else
				m_Values[key] = value;
		}

		public void ResetProperty(string key)
		{
			if (m_Values.Remove(key))
				OnChanged();
		}

		internal object GetStored(string key)
		{
			object value;
			m_Values.TryGetValue(key, out value);
			return value;
		}

		internal IEnumerable<string> StoredKeys
		{
			get { return m_Values.Keys; }
		}

		internal void Clear()
		{
			m_Values.Clear();
		}

		protected virtual object GetDefault(string key)
		{
			return null;
		}

		protected virtual void OnChanged()
		{
		}
	}
}

namespace Artech.Common.Collections
{
	public interface IBaseCollection<T> : IEnumerable<T>
	{
		void Add(T item);
	}

	public class BaseCollection<T> : IBaseCollection<T>
	{
		readonly List<T> m_Items = new List<T>();

		public event EventHandler<CollectionItemEventArgs<T>> ItemAdded;

		public void Add(T item)
		{
			m_Items.Add(item);
			if (ItemAdded != null)
				ItemAdded(this, new CollectionItemEventArgs<T>(item));
		}

		public bool Remove(T item)
		{
			return m_Items.Remove(item);
		}

		public int Count
		{
			get { return m_Items.Count; }
		}

		public T this[int index]
		{
			get { return m_Items[index]; }
		}

		public IEnumerator<T> GetEnumerator()
		{
			return m_Items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public class CollectionItemEventArgs<T> : EventArgs
	{
		public CollectionItemEventArgs(T data)
		{
			Data = data;
		}

		public T Data { get; private set; }
	}
}

namespace Artech.Common.Diagnostics
{
	/// <summary>
	/// Raised when the knowledge base refuses to save an object; FullMessage adds the reasons.
	/// </summary>
	public class ValidationException : Exception
	{
		public ValidationException(string message, string details)
			: base(message)
		{
			FullMessage = message + Environment.NewLine + details;
		}

		public string FullMessage { get; private set; }
	}
}

namespace Artech.Architecture.Common.Objects
{
	/// <summary>
	/// The knowledge base model: objects by type and name (names compare ignoring case) and a
	/// property bag.
	/// </summary>
	public class KBModel : PropertyBag
	{
		readonly List<KBObject> m_Objects = new List<KBObject>();
		int m_LastId;

		/// <summary>
		/// Objects of type T whose name, qualified by its module as "Module.Name", matches.
		/// </summary>
		internal IEnumerable<T> Find<T>(string qualifiedName) where T : KBObject
		{
			int dot = qualifiedName.LastIndexOf('.');
			string module = dot < 0 ? "" : qualifiedName.Substring(0, dot);
			string name = qualifiedName.Substring(dot + 1);
			return m_Objects.OfType<T>().Where(o => string.Equals(o.Name, name, StringComparison.OrdinalIgnoreCase)
				&& string.Equals(o.Module == null ? "" : o.Module.Name, module, StringComparison.OrdinalIgnoreCase));
		}

		internal T Get<T>(string qualifiedName) where T : KBObject
		{
			return Find<T>(qualifiedName).FirstOrDefault();
		}

		internal KBObject Find(Guid guid)
		{
			return m_Objects.FirstOrDefault(o => o.Guid == guid);
		}

		internal void Store(KBObject obj)
		{
			if (!m_Objects.Contains(obj))
				m_Objects.Add(obj);
		}

		internal int NextId()
		{
			return ++m_LastId;
		}

		internal void Remove(KBObject obj)
		{
			m_Objects.Remove(obj);
		}
	}

	/// <summary>
	/// The folder an object lives in; the root module is null.
	/// </summary>
	public class Module
	{
		public Module(string name)
		{
			Name = name;
		}

		public string Name { get; private set; }
	}

	public abstract class KBObject : PropertyBag
	{
		static readonly Regex ms_Identifier = new Regex("^[A-Za-z_][A-Za-z0-9_]*$");

		protected KBObject(KBModel model)
		{
			Model = model;
			Guid = Guid.NewGuid();
		}

		public KBModel Model { get; private set; }
		public Guid Guid { get; private set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public Module Module { get; set; }

		/// <summary>
		/// Stores or updates the object. A name that is not an identifier, or that another object of
		/// the same type already has in the module, is refused.
		/// </summary>
		public virtual void Save()
		{
			if (Name == null || !ms_Identifier.IsMatch(Name))
				throw new ValidationException(string.Format("Error saving '{0}'.", Name), "The name is not a valid identifier.");
			string qualifiedName = (Module == null ? "" : Module.Name + ".") + Name;
			if (Model.Find<KBObject>(qualifiedName).Any(o => o != this && o.GetType() == GetType()))
				throw new ValidationException(string.Format("Error saving '{0}'.", Name), "An object with this name already exists.");
			Model.Store(this);
		}

		public void Delete()
		{
			Model.Remove(this);
		}
	}

	public class KBObjectReference
	{
		readonly Guid m_Guid;
		readonly string m_Name;

		public KBObjectReference(KBObject obj)
		{
			m_Guid = obj.Guid;
			m_Name = obj.Name;
		}

		public KBObject GetKBObject(KBModel model)
		{
			return model.Find(m_Guid);
		}

		public string GetName(KBModel model)
		{
			KBObject obj = GetKBObject(model);
			return obj != null ? obj.Name : m_Name;
		}
	}

	public abstract class KBObjectPart
	{
	}
}

namespace Artech.Architecture.BL.Framework.Services
{
	public static class BLServices
	{
		static readonly KnowledgeManager ms_KnowledgeManager = new KnowledgeManager();

		public static KnowledgeManager KnowledgeManager
		{
			get { return ms_KnowledgeManager; }
		}
	}

	public class KnowledgeManager
	{
		/// <summary>
		/// Replaces the part's content with the XML: attributes become properties, child elements
		/// child elements.
		/// </summary>
		public void ImportInPart(XmlReader reader, Artech.Architecture.Common.Objects.KBObjectPart part)
		{
			XmlDocument document = new XmlDocument();
			document.Load(reader);
			((PatternPart)part).Read(document.DocumentElement);
		}
	}
}
