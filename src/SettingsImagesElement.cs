/*
 * Holds the Images settings element, made of five image name strings, and moves it to and from a
 * PatternInstanceElement. Each name has a paired default flag: setters clear it, LoadFrom copies
 * both name and flag from the element, and SaveTo writes only names that are non-default and
 * non-null, leaving defaults implicit. Clone builds a copy with no parent. PXOAVSettings must set
 * Parent before Settings is read.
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
	public class SettingsImagesElement : IPXOAVSettingsElement
	{
		/// <summary>
		/// Only LoadFrom replaces the "&lt;Unknown&gt;" placeholder with the element's name.
		/// </summary>
		protected string m_ElementName;	// Name of the element (only filled if the object is loaded from XML)
		/// <summary>
		/// Each name field is paired with the flag after it, and each pair is handled in
		/// Initialize, LoadFrom, SaveTo and Clone alike.
		/// </summary>
		private string m_ButtonLeft;
		private bool m_IsButtonLeftDefault;
		private string m_ButtonBackground;
		private bool m_IsButtonBackgroundDefault;
		private string m_ButtonRight;
		private bool m_IsButtonRightDefault;
		private string m_Prompt;
		private bool m_IsPromptDefault;
		private string m_EditorError;
		private bool m_IsEditorErrorDefault;

		private PXOAVSettings m_Parent;	// Parent object

		// ------------------------------------------------------------------------------------
		// Constructor
		// ------------------------------------------------------------------------------------
		public SettingsImagesElement()
		{
			this.Initialize();
		}

		/// <summary>
		/// Sets every name to its default and every flag to true. The constructor calls it, and so
		/// does the start of LoadFrom.
		/// </summary>
		public void Initialize()
		{
			this.m_ElementName = "<Unknown>";
			this.m_ButtonLeft = "PXToolsButtonLeft";
			this.m_IsButtonLeftDefault = true;
			this.m_ButtonBackground = "PXToolsButtonBackground";
			this.m_IsButtonBackgroundDefault = true;
			this.m_ButtonRight = "PXToolsButtonRight";
			this.m_IsButtonRightDefault = true;
			this.m_Prompt = "prompt";
			this.m_IsPromptDefault = true;
			this.m_EditorError = "PXToolsOAVEditorAlert";
			this.m_IsEditorErrorDefault = true;
		}

		public PXOAVSettings Settings
		{
			// Needs Parent to have been set; with a null Parent this throws
			// NullReferenceException.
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

		public string ButtonLeft
		{
			get { return this.m_ButtonLeft; }
			// Assigning any value, even the current default, clears the default flag, so SaveTo
			// will write it.
			set { this.m_ButtonLeft = value; this.m_IsButtonLeftDefault = false; }
		}

		public string ButtonBackground
		{
			get { return this.m_ButtonBackground; }
			set { this.m_ButtonBackground = value; this.m_IsButtonBackgroundDefault = false; }
		}

		public string ButtonRight
		{
			get { return this.m_ButtonRight; }
			set { this.m_ButtonRight = value; this.m_IsButtonRightDefault = false; }
		}

		public string Prompt
		{
			get { return this.m_Prompt; }
			set { this.m_Prompt = value; this.m_IsPromptDefault = false; }
		}

		public string EditorError
		{
			get { return this.m_EditorError; }
			set { this.m_EditorError = value; this.m_IsEditorErrorDefault = false; }
		}

		internal void LoadFrom(PatternInstanceElement element)
		{
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}

			if (element.Type != "Images")
			{
				throw new PatternInstanceException(String.Format(
					"Objects of class '{0}' can only be loaded from elements of type '{1}'",
					this.GetType().FullName,
					"Images"
					));
			}

			// Resetting first gives a known state before the five name and flag pairs are
			// overwritten from the element.
			this.Initialize();
			this.m_ElementName = element.Name;
			this.m_ButtonLeft = element.Attributes.GetPropertyValue<string>("ButtonLeft");
			// A name the element holds at its default comes back flagged default and is not
			// written by SaveTo.
			this.m_IsButtonLeftDefault = element.Attributes.IsPropertyDefault("ButtonLeft");
			this.m_ButtonBackground = element.Attributes.GetPropertyValue<string>("ButtonBackground");
			this.m_IsButtonBackgroundDefault = element.Attributes.IsPropertyDefault("ButtonBackground");
			this.m_ButtonRight = element.Attributes.GetPropertyValue<string>("ButtonRight");
			this.m_IsButtonRightDefault = element.Attributes.IsPropertyDefault("ButtonRight");
			this.m_Prompt = element.Attributes.GetPropertyValue<string>("Prompt");
			this.m_IsPromptDefault = element.Attributes.IsPropertyDefault("Prompt");
			this.m_EditorError = element.Attributes.GetPropertyValue<string>("EditorError");
			this.m_IsEditorErrorDefault = element.Attributes.IsPropertyDefault("EditorError");
		}

		internal void SaveTo(PatternInstanceElement element)
		{
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}

			// Saving to an element of another type throws PatternInstanceException, just as
			// loading does.
			if (element.Type != "Images")
			{
				throw new PatternInstanceException(String.Format(
					"Objects of class '{0}' can only be saved to elements of type '{1}'",
					this.GetType().FullName,
					"Images"
					));
			}

			// The target is initialized before the five writes below, and any of those writes may
			// be skipped.
			element.Initialize();
			SaveAttribute(element, "ButtonLeft", this.m_ButtonLeft, this.m_IsButtonLeftDefault);
			SaveAttribute(element, "ButtonBackground", this.m_ButtonBackground, this.m_IsButtonBackgroundDefault);
			SaveAttribute(element, "ButtonRight", this.m_ButtonRight, this.m_IsButtonRightDefault);
			SaveAttribute(element, "Prompt", this.m_Prompt, this.m_IsPromptDefault);
			SaveAttribute(element, "EditorError", this.m_EditorError, this.m_IsEditorErrorDefault);
		}

		private void SaveAttribute(
			PatternInstanceElement element,
			string attName,
			object attValue,
			bool isAttDefault)
		{
			// For example, a Prompt set to null through the setter is non-default but is still not
			// written.
			if (!isAttDefault && attValue != null)
				element.Attributes[attName] = attValue;
		}

		public SettingsImagesElement Clone()
		{
			SettingsImagesElement cloned = new SettingsImagesElement();
			// All five names pass through the setters, so the clone marks them all non-default and
			// saves each non-null one explicitly. ElementName and Parent are not copied.
			cloned.ButtonLeft = this.ButtonLeft;
			cloned.ButtonBackground = this.ButtonBackground;
			cloned.ButtonRight = this.ButtonRight;
			cloned.Prompt = this.Prompt;
			cloned.EditorError = this.EditorError;
			return cloned;
		}

		IPXOAVSettingsElement IPXOAVSettingsElement.Clone()
		{
			return this.Clone();
		}

		internal object GetElement(List<string> path)
		{
			// Images has no children; a non-empty path throws with its first segment named in the
			// message.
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
			// Fixed display text that does not depend on the stored names.
			return "Images";
		}
	}
}
