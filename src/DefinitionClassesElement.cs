/*
 * Collection of class rules whose items are attached to the collection's own Parent instance as
 * they are added, not to the collection itself; Parent must therefore be assigned before the first
 * add.
 */
using System;
using Artech.Common.Collections;
using SyriVia.Patterns.PXOAV.Helpers;

namespace SyriVia.Patterns.PXOAV
{
	/// <summary>
	/// Collection of rules to validate objects of type can be inherited from the definition.
	/// </summary>
    public class DefinitionClassesElement : BaseCollection<DefinitionClassElement>
    {
        protected string m_ElementName;
        private PXOAVInstance m_Parent;

        internal DefinitionClassesElement()
		{
			Initialize();
		}
		private void Initialize()
		{
			// ElementName starts as "<Unknown>" and, unlike in the element classes, can be set
			// internally.
			m_ElementName = "<Unknown>";

			ItemAdded += new EventHandler<CollectionItemEventArgs<DefinitionClassElement>>(this.Collection_ItemAdded);
		}

        internal string ElementName
        {
            get { return m_ElementName; }
            set { m_ElementName = value; }
        }

        public PXOAVInstance Parent
        {
            get { return m_Parent; }
            internal set { m_Parent = value; }
        }

        /// <summary>
        /// Throws PatternInstanceException when Parent is null; otherwise sets the added rule's
        /// Parent to the same PXOAVInstance.
        /// </summary>
        private void Collection_ItemAdded(object sender, CollectionItemEventArgs<DefinitionClassElement> e)
        {
            if (Parent == null)
                throw new Artech.Packages.Patterns.PatternInstanceException("Parent of DefinitionClassesElement must be set before adding elements.");

            e.Data.Parent = Parent;
        }

		public override string ToString()
		{
			return "Definition Classes";
		}
    }
}
