/*
 * Holds the Form settings element, whose single BorderProgrammingStyle value is normally one of
 * the BorderProgrammingStyleValue strings, and moves it to and from a PatternInstanceElement. The
 * value carries a default flag: the setter clears it, LoadFrom reads it from the element, and
 * SaveTo writes the value only when the flag is false. PXOAVSettings must set Parent before
 * Settings is read.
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
	public class SettingsFormElement : IPXOAVSettingsElement
	{
		/// <summary>
		/// Only LoadFrom replaces the "&lt;Unknown&gt;" placeholder.
		/// </summary>
		protected string m_ElementName;	// Name of the element (only filled if the object is loaded from XML)
		private string m_BorderProgrammingStyle;
		private bool m_IsBorderProgrammingStyleDefault;

		private PXOAVSettings m_Parent;	// Parent object

		// ------------------------------------------------------------------------------------
		// Constructor
		// ------------------------------------------------------------------------------------
		public SettingsFormElement()
		{
			this.Initialize();
		}

		public void Initialize()
		{
			this.m_ElementName = "<Unknown>";
			// GeneXus is the default style; PXTools is the only other named value.
			this.m_BorderProgrammingStyle = BorderProgrammingStyleValue.GeneXus;
			this.m_IsBorderProgrammingStyleDefault = true;
		}

		public PXOAVSettings Settings
		{
			// Throws NullReferenceException while Parent is unset, because the root settings are
			// reached through the parent.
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

		public string BorderProgrammingStyle
		{
			get { return this.m_BorderProgrammingStyle; }
			// Any string is accepted; nothing here checks it against BorderProgrammingStyleValue.
			set { this.m_BorderProgrammingStyle = value; this.m_IsBorderProgrammingStyleDefault = false; }
		}

		internal void LoadFrom(PatternInstanceElement element)
		{
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}

			if (element.Type != "Form")
			{
				throw new PatternInstanceException(String.Format(
					"Objects of class '{0}' can only be loaded from elements of type '{1}'",
					this.GetType().FullName,
					"Form"
					));
			}

			// The value and its default flag come from the element together, so a style the
			// element holds at its default is not written back by SaveTo.
			this.Initialize();
			this.m_ElementName = element.Name;
			this.m_BorderProgrammingStyle = element.Attributes.GetPropertyValue<string>("BorderProgrammingStyle");
			this.m_IsBorderProgrammingStyleDefault = element.Attributes.IsPropertyDefault("BorderProgrammingStyle");
		}

		internal void SaveTo(PatternInstanceElement element)
		{
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}

			if (element.Type != "Form")
			{
				throw new PatternInstanceException(String.Format(
					"Objects of class '{0}' can only be saved to elements of type '{1}'",
					this.GetType().FullName,
					"Form"
					));
			}

			// The target element is initialized before writing, so this call sets at most the one
			// non-default value.
			element.Initialize();
			SaveAttribute(element, "BorderProgrammingStyle", this.m_BorderProgrammingStyle, this.m_IsBorderProgrammingStyleDefault);
		}

		private void SaveAttribute(
			PatternInstanceElement element,
			string attName,
			object attValue,
			bool isAttDefault)
		{
			// Nothing is written when the value is default or null.
			if (!isAttDefault && attValue != null)
				element.Attributes[attName] = attValue;
		}

		public SettingsFormElement Clone()
		{
			SettingsFormElement cloned = new SettingsFormElement();
			// The setter marks the clone's value non-default, so the clone saves it explicitly
			// even when it is GeneXus. Parent stays null on the clone.
			cloned.BorderProgrammingStyle = this.BorderProgrammingStyle;
			return cloned;
		}

		IPXOAVSettingsElement IPXOAVSettingsElement.Clone()
		{
			return this.Clone();
		}

		internal object GetElement(List<string> path)
		{
			// There are no child elements: an empty path returns this object, and any other path
			// throws PatternInstanceException.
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
			return "Form";
		}

		public static class BorderProgrammingStyleValue
		{
			public const string PXTools = "PXTools";
			public const string GeneXus = "GeneXus";
		}
	}
}
