/*
 * Keeps the pattern's settings as a root object that owns twelve section objects, and converts
 * them to and from the PatternInstanceElement tree held by PatternSettings. Get caches one
 * instance per KBModel in a model property and rebuilds it when its VersionId no longer matches
 * the stored settings. LoadFrom and SaveTo walk the children of a "Config" element by name, and
 * each section loads or saves itself. GetElement resolves a slash-separated internal path that
 * starts with "config" down through the sections. Clone copies each section through that section's
 * own Clone.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Artech.Common;
using Artech.Common.Collections;
using Artech.Common.Diagnostics;
using Artech.Common.Helpers;
using Artech.Architecture.Common.Services;
using Artech.Common.Properties;

using Artech.Packages.Patterns.Objects;
using Artech.Packages.Patterns;
using SyriVia.Patterns.PXOAV;
using Artech.Architecture.Common.Objects;

namespace SyriVia.Patterns.PXOAV
{
    ///<summary>
    ///Represents the given pattern's settings.
    ///</summary>
	public class PXOAVSettings: IPXOAVSettingsElement
	{
        #region Constructors and general

        /// <summary>
        /// Key under which Get caches the settings object on the KBModel. ResetCache clears the
        /// same key, so both must use this one name.
        /// </summary>
        private const string k_ModelProperty = "PXOAV:Settings";
        
        /// <summary>
        /// Version of the PatternSettings this object was built from. Get compares it with the
        /// stored settings' VersionId to tell whether the cached object is stale. It starts at 0
        /// and is set only by Get, after construction.
        /// </summary>
        private int m_VersionId = 0;

        /// <summary>
        /// Source settings kept by LoadFrom(PatternSettings) so ToXmlDocument can serialize them.
        /// Objects created only from a KBModel, as Clone does, never set it.
        /// </summary>
        private PatternSettings m_Settings;

        private readonly KBModel m_Model;


		/// <summary>
		/// Name of the element this object was loaded from. It is "&lt;Unknown&gt;" until
		/// LoadFrom(PatternInstanceElement) runs.
		/// </summary>
		protected string m_ElementName;

		/// <summary>
		/// One field per settings section. Initialize fills each with a default instance whose
		/// Parent is this object; LoadFrom and the property setters later replace them.
		/// </summary>
		private SettingsTemplateElement m_Template;
		private SettingsPrefixsElement m_Prefixs;
		private SettingsSuffixsElement m_Suffixs;
		private SettingsThemeClassesElement m_ThemeClasses;
		private SettingsLiteralsElement m_Literals;
		private SettingsMasterPagesElement m_MasterPages;
		private SettingsStandardActionsElement m_StandardActions;
		private SettingsSystemAttributesElement m_SystemAttributes;
		private SettingsSystemDomainsElement m_SystemDomains;
		private SettingsEditBoxLengthsElement m_EditBoxLengths;
		private SettingsImagesElement m_Images;
		private SettingsFormElement m_Form;

        /// <summary>
        /// Returns the cached settings for the model, or builds new ones when nothing is cached or
        /// the versions differ. Example: the cache holds version 3 and the stored PatternSettings
        /// are at version 4. A new object is loaded from the PatternSettings, stamped with 4 and
        /// stored on the model, so later calls at version 4 reuse it without reloading.
        /// </summary>
        public static PXOAVSettings Get(KBModel model)
        {
            PatternSettings patternSettings = PatternSettings.Get(model, PXOAVPattern.Definition);

            PXOAVSettings settings = model.GetPropertyValue<PXOAVSettings>(k_ModelProperty);

            if (settings == null || settings.VersionId != patternSettings.VersionId)
            {
                settings = new PXOAVSettings(patternSettings);
                // The constructor does not copy the version, so it is stamped here. Without this,
                // the cached object would keep 0, and any nonzero stored version would force a
                // rebuild on every call.
                settings.VersionId = patternSettings.VersionId;
                // Stores the fresh object under the model key so the next Get finds it.
                model.SilentSetPropertyValue(k_ModelProperty, settings);

            }

            return settings;

        }

        /// <summary>
        /// Drops the cached object, so the next Get rebuilds it from the stored PatternSettings.
        /// </summary>
        internal static void ResetCache(KBModel model)
        {

            model.ResetProperty(k_ModelProperty);

        }

        internal int VersionId
        {

            get
            {

                return m_VersionId;

            }

            private set
            {

                m_VersionId = value;

            }

        }

        /// <summary>
        /// Order matters. The PatternSettings are kept for ToXmlDocument, the sections are reset to
        /// defaults, and then everything is loaded from the root element of the pattern part.
        /// </summary>
        private void LoadFrom(PatternSettings settings)
        {

            m_Settings = settings;

            Initialize();

            this.LoadFrom(settings.PatternPart.RootElement);

        }

        /// <summary>
        /// Serializes the stored pattern part, not the section objects. Changes made through the
        /// properties appear here only once they have been written into that pattern part, for
        /// example by SaveTo. It needs m_Settings, so it works only on objects built from
        /// PatternSettings.
        /// </summary>
        public XmlDocument ToXmlDocument()
        {

            return this.m_Settings.PatternPart.ToXmlDocument();

        }

		///<summary>
		///Creates a new instance of PXOAVSettings
		///</summary>
		public PXOAVSettings(KBModel model)
		{
			// Keeps the model and gives every section its default values. Used directly by Clone
			// and as the first step of the PatternSettings constructor.
			m_Model = model;

			Initialize();
		}
        
		///<summary>
		///Creates a new instance of PXOAVSettings, initialized with the values stored in an object of the PatternSettings class
		///</summary>
		public PXOAVSettings(PatternSettings settings) : this(settings.Model)
		{
			// Runs after the chained KBModel constructor, so the sections start at defaults and
			// are then overwritten from the stored settings.
			this.LoadFrom(settings);
		}

        ///<summary>
        ///Initializes the collections of the PXOAVSettings class to their default values.
        ///</summary>
        public void Initialize()
		{
			// Creates a fresh default object for every section and points its Parent at this root.
			// Section objects held before are dropped, so a caller that kept a reference to an old
			// section no longer affects these settings.
			m_ElementName = "<Unknown>";
			m_Template = new SettingsTemplateElement();
			m_Template.Parent = this;
			m_Prefixs = new SettingsPrefixsElement();
			m_Prefixs.Parent = this;
			m_Suffixs = new SettingsSuffixsElement();
			m_Suffixs.Parent = this;
			m_ThemeClasses = new SettingsThemeClassesElement();
			m_ThemeClasses.Parent = this;
			m_Literals = new SettingsLiteralsElement();
			m_Literals.Parent = this;
			m_MasterPages = new SettingsMasterPagesElement();
			m_MasterPages.Parent = this;
			m_StandardActions = new SettingsStandardActionsElement();
			m_StandardActions.Parent = this;
			m_SystemAttributes = new SettingsSystemAttributesElement();
			m_SystemAttributes.Parent = this;
			m_SystemDomains = new SettingsSystemDomainsElement();
			m_SystemDomains.Parent = this;
			m_EditBoxLengths = new SettingsEditBoxLengthsElement();
			m_EditBoxLengths.Parent = this;
			m_Images = new SettingsImagesElement();
			m_Images.Parent = this;
			m_Form = new SettingsFormElement();
			m_Form.Parent = this;
		}
        ///<summary>
        ///Method Get
        ///</summary>
        public KBModel Model
        {
            get
            {
                return m_Model;
            }
        }
		#endregion Constructors and general



		#region properties

		/// <summary>
		/// This object is the root of the settings tree: its Settings is itself, and its Parent is
		/// null.
		/// </summary>
		PXOAVSettings IPXOAVSettingsElement.Settings
		{
			get { return this; }
		}

		IPXOAVSettingsElement IPXOAVSettingsElement.Parent
		{
			get { return null; }
		}

		internal string ElementName
		{

			get
			{

				return m_ElementName;

			}

		}
        ///<summary>
        ///Property to get or set
        ///</summary>
		public SettingsTemplateElement Template
		{
		
			get
			{
				return m_Template;
			}
			// Rejects null, then adopts the new section by setting its Parent to this object, so
			// the section's Settings lookup reaches this root. Every section setter below follows
			// the same rule, which keeps every section field non-null after Initialize.
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				m_Template = value;
				m_Template.Parent = this;
			}
		}
        ///<summary>
        ///Property to get or set
        ///</summary>
		public SettingsPrefixsElement Prefixs
		{
		
			get
			{
				return m_Prefixs;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				m_Prefixs = value;
				m_Prefixs.Parent = this;
			}
		}
        ///<summary>
        ///Property to get or set
        ///</summary>
		public SettingsSuffixsElement Suffixs
		{
		
			get
			{
				return m_Suffixs;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				m_Suffixs = value;
				m_Suffixs.Parent = this;
			}
		}
        ///<summary>
        ///Property to get or set
        ///</summary>
		public SettingsThemeClassesElement ThemeClasses
		{
		
			get
			{
				return m_ThemeClasses;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				m_ThemeClasses = value;
				m_ThemeClasses.Parent = this;
			}
		}
        ///<summary>
        ///Property to get or set
        ///</summary>
		public SettingsLiteralsElement Literals
		{
		
			get
			{
				return m_Literals;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				m_Literals = value;
				m_Literals.Parent = this;
			}
		}
        ///<summary>
        ///Property to get or set
        ///</summary>
		public SettingsMasterPagesElement MasterPages
		{
		
			get
			{
				return m_MasterPages;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				m_MasterPages = value;
				m_MasterPages.Parent = this;
			}
		}
        ///<summary>
        ///Property to get or set
        ///</summary>
		public SettingsStandardActionsElement StandardActions
		{
		
			get
			{
				return m_StandardActions;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				m_StandardActions = value;
				m_StandardActions.Parent = this;
			}
		}
        ///<summary>
        ///Property to get or set
        ///</summary>
		public SettingsSystemAttributesElement SystemAttributes
		{
		
			get
			{
				return m_SystemAttributes;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				m_SystemAttributes = value;
				m_SystemAttributes.Parent = this;
			}
		}
        ///<summary>
        ///Property to get or set
        ///</summary>
		public SettingsSystemDomainsElement SystemDomains
		{
		
			get
			{
				return m_SystemDomains;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				m_SystemDomains = value;
				m_SystemDomains.Parent = this;
			}
		}
        ///<summary>
        ///Property to get or set
        ///</summary>
		public SettingsEditBoxLengthsElement EditBoxLengths
		{
		
			get
			{
				return m_EditBoxLengths;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				m_EditBoxLengths = value;
				m_EditBoxLengths.Parent = this;
			}
		}
        ///<summary>
        ///Property to get or set
        ///</summary>
		public SettingsImagesElement Images
		{
		
			get
			{
				return m_Images;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				m_Images = value;
				m_Images.Parent = this;
			}
		}
        ///<summary>
        ///Property to get or set
        ///</summary>
		public SettingsFormElement Form
		{
		
			get
			{
				return m_Form;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				m_Form = value;
				m_Form.Parent = this;
			}
		}
		#endregion properties



		///<summary>
		///Saves the information of the current object to a PatternSettings object.
		///</summary>
		public void SaveTo(PatternSettings settings)
		{
			// Writes into the root element of the given settings' pattern part, which must be of
			// type "Config".
			SaveTo(settings.PatternPart.RootElement);
		}
		#region PXOAVSettings.LoadFrom()
		/// <summary>
		/// Requires an element of type "Config". Resets every section to its defaults, then
		/// replaces each section whose name appears among the children. Children with other names
		/// are ignored, and a section missing from the element keeps its default values. If a name
		/// appears twice, the later child wins because it is assigned last.
		/// </summary>
		internal void LoadFrom(PatternInstanceElement element)
		{
			
			if(element == null)
				throw new ArgumentNullException("element");

			if(element.Type != "Config")
				throw new PatternInstanceException(string.Format("Objects of class '{0}' can only be loaded from elements of type '{1}'", GetType().FullName, "Config"));

			// Reset first so that sections absent from this element do not keep values from an
			// earlier load.
			Initialize();

			// Records the element's name so ElementName reflects the loaded element instead of
			// "<Unknown>".
			m_ElementName = element.Name;

			foreach(PatternInstanceElement child in element.Children)
			{
				switch(child.Name)
				{
					case "Template":
						// Each section is built in a new object and then assigned through the
						// property, so the null check and the Parent assignment apply. The same
						// steps repeat for every case below.
						SettingsTemplateElement templateElem = new SettingsTemplateElement();
						templateElem.LoadFrom(child);
						this.Template = templateElem;
						break;

					case "Prefixs":
						SettingsPrefixsElement prefixsElem = new SettingsPrefixsElement();
						prefixsElem.LoadFrom(child);
						this.Prefixs = prefixsElem;
						break;

					case "Suffixs":
						SettingsSuffixsElement suffixsElem = new SettingsSuffixsElement();
						suffixsElem.LoadFrom(child);
						this.Suffixs = suffixsElem;
						break;

					case "ThemeClasses":
						SettingsThemeClassesElement themeClassesElem = new SettingsThemeClassesElement();
						themeClassesElem.LoadFrom(child);
						this.ThemeClasses = themeClassesElem;
						break;

					case "Literals":
						SettingsLiteralsElement literalsElem = new SettingsLiteralsElement();
						literalsElem.LoadFrom(child);
						this.Literals = literalsElem;
						break;

					case "MasterPages":
						SettingsMasterPagesElement masterPagesElem = new SettingsMasterPagesElement();
						masterPagesElem.LoadFrom(child);
						this.MasterPages = masterPagesElem;
						break;

					case "StandardActions":
						SettingsStandardActionsElement standardActionsElem = new SettingsStandardActionsElement();
						standardActionsElem.LoadFrom(child);
						this.StandardActions = standardActionsElem;
						break;

					case "SystemAttributes":
						SettingsSystemAttributesElement systemAttributesElem = new SettingsSystemAttributesElement();
						systemAttributesElem.LoadFrom(child);
						this.SystemAttributes = systemAttributesElem;
						break;

					case "SystemDomains":
						SettingsSystemDomainsElement systemDomainsElem = new SettingsSystemDomainsElement();
						systemDomainsElem.LoadFrom(child);
						this.SystemDomains = systemDomainsElem;
						break;

					case "EditBoxLengths":
						SettingsEditBoxLengthsElement editBoxLengthsElem = new SettingsEditBoxLengthsElement();
						editBoxLengthsElem.LoadFrom(child);
						this.EditBoxLengths = editBoxLengthsElem;
						break;

					case "Images":
						SettingsImagesElement imagesElem = new SettingsImagesElement();
						imagesElem.LoadFrom(child);
						this.Images = imagesElem;
						break;

					case "Form":
						SettingsFormElement formElem = new SettingsFormElement();
						formElem.LoadFrom(child);
						this.Form = formElem;
						break;

				}
			}
		}
		#endregion PXOAVSettings.LoadFrom()


		#region PXOAVSettings.SaveTo()
		/// <summary>
		/// Requires an element of type "Config". Reinitializes the target element, then writes each
		/// section into the child with the section's own name, looked up through element.Children.
		/// </summary>
		internal void SaveTo(PatternInstanceElement element)
		{
			if(element == null)
				throw new ArgumentNullException("element");

			if(element.Type != "Config")
				throw new PatternInstanceException(string.Format("Objects of class '{0}' can only be saved to elements of type '{1}'", GetType().FullName, "Config"));

			// Runs before any section is written, so the element receives only what this object
			// holds now.
			element.Initialize();


			// Template element
			if(m_Template != null)
			{
				// The child name must match the one LoadFrom switches on; otherwise a saved
				// section would not be read back.
				PatternInstanceElement templateElement = element.Children["Template"];
				m_Template.SaveTo(templateElement);
			}

			// Prefixs element
			if(m_Prefixs != null)
			{
				PatternInstanceElement prefixsElement = element.Children["Prefixs"];
				m_Prefixs.SaveTo(prefixsElement);
			}

			// Suffixs element
			if(m_Suffixs != null)
			{
				PatternInstanceElement suffixsElement = element.Children["Suffixs"];
				m_Suffixs.SaveTo(suffixsElement);
			}

			// ThemeClasses element
			if(m_ThemeClasses != null)
			{
				PatternInstanceElement themeClassesElement = element.Children["ThemeClasses"];
				m_ThemeClasses.SaveTo(themeClassesElement);
			}

			// Literals element
			if(m_Literals != null)
			{
				PatternInstanceElement literalsElement = element.Children["Literals"];
				m_Literals.SaveTo(literalsElement);
			}

			// MasterPages element
			if(m_MasterPages != null)
			{
				PatternInstanceElement masterPagesElement = element.Children["MasterPages"];
				m_MasterPages.SaveTo(masterPagesElement);
			}

			// StandardActions element
			if(m_StandardActions != null)
			{
				PatternInstanceElement standardActionsElement = element.Children["StandardActions"];
				m_StandardActions.SaveTo(standardActionsElement);
			}

			// SystemAttributes element
			if(m_SystemAttributes != null)
			{
				PatternInstanceElement systemAttributesElement = element.Children["SystemAttributes"];
				m_SystemAttributes.SaveTo(systemAttributesElement);
			}

			// SystemDomains element
			if(m_SystemDomains != null)
			{
				PatternInstanceElement systemDomainsElement = element.Children["SystemDomains"];
				m_SystemDomains.SaveTo(systemDomainsElement);
			}

			// EditBoxLengths element
			if(m_EditBoxLengths != null)
			{
				PatternInstanceElement editBoxLengthsElement = element.Children["EditBoxLengths"];
				m_EditBoxLengths.SaveTo(editBoxLengthsElement);
			}

			// Images element
			if(m_Images != null)
			{
				PatternInstanceElement imagesElement = element.Children["Images"];
				m_Images.SaveTo(imagesElement);
			}

			// Form element
			if(m_Form != null)
			{
				PatternInstanceElement formElement = element.Children["Form"];
				m_Form.SaveTo(formElement);
			}

		}

		private void SaveAttribute(PatternInstanceElement element, string attName, object attValue, bool isAttDefault)
		{
			if (!isAttDefault && attValue != null)
			{
				element.Attributes[attName] = attValue;
			}
		}
		#endregion PXOAVSettings.SaveTo()


		#region Clone()
		///<summary>
		///Creates a new instance of PXOAVSettings with the same settings as the object it is called from.
		///</summary>
		public PXOAVSettings Clone()
		{
			// Starts from the same model, then assigns a clone of each section through its setter,
			// so every copy is parented to the new object. The clone does not receive the
			// PatternSettings or the VersionId, and its ElementName stays "<Unknown>".
			PXOAVSettings newSettings = new PXOAVSettings(this.Model);
			
			newSettings.Template = Template.Clone();
			newSettings.Prefixs = Prefixs.Clone();
			newSettings.Suffixs = Suffixs.Clone();
			newSettings.ThemeClasses = ThemeClasses.Clone();
			newSettings.Literals = Literals.Clone();
			newSettings.MasterPages = MasterPages.Clone();
			newSettings.StandardActions = StandardActions.Clone();
			newSettings.SystemAttributes = SystemAttributes.Clone();
			newSettings.SystemDomains = SystemDomains.Clone();
			newSettings.EditBoxLengths = EditBoxLengths.Clone();
			newSettings.Images = Images.Clone();
			newSettings.Form = Form.Clone();
			
			return newSettings;
		}
		#endregion Clone()

		/// <summary>
		/// The interface version returns the same typed clone.
		/// </summary>
		IPXOAVSettingsElement IPXOAVSettingsElement.Clone()
		{
			return Clone();
		}


		/// <summary>
		/// Maps a pattern element to the matching settings object. Example: the internal path
		/// "/config/Template" splits into ["config", "Template"]. The leading "config" is checked
		/// and removed, and ["Template"] goes to GetElement(List), which returns the Template
		/// section. That section is returned only if it is a TElement; a null result is returned as
		/// null.
		/// </summary>
		public TElement GetElement<TElement>(PatternInstanceElement element) where TElement: class
		{
			if(element == null)
				throw new ArgumentNullException("element");

			string internalPath = element.InternalPath;

			// RemoveEmptyEntries drops empty segments, so a leading or doubled slash adds no step
			// to the path.
			List<string> path = new List<string>(internalPath.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries));
			// The comparison is case-sensitive: the first segment must be exactly lowercase
			// "config", and an empty path is rejected.
			if(path.Count < 1 || path[0] != "config")
			{
				throw new PatternInstanceException(string.Format("Element with path {0} not found in settings", element.Path));
			}
			path.RemoveAt(0);

			object result = GetElement(path);
			// A found object of the wrong type throws instead of being returned as null by the
			// cast.
			if(result != null && !(result is TElement))
			{
				throw new PatternInstanceException(string.Format("Element with path {0} is not of type {1}", internalPath, typeof(TElement).FullName));
			}
			return (TElement) result;
		}
		

        /// <summary>
        /// Splits a path segment into a word-character name and an optional bracketed numeric
        /// index, as in "Images[2]". Built once and shared by all calls.
        /// </summary>
        private static System.Text.RegularExpressions.Regex ms_Regex =
            new System.Text.RegularExpressions.Regex(@"(?<name>\w*)(\[(?<index>[0-9]+)\])?");

        /// <summary>
        /// Example: "Images[2]" gives the name "Images" and the index 1, because the bracketed
        /// index counts from 1 and is turned into a 0-based value. "Form" gives index 0. "[0]"
        /// leaves the name as the whole segment, because the name group matches nothing, and gives
        /// index -1. When the index is too large for int.TryParse, that call fails and leaves 0,
        /// and no decrement follows.
        /// </summary>
        internal static void ParseChildPath(string childPath, out string childName, out int childIndex)
        {
            System.Text.RegularExpressions.Match m = ms_Regex.Match(childPath);

            // Defaults to the raw segment, so a segment that starts with a non-word character is
            // matched against the section names unchanged.
            childName = childPath;
            if (m.Groups["name"].Length > 0) childName = m.Groups["name"].Value;

            childIndex = 0;
            if (m.Groups["index"].Length > 0 && int.TryParse(m.Groups["index"].Value, out childIndex)) childIndex--;
        }
		/// <summary>
		/// Walks one step down the path. An empty path returns this object. Otherwise the first
		/// segment is parsed and removed, and the rest is passed to the named section's own
		/// GetElement. The list is changed in place, so a caller must not reuse it after the call.
		/// An unknown name throws.
		/// </summary>
		internal object GetElement(List<string> path)
		{
			if (path.Count == 0)
				return this;

			string childName;
            int childIndex;

            ParseChildPath(path[0], out childName, out childIndex);

			// Removed before dispatching, so each section receives only the segments below itself.
			path.RemoveAt(0);

            switch (childName)
            {
                case "Template":
                    if (this.Template != null)
                        return this.Template.GetElement(path);
                    break;

                case "Prefixs":
                    if (this.Prefixs != null)
                        return this.Prefixs.GetElement(path);
                    break;

                case "Suffixs":
                    if (this.Suffixs != null)
                        return this.Suffixs.GetElement(path);
                    break;

                case "ThemeClasses":
                    if (this.ThemeClasses != null)
                        return this.ThemeClasses.GetElement(path);
                    break;

                case "Literals":
                    if (this.Literals != null)
                        return this.Literals.GetElement(path);
                    break;

                case "MasterPages":
                    if (this.MasterPages != null)
                        return this.MasterPages.GetElement(path);
                    break;

                case "StandardActions":
                    if (this.StandardActions != null)
                        return this.StandardActions.GetElement(path);
                    break;

                case "SystemAttributes":
                    if (this.SystemAttributes != null)
                        return this.SystemAttributes.GetElement(path);
                    break;

                case "SystemDomains":
                    if (this.SystemDomains != null)
                        return this.SystemDomains.GetElement(path);
                    break;

                case "EditBoxLengths":
                    if (this.EditBoxLengths != null)
                        return this.EditBoxLengths.GetElement(path);
                    break;

                case "Images":
                    if (this.Images != null)
                        return this.Images.GetElement(path);
                    break;

                case "Form":
                    if (this.Form != null)
                        return this.Form.GetElement(path);
                    break;

				default:
					throw new PatternInstanceException(string.Format("Child '{0}' not found in '{1}'.", childName, GetType()));
			}
			return null;
		}

		#region PXOAVSettings.ToString()
		///<summary>
		///Returns a String that represents the current object.
		///</summary>
		public override string ToString()
		{
			// Returns the same fixed label as the element type this object loads from and saves
			// to.
			return "Config";
		}
		#endregion PXOAVSettings.ToString()
	}
}
