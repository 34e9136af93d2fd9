/*
 * Holds the Template section of the settings: two string options and three boolean options, each
 * paired with a flag that records whether it still holds its default value. LoadFrom reads the
 * values and their flags from a "Template" pattern element, and SaveTo writes back only values
 * whose flag is false and that are not null. The property setters clear the matching flag, so
 * values set in code get saved. The section has no children, so path lookup stops here. Settings
 * reaches the root through Parent.
 */
using System;
using System.Collections.Generic;
using Artech.Common;
using Artech.Common.Diagnostics;
using Artech.Common.Helpers;
using Artech.Architecture.Common.Services;
using Artech.Common.Properties;
using Artech.Packages.Patterns.Objects;
using Artech.Packages.Patterns;

namespace SyriVia.Patterns.PXOAV
{
    ///<summary>
    ///Provides the settings the Template
    ///</summary>
    public class SettingsTemplateElement : IPXOAVSettingsElement
    {

        #region Constructors and general

        /// <summary>
        /// Name of the element this section was loaded from, or "&lt;Unknown&gt;" before any load.
        /// </summary>
        protected string m_ElementName;

        /// <summary>
        /// Each value field is followed by its Is...Default flag. True means the value counts as a
        /// default, and SaveTo skips it.
        /// </summary>
        private string m_Folder;
        private bool m_IsFolderDefault;
        private string m_Generate;
        private bool m_IsGenerateDefault;
        private bool m_GenerateInstanceReference;
        private bool m_IsGenerateInstanceReferenceDefault;
        private bool m_ShowPXWorkWithInstanceForDebug;
        private bool m_IsShowPXWorkWithInstanceForDebugDefault;
        private bool m_ShowPXParameterRequestInstanceForDebug;
        private bool m_IsShowPXParameterRequestInstanceForDebugDefault;

        /// <summary>
        /// Owning root, set by PXOAVSettings when it adopts this section. It is null for a new or
        /// cloned section until a PXOAVSettings setter assigns it.
        /// </summary>
        private PXOAVSettings m_Parent;
        ///<summary>
        ///Creates a new instance of SettingsTemplateElement
        ///</summary>
        public SettingsTemplateElement()
        {
            // Starts with default values and every flag set to true, so saving a new section
            // writes no attributes.
            Initialize();
        }
        
        ///<summary>
        ///Initializes the collections of the SettingsTemplateElement class to their default values.
        ///</summary>
        public void Initialize()
        {
            // Defaults: Folder "PXTools_OAV", Generate equal to
            // GenerateValue.PatternGeneratedFolder, GenerateInstanceReference true, and both debug
            // options false. Every flag is true.
            m_ElementName = "<Unknown>";
            m_Folder = "PXTools_OAV";
            m_IsFolderDefault = true;
            m_Generate = "Pattern Generated Folder";
            m_IsGenerateDefault = true;
            m_GenerateInstanceReference = true;
            m_IsGenerateInstanceReferenceDefault = true;
            m_ShowPXWorkWithInstanceForDebug = false;
            m_IsShowPXWorkWithInstanceForDebugDefault = true;
            m_ShowPXParameterRequestInstanceForDebug = false;
            m_IsShowPXParameterRequestInstanceForDebugDefault = true;
        
        }

        #endregion Constructors and general

        #region properties

        /// <summary>
        /// Needs Parent to be set. It delegates through the root's interface Settings, which
        /// returns the root itself.
        /// </summary>
        public PXOAVSettings Settings
        {
            get { return ((IPXOAVSettingsElement)this.Parent).Settings; }
        }

        public PXOAVSettings Parent
        {
            get { return m_Parent; }
            internal set { m_Parent = value; }
        }

        IPXOAVSettingsElement IPXOAVSettingsElement.Parent
        {
            get { return this.Parent; }
        }

        internal string ElementName
        {

            get
            {

                return m_ElementName;

            }

        }
        
        ///<summary>
        ///Method Get
        ///</summary>
		public string Folder
		{
				
			get
			{
				return m_Folder;
			}
			// Any assignment marks the value as set, even one equal to the default, so SaveTo
			// writes it. Assigning null also clears the flag, but SaveAttribute still skips a null
			// value. The other setters follow the same rule.
			set
			{
				m_Folder = value;
				m_IsFolderDefault = false;
			}
		
		}
        
        ///<summary>
        ///Method Get
        ///</summary>
		public string Generate
		{
				
			get
			{
				return m_Generate;
			}
			set
			{
				m_Generate = value;
				m_IsGenerateDefault = false;
			}
		
		}
        
        ///<summary>
        ///Method Get
        ///</summary>
		public bool GenerateInstanceReference
		{
				
			get
			{
				return m_GenerateInstanceReference;
			}
			set
			{
				m_GenerateInstanceReference = value;
				m_IsGenerateInstanceReferenceDefault = false;
			}
		
		}
        
        ///<summary>
        ///Method Get
        ///</summary>
		public bool ShowPXWorkWithInstanceForDebug
		{
				
			get
			{
				return m_ShowPXWorkWithInstanceForDebug;
			}
			set
			{
				m_ShowPXWorkWithInstanceForDebug = value;
				m_IsShowPXWorkWithInstanceForDebugDefault = false;
			}
		
		}
        
        ///<summary>
        ///Method Get
        ///</summary>
		public bool ShowPXParameterRequestInstanceForDebug
		{
				
			get
			{
				return m_ShowPXParameterRequestInstanceForDebug;
			}
			set
			{
				m_ShowPXParameterRequestInstanceForDebug = value;
				m_IsShowPXParameterRequestInstanceForDebugDefault = false;
			}
		
		}
        #endregion properties


        #region PXOAVSettings.LoadFrom()
        /// <summary>
        /// Requires an element of type "Template". Initialize runs first, but every field and flag
        /// is then overwritten from the element's attributes. Values and default flags therefore
        /// both follow the element, not the defaults above.
        /// </summary>
        internal void LoadFrom(PatternInstanceElement element)
        {

			if(element == null)
				throw new ArgumentNullException("element");

			if(element.Type != "Template")
				throw new PatternInstanceException(string.Format("Objects of class '{0}' can only be loaded from elements of type '{1}'", GetType().FullName, "Template"));

			Initialize();

			m_ElementName = element.Name;
			m_Folder = element.Attributes.GetPropertyValue<string>("Folder");
			m_IsFolderDefault = element.Attributes.IsPropertyDefault("Folder");
			m_Generate = element.Attributes.GetPropertyValue<string>("Generate");
			m_IsGenerateDefault = element.Attributes.IsPropertyDefault("Generate");
			m_GenerateInstanceReference = element.Attributes.GetPropertyValue<bool>("GenerateInstanceReference");
			m_IsGenerateInstanceReferenceDefault = element.Attributes.IsPropertyDefault("GenerateInstanceReference");
			m_ShowPXWorkWithInstanceForDebug = element.Attributes.GetPropertyValue<bool>("ShowPXWorkWithInstanceForDebug");
			m_IsShowPXWorkWithInstanceForDebugDefault = element.Attributes.IsPropertyDefault("ShowPXWorkWithInstanceForDebug");
			m_ShowPXParameterRequestInstanceForDebug = element.Attributes.GetPropertyValue<bool>("ShowPXParameterRequestInstanceForDebug");
			m_IsShowPXParameterRequestInstanceForDebugDefault = element.Attributes.IsPropertyDefault("ShowPXParameterRequestInstanceForDebug");

		}
        #endregion PXOAVSettings.LoadFrom()


        #region PXOAVSettings.SaveTo()
        internal void SaveTo(PatternInstanceElement element)
        {
			if(element == null)
				throw new ArgumentNullException("element");

			if(element.Type != "Template")
				throw new PatternInstanceException(string.Format("Objects of class '{0}' can only be saved to elements of type '{1}'", GetType().FullName, "Template"));

			// Reinitializes the element, then writes only the attributes that SaveAttribute lets
			// through.
			element.Initialize();

			SaveAttribute(element, "Folder", m_Folder, m_IsFolderDefault);
			SaveAttribute(element, "Generate", m_Generate, m_IsGenerateDefault);
			// The boolean values are boxed, so they are never null. Whether they are written
			// depends only on their default flag.
			SaveAttribute(element, "GenerateInstanceReference", m_GenerateInstanceReference, m_IsGenerateInstanceReferenceDefault);
			SaveAttribute(element, "ShowPXWorkWithInstanceForDebug", m_ShowPXWorkWithInstanceForDebug, m_IsShowPXWorkWithInstanceForDebugDefault);
			SaveAttribute(element, "ShowPXParameterRequestInstanceForDebug", m_ShowPXParameterRequestInstanceForDebug, m_IsShowPXParameterRequestInstanceForDebugDefault);

		}

        /// <summary>
        /// Example: Folder set to "MyFolder" through the property has its flag false and is written
        /// as an attribute. Folder left at its default has its flag true, so no attribute is
        /// written for it.
        /// </summary>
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
        ///Creates a new instance of SettingsTemplateElement with the same settings as the object it is called from.
        ///</summary>
		public SettingsTemplateElement Clone()
		{
			// Copies through the setters, so every flag in the clone is false even where the
			// source still held a default, and the clone's SaveTo writes all five attributes.
			// Parent is not copied; PXOAVSettings.Clone assigns it through its setter.
			SettingsTemplateElement newSettings = new SettingsTemplateElement();
			
			newSettings.Folder = Folder;
			newSettings.Generate = Generate;
			newSettings.GenerateInstanceReference = GenerateInstanceReference;
			newSettings.ShowPXWorkWithInstanceForDebug = ShowPXWorkWithInstanceForDebug;
			newSettings.ShowPXParameterRequestInstanceForDebug = ShowPXParameterRequestInstanceForDebug;
			
			return newSettings;
		}
        #endregion Clone()

        IPXOAVSettingsElement IPXOAVSettingsElement.Clone()
        {
            return Clone();
        }


        /// <summary>
        /// Named string values for Generate. PatternGeneratedFolder matches the default that
        /// Initialize sets.
        /// </summary>
        public static class GenerateValue
        {

            public const string ValuesTransactionFolder = "Values Transaction Folder";
            public const string PatternGeneratedFolder = "Pattern Generated Folder";
        }

        /// <summary>
        /// A leaf in the path lookup: an empty path returns this section, and any further segment
        /// throws.
        /// </summary>
        internal object GetElement(List<string> path)
		{
            if (path.Count == 0)
                return this;

            string childName = path[0];
			throw new PatternInstanceException(string.Format("Child '{0}' not found in '{1}'.", childName, GetType()));
		}

        #region PXOAVSettings.ToString()
        ///<summary>
        ///Returns a String that represents the current object.
        ///</summary>
        public override string ToString()
        {
            return "Defaults";
        }
        #endregion PXOAVSettings.ToString()
    }
}
