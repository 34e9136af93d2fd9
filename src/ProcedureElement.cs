/*
 * Holds the name of one procedure and converts it to and from a pattern instance element of type
 * "Procedure". Its single Name setting is written only after it has been set explicitly or loaded
 * as non-default. Unlike most elements, its parent is typed only as IPXOAVInstanceElement, so any
 * element can own it, and Instance is resolved by asking that parent.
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
	/// Params to run a Procedure
	/// </summary>
    public class ProcedureElement : IPXOAVInstanceElement
    {
        protected string m_ElementName;
		private string m_Name;
		private bool m_IsNameDefault;
		private IPXOAVInstanceElement m_Parent;

		public ProcedureElement()
		{
			Initialize();
		}

		public void Initialize()
		{
			m_ElementName = "<Unknown>";
			// The initial name is "<default>" with its flag true, so a fresh procedure saves
			// without a name property.
			m_Name = "<default>";
			m_IsNameDefault = true;
		}

        /// <summary>
        /// Delegates up the parent chain; throws NullReferenceException when no parent is set.
        /// </summary>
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

		/// <summary>
		/// Procedure name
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

		internal void LoadFrom(Artech.Packages.Patterns.Objects.PatternInstanceElement element)
		{
			if (element == null)
				throw new System.ArgumentNullException("element");

            if (element.Type != "Procedure")
                throw new Artech.Packages.Patterns.PatternInstanceException(string.Format("Objects of class '{0}' can only be loaded from elements of type '{1}'", this.GetType().FullName, "Procedure")); 

			Initialize();

			m_ElementName = element.Name;
			m_Name = element.Attributes.GetPropertyValue<string>("name");
			m_IsNameDefault = element.Attributes.IsPropertyDefault("name");
		}

		internal void SaveTo(Artech.Packages.Patterns.Objects.PatternInstanceElement element)
		{
			if (element == null)
				throw new System.ArgumentNullException("element");

			if (element.Type != "Procedure")
                throw new Artech.Packages.Patterns.PatternInstanceException(string.Format("Objects of class '{0}' can only be saved to elements of type '{1}'", this.GetType().FullName, "Procedure")); 

			// Clears the target before writing, so an element saved earlier loses a name that is
			// now default.
			element.Initialize();

			SaveAttribute(element, "name", m_Name, m_IsNameDefault);
		}

		private void SaveAttribute(Artech.Packages.Patterns.Objects.PatternInstanceElement element, string attName, object attValue, bool isAttDefault)
		{
			if (!isAttDefault && attValue != null)
				element.Attributes[attName] = attValue;
		}

		public ProcedureElement Clone()
		{
			ProcedureElement clone = new ProcedureElement();

			// Only Name is copied, which also clears the clone's default flag; ElementName and
			// Parent are not carried over.
			clone.Name = this.Name;
			return clone;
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
			// Uses ElementName, not Name: a procedure loaded from an element named "Proc1" shows
			// "Procedure: Proc1", and one never loaded shows "Procedure: <Unknown>".
			return string.Format(CultureInfo.CurrentCulture, "Procedure: {0}", ElementName);
		}

        public string ObjectName
        {
            get
            {
                // Computed on each read by ObjectNames.ProcedureName from this element.
                return ObjectNames.ProcedureName(this);
            }
        }
    }
}
