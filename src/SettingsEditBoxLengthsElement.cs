/*
 * Holds the EditBoxLengths settings element, made of two semicolon-separated string lists, and
 * moves it to and from a PatternInstanceElement. Each value has a flag that marks it as still
 * default. Setters clear the flag, LoadFrom takes both value and flag from the element, and SaveTo
 * writes only values that are not default, so defaults stay implicit in the stored element.
 * PXOAVSettings must set Parent before Settings is read.
 */
namespace SyriVia.Patterns.PXOAV
{
	using System;
	
	using Artech.Genexus.Common;
	using Artech.Genexus.Common.Parts.SDT;
	using Artech.Genexus.Common.Objects;
	using Artech.Architecture.Common.Objects;
	using Artech.Architecture.UI.Framework.Services;
	using Artech.Packages.Patterns.Custom;
	using Artech.Packages.Patterns.Objects;
	using Artech.Packages.Patterns.Specification;
	using Artech.Packages.Patterns.Synchronization;
	using Artech.Packages.Patterns;
	using Artech.Common.Properties;
	using Artech.Common.Diagnostics;
	using Artech.Common.Collections;
	using System.Collections.Generic;
	using System.Windows.Forms;

	
	// ==============================================================================================
	// NOTE: This code has been generated automatically. Any change to this file might be lost.
	// ==============================================================================================
	public class SettingsEditBoxLengthsElement : IPXOAVSettingsElement
	{
		/// <summary>
		/// Built-in-code objects and clones also keep "&lt;Unknown&gt;" here.
		/// </summary>
		protected string m_ElementName;	// Name of the element (only filled if the object is loaded from XML)
		private string m_Character;
		private bool m_IsCharacterDefault;
		private string m_Numeric;
		private bool m_IsNumericDefault;

		private PXOAVSettings m_Parent;	// Parent object

		// ------------------------------------------------------------------------------------
		// Constructor
		// ------------------------------------------------------------------------------------
		public SettingsEditBoxLengthsElement()
		{
			this.Initialize();
		}

		/// <summary>
		/// Resets every value to its default and marks each one default. LoadFrom relies on this
		/// reset before it reads.
		/// </summary>
		public void Initialize()
		{
			this.m_ElementName = "<Unknown>";
			// Kept as one string; nothing in this class splits or checks the list.
			this.m_Character = "30;50;500";
			this.m_IsCharacterDefault = true;
			this.m_Numeric = "1;5;6.2;12.2;13;14.4";
			this.m_IsNumericDefault = true;
		}

		public PXOAVSettings Settings
		{
			// Reaches the root settings through the parent's interface, and throws
			// NullReferenceException while Parent is unset.
			get { return ((IPXOAVSettingsElement)this.Parent).Settings; }
		}
		
		public PXOAVSettings Parent
		{
			get { return this.m_Parent; }
			internal set { this.m_Parent = value; }
		}

		IPXOAVSettingsElement IPXOAVSettingsElement.Parent
		{
			get { return this.Parent; }
		}

		internal string ElementName
		{
			get { return this.m_ElementName; }
		}

		public string Character
		{
			get { return this.m_Character; }
			set { this.m_Character = value; this.m_IsCharacterDefault = false; }
		}

		public string Numeric
		{
			get { return this.m_Numeric; }
			set { this.m_Numeric = value; this.m_IsNumericDefault = false; }
		}

		internal void LoadFrom(PatternInstanceElement element)
		{
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}

			if (element.Type != "EditBoxLengths")
			{
				throw new PatternInstanceException(String.Format(
					"Objects of class '{0}' can only be loaded from elements of type '{1}'",
					this.GetType().FullName,
					"EditBoxLengths"
					));
			}

			// Values and default flags are read in pairs, so a property the element holds at its
			// default comes back flagged default and SaveTo will not write it back.
			this.Initialize();
			this.m_ElementName = element.Name;
			this.m_Character = element.Attributes.GetPropertyValue<string>("Character");
			this.m_IsCharacterDefault = element.Attributes.IsPropertyDefault("Character");
			this.m_Numeric = element.Attributes.GetPropertyValue<string>("Numeric");
			this.m_IsNumericDefault = element.Attributes.IsPropertyDefault("Numeric");
		}

		internal void SaveTo(PatternInstanceElement element)
		{
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}

			if (element.Type != "EditBoxLengths")
			{
				throw new PatternInstanceException(String.Format(
					"Objects of class '{0}' can only be saved to elements of type '{1}'",
					this.GetType().FullName,
					"EditBoxLengths"
					));
			}

			// Initializes the target element before writing; any attribute skipped below is left
			// as Initialize makes it.
			element.Initialize();
			SaveAttribute(element, "Character", this.m_Character, this.m_IsCharacterDefault);
			SaveAttribute(element, "Numeric", this.m_Numeric, this.m_IsNumericDefault);
		}

		private void SaveAttribute(
			PatternInstanceElement element,
			string attName,
			object attValue,
			bool isAttDefault)
		{
			// A null value is skipped even when it is marked non-default.
			if (!isAttDefault && attValue != null)
				element.Attributes[attName] = attValue;
		}

		public SettingsEditBoxLengthsElement Clone()
		{
			SettingsEditBoxLengthsElement cloned = new SettingsEditBoxLengthsElement();
			// Copying through the setters marks both values non-default in the clone, so the
			// clone's SaveTo writes them even if they equal the defaults. The clone has no Parent
			// and keeps the "<Unknown>" name.
			cloned.Character = this.Character;
			cloned.Numeric = this.Numeric;
			return cloned;
		}

		IPXOAVSettingsElement IPXOAVSettingsElement.Clone()
		{
			return this.Clone();
		}

		internal object GetElement(List<string> path)
		{
			// This element has no children: an empty path returns it, and any path segment throws.
			if (path.Count == 0)
			{
				return this;
			}
			
			string name = path[0];
			throw new PatternInstanceException(string.Format("Child '{0}' not found in '{1}'.", name, this.GetType()));
		}

		// ------------------------------------------------------------------------------------
		// To string
		// ------------------------------------------------------------------------------------
		public override string ToString()
		{
			return "EditBox Lengths";
		}
	}
}
