namespace SyriVia.Patterns.PXOAV.Resources {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public static class Messages {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SyriVia.Patterns.PXOAV.Resources.Messages", typeof(Messages).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static void ClearCache()
        {
            resourceCache.Clear();
        }

        /// <summary>
        ///   Looks up a localized string similar to The attribute &apos;{0}&apos; is the primary key of the OAV Attribute transaction. This attribute is not showed into the Object Attribute editor (AV_OAW grid) because this attribute will be generated into the &apos;{1}&apos; transaction. &#xD;&#xA;Remember: You would have delete/move this attribute..
        /// </summary>
        public static string ActionExportNotInGrid {
            get {
                System.WeakReference resourceEntry;
                resourceCache.TryGetValue("ActionExportNotInGrid", out resourceEntry);
                if(null == resourceEntry || !resourceEntry.IsAlive)
                    resourceCache["ActionExportNotInGrid"] = new System.WeakReference(ResourceManager.GetString("ActionExportNotInGrid", resourceCulture));
                return (string)resourceCache["ActionExportNotInGrid"].Target;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Action &apos;{0}&apos; needs a Work With or Object with Work With.
        /// </summary>
        public static string ActionNeedsObject {
            get {
                System.WeakReference resourceEntry;
                resourceCache.TryGetValue("ActionNeedsObject", out resourceEntry);
                if(null == resourceEntry || !resourceEntry.IsAlive)
                    resourceCache["ActionNeedsObject"] = new System.WeakReference(ResourceManager.GetString("ActionNeedsObject", resourceCulture));
                return (string)resourceCache["ActionNeedsObject"].Target;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Action &apos;{0}&apos; needs a Work With or Object with Work With.
        /// </summary>
        public static string FormatActionNeedsObject(object arg0) {
            return FormatActionNeedsObject(Culture, arg0);
        }

        /// <summary>
        ///   Looks up a localized string similar to Action &apos;{0}&apos; needs a Work With or Object with Work With.
        /// </summary>
        public static string FormatActionNeedsObject(System.IFormatProvider provider, object arg0) {            
            return string.Format(provider, ActionNeedsObject, arg0);
        }
        

        /// <summary>
        ///   Looks up a localized string similar to Action &apos;{0}&apos; is not assigned to any OAV object component.
        /// </summary>
        public static string ActionNotInComponent {
            get {
                System.WeakReference resourceEntry;
                resourceCache.TryGetValue("ActionNotInComponent", out resourceEntry);
                if(null == resourceEntry || !resourceEntry.IsAlive)
                    resourceCache["ActionNotInComponent"] = new System.WeakReference(ResourceManager.GetString("ActionNotInComponent", resourceCulture));
                return (string)resourceCache["ActionNotInComponent"].Target;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Action &apos;{0}&apos; is not assigned to any OAV object component.
        /// </summary>
        public static string FormatActionNotInComponent(object arg0) {
            return FormatActionNotInComponent(Culture, arg0);
        }

        /// <summary>
        ///   Looks up a localized string similar to Action &apos;{0}&apos; is not assigned to any OAV object component.
        /// </summary>
        public static string FormatActionNotInComponent(System.IFormatProvider provider, object arg0) {            
            return string.Format(provider, ActionNotInComponent, arg0);
        }
        

        /// <summary>
        ///   Looks up a localized string similar to Can&apos;t create context variable &apos;{0}&apos; for Object selector on Work With for Web. Variable type: &apos;{1}&apos;.
        /// </summary>
        public static string ContextVariableInvalidType {
            get {
                System.WeakReference resourceEntry;
                resourceCache.TryGetValue("ContextVariableInvalidType", out resourceEntry);
                if(null == resourceEntry || !resourceEntry.IsAlive)
                    resourceCache["ContextVariableInvalidType"] = new System.WeakReference(ResourceManager.GetString("ContextVariableInvalidType", resourceCulture));
                return (string)resourceCache["ContextVariableInvalidType"].Target;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Can&apos;t create context variable &apos;{0}&apos; for Object selector on Work With for Web. Variable type: &apos;{1}&apos;.
        /// </summary>
        public static string FormatContextVariableInvalidType(object arg0, object arg1) {
            return FormatContextVariableInvalidType(Culture, arg0, arg1);
        }

        /// <summary>
        ///   Looks up a localized string similar to Can&apos;t create context variable &apos;{0}&apos; for Object selector on Work With for Web. Variable type: &apos;{1}&apos;.
        /// </summary>
        public static string FormatContextVariableInvalidType(System.IFormatProvider provider, object arg0, object arg1) {            
            return string.Format(provider, ContextVariableInvalidType, arg0, arg1);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please add the configuration to the KnowledgeBase.
        /// </summary>
        public static string CurrentSettingsNotSet {
            get {
                System.WeakReference resourceEntry;
                resourceCache.TryGetValue("CurrentSettingsNotSet", out resourceEntry);
                if(null == resourceEntry || !resourceEntry.IsAlive)
                    resourceCache["CurrentSettingsNotSet"] = new System.WeakReference(ResourceManager.GetString("CurrentSettingsNotSet", resourceCulture));
                return (string)resourceCache["CurrentSettingsNotSet"].Target;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The '{0}' condition needs an attribute.
        /// </summary>
        public static string ParameterConditionNeedsAttribute {
            get {
                System.WeakReference resourceEntry;
                resourceCache.TryGetValue("ParameterConditionNeedsAttribute", out resourceEntry);
                if(null == resourceEntry || !resourceEntry.IsAlive)
                    resourceCache["ParameterConditionNeedsAttribute"] = new System.WeakReference(ResourceManager.GetString("ParameterConditionNeedsAttribute", resourceCulture));
                return (string)resourceCache["ParameterConditionNeedsAttribute"].Target;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The '{0}' condition needs an attribute.
        /// </summary>
        public static string FormatParameterConditionNeedsAttribute(object arg0) {
            return FormatParameterConditionNeedsAttribute(Culture, arg0);
        }

        /// <summary>
        ///   Looks up a localized string similar to The '{0}' condition needs an attribute.
        /// </summary>
        public static string FormatParameterConditionNeedsAttribute(System.IFormatProvider provider, object arg0) {            
            return string.Format(provider, ParameterConditionNeedsAttribute, arg0);
        }
        

        /// <summary>
        ///   Looks up a localized string similar to Parent object must be a Business Component or a Palette..
        /// </summary>
        public static string ParentMustBeTransaction {
            get {
                System.WeakReference resourceEntry;
                resourceCache.TryGetValue("ParentMustBeTransaction", out resourceEntry);
                if(null == resourceEntry || !resourceEntry.IsAlive)
                    resourceCache["ParentMustBeTransaction"] = new System.WeakReference(ResourceManager.GetString("ParentMustBeTransaction", resourceCulture));
                return (string)resourceCache["ParentMustBeTransaction"].Target;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to There have been errors while generating the source for template [{0}]: 
        ///
        ///{1}.
        /// </summary>
        public static string TemplateErrors {
            get {
                System.WeakReference resourceEntry;
                resourceCache.TryGetValue("TemplateErrors", out resourceEntry);
                if(null == resourceEntry || !resourceEntry.IsAlive)
                    resourceCache["TemplateErrors"] = new System.WeakReference(ResourceManager.GetString("TemplateErrors", resourceCulture));
                return (string)resourceCache["TemplateErrors"].Target;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There have been errors while generating the source for template [{0}]: 
        ///
        ///{1}.
        /// </summary>
        public static string FormatTemplateErrors(object arg0, object arg1) {
            return FormatTemplateErrors(Culture, arg0, arg1);
        }

        /// <summary>
        ///   Looks up a localized string similar to There have been errors while generating the source for template [{0}]: 
        ///
        ///{1}.
        /// </summary>
        public static string FormatTemplateErrors(System.IFormatProvider provider, object arg0, object arg1) {            
            return string.Format(provider, TemplateErrors, arg0, arg1);
        }
        

        /// <summary>
        ///   Looks up a localized string similar to The parent object for the Export action has been changed; however the locked categories for OAV Excel Import Export editor must be refreshed manually by the programmer. Refer to the &apos;PXOAVExport&apos; template or the &apos;PXAttributeEditor&apos; procedure Excel Functions&apos; procedure..
        /// </summary>
        public static string UnexpectedExportParent {
            get {
                System.WeakReference resourceEntry;
                resourceCache.TryGetValue("UnexpectedExportParent", out resourceEntry);
                if(null == resourceEntry || !resourceEntry.IsAlive)
                    resourceCache["UnexpectedExportParent"] = new System.WeakReference(ResourceManager.GetString("UnexpectedExportParent", resourceCulture));
                return (string)resourceCache["UnexpectedExportParent"].Target;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown property &apos;{0}&apos; for attribute &apos;{1}&apos;.
        /// </summary>
        public static string UnknownThemeClassAttribute {
            get {
                return ResourceManager.GetString("UnknownThemeClassAttribute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown property &apos;{0}&apos; for attribute &apos;{1}&apos;.
        /// </summary>
        public static string FormatUnknownThemeClassAttribute(object arg0, object arg1) {
            return FormatUnknownThemeClassAttribute(Culture, arg0, arg1);
        }

        /// <summary>
        ///   Looks up a localized string similar to Unknown property &apos;{0}&apos; for attribute &apos;{1}&apos;.
        /// </summary>
        public static string FormatUnknownThemeClassAttribute(System.IFormatProvider provider, object arg0, object arg1) {            
            return string.Format(provider, UnknownThemeClassAttribute, arg0, arg1);
        }

        private static System.Collections.Generic.Dictionary<string, System.WeakReference> resourceCache = new System.Collections.Generic.Dictionary<string, System.WeakReference>();
    }
}
