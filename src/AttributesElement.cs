/*
 * Holds a list of AttributeElement children plus one string setting, Dummy, and converts them to
 * and from a pattern instance element of type "Attributes". LoadFrom resets state and rebuilds the
 * list from child elements named "Attribute". SaveTo clears the target and writes the setting and
 * one child per attribute. GetElement walks a path of child steps down into a chosen attribute.
 * Every item added to the list gets this object as its parent through the collection's ItemAdded
 * event.
 */
using System.Collections.Generic;
using Artech.Common.Collections;
using Artech.Common.Properties;
using Artech.Packages.Patterns.Objects;
namespace SyriVia.Patterns.PXOAV
{
	/// <summary>
	/// Collections with attributes valid for the Reference.  It works just like the "Attribute List" property in the Reference superin the server side.
	/// </summary>
    public class AttributesElement : IPXOAVInstanceElement
    {
        protected string m_ElementName;
		private string m_Dummy;
		/// <summary>
		/// True while Dummy still holds its initial value; SaveAttribute skips the "dummy" property
		/// while this is set, so untouched values are left out of the saved element.
		/// </summary>
		private bool m_IsDummyDefault;
		private BaseCollection<AttributeElement> m_Attributes;
		private DefinitionTransactionElement m_Parent;

		public AttributesElement()
		{
			Initialize();
		}

		public void Initialize()
		{
			m_ElementName = "<Unknown>";
			m_Dummy = "";
			m_IsDummyDefault = true;
			m_Attributes = new BaseCollection<AttributeElement>();

			// A fresh collection is built on every call, so the handler is attached here rather
			// than in the constructor; otherwise items added after LoadFrom would never get their
			// parent set.
			m_Attributes.ItemAdded += new System.EventHandler<Artech.Common.Collections.CollectionItemEventArgs<AttributeElement>>(this.Attributes_ItemAdded);
		}

        /// <summary>
        /// Reaches the instance through the parent chain; throws NullReferenceException when Parent
        /// has not been set.
        /// </summary>
        public PXOAVInstance Instance { get { return ((IPXOAVInstanceElement)Parent).Instance; } }

        public DefinitionTransactionElement Parent
        {
            get { return m_Parent; }
            internal set { m_Parent = value; }
        }
        IPXOAVInstanceElement IPXOAVInstanceElement.Parent { get { return Parent; } }

        internal string ElementName
        {
            get { return m_ElementName; }
        }

		public string Dummy
		{
			get { return m_Dummy; }
			set
			{
				m_Dummy = value;
				m_IsDummyDefault = false;
			}
		}

		/// <summary>
		/// Attribute from the sides that will work as the MASTER part of a relationship: Let's say you have an object referencing another by the ID of the second, then the attribute that holds the ID is the Master attribute and it should be in this collection.
		/// </summary>
		public IBaseCollection<AttributeElement> Attributes
		{
			get { return m_Attributes; }
		}
		public AttributeElement AddAttribute()
		{
			AttributeElement addedItem = new AttributeElement();
			m_Attributes.Add(addedItem);
			return addedItem;
		}

        private void Attributes_ItemAdded(object sender, Artech.Common.Collections.CollectionItemEventArgs<AttributeElement> e)
        {
            e.Data.Parent = this;
        }

		internal void LoadFrom(Artech.Packages.Patterns.Objects.PatternInstanceElement element)
		{
			if (element == null)
				throw new System.ArgumentNullException("element");

            if (element.Type != "Attributes")
                throw new Artech.Packages.Patterns.PatternInstanceException(string.Format("Objects of class '{0}' can only be loaded from elements of type '{1}'", this.GetType().FullName, "Attributes")); 

			// Resets every field and replaces the collection, discarding attributes loaded before,
			// so loading twice does not append.
			Initialize();

			m_ElementName = element.Name;
			m_Dummy = element.Attributes.GetPropertyValue<string>("dummy");
			m_IsDummyDefault = element.Attributes.IsPropertyDefault("dummy");
			// Children with any other name are ignored; only "Attribute" children become list
			// items, added through Attributes so their parent is set.
			foreach (PatternInstanceElement childElement in element.Children)
			{
				switch (childElement.Name)
				{
					case "Attribute":
						AttributeElement childItem = new AttributeElement();
						childItem.LoadFrom(childElement);
						this.Attributes.Add(childItem);
						break;
				}
			}
		}

		internal void SaveTo(Artech.Packages.Patterns.Objects.PatternInstanceElement element)
		{
			if (element == null)
				throw new System.ArgumentNullException("element");

			if (element.Type != "Attributes")
                throw new Artech.Packages.Patterns.PatternInstanceException(string.Format("Objects of class '{0}' can only be saved to elements of type '{1}'", this.GetType().FullName, "Attributes")); 

			element.Initialize();

			SaveAttribute(element, "dummy", m_Dummy, m_IsDummyDefault);
			if(m_Attributes != null)
			{
				PatternInstanceElement childElementPL;
				foreach (AttributeElement childItem in Attributes)
				{
					// Each attribute gets a newly added child named "Attribute", the same name
					// LoadFrom matches, so a save followed by a load rebuilds the list.
					childElementPL = element.Children.AddNewElement("Attribute");
					childItem.SaveTo(childElementPL);
				}
			}
		}

		private void SaveAttribute(Artech.Packages.Patterns.Objects.PatternInstanceElement element, string attName, object attValue, bool isAttDefault)
		{
			// A value is written only when it was explicitly set and is not null; otherwise the
			// property is left out.
			if (!isAttDefault && attValue != null)
				element.Attributes[attName] = attValue;
		}

		public AttributesElement Clone()
		{
			AttributesElement clone = new AttributesElement();

			clone.Dummy = this.Dummy;
			foreach (AttributeElement childItem in this.Attributes)
			{
				// Attributes are cloned one by one and added through the collection, so each copy
				// gets the clone as its parent.
				clone.Attributes.Add(childItem.Clone());
			}
			return clone;
		}
		IPXOAVInstanceElement IPXOAVInstanceElement.Clone()
		{
			return this.Clone();
		}
		#region GetElement
		/// <summary>
		/// Consumes path from the front, removing the first step from the caller's list before
		/// recursing, so the list is emptied as the walk proceeds; an empty path returns this
		/// object.
		/// </summary>
		internal object GetElement(System.Collections.Generic.List<string> path)
		{
			if (path.Count == 0)
				return this;

			string item;
			int arrayIndex;
			PXOAVInstance.ParseChildPath(path[0], out item, out arrayIndex);
			path.RemoveAt(0);

			switch (item)
			{
				case "Attribute":
					// An index outside the list yields null rather than an exception, while an
					// unknown child name falls through to the throw below.
					if(m_Attributes != null && arrayIndex >= 0 && arrayIndex < m_Attributes.Count)
						return m_Attributes[arrayIndex].GetElement(path);
					return null;
			}

			throw new Artech.Packages.Patterns.PatternInstanceException(string.Format("Child '{0}' not found in '{1}'.", item, this.GetType()));
		}
		#endregion
		public override string ToString()
		{
			return "Attributes";
		}
    }
}
