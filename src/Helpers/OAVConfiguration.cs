/*
 * Reads named settings out of an XML document built once from the supplied settings. Each accessor
 * turns its key into a relative path under a section such as Template, Prefixs or Literals and
 * passes it to GetProperty. GetProperty adds the "/config/" root and returns the matching node's
 * text, or "" when there is no match. Some accessors then replace an "<Object>" token or append an
 * object name. The system attribute accessors also search for the longest leading part of the key
 * that has a configured prefix entry, and put that prefix in front of the value.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Collections;

namespace SyriVia.Patterns.PXOAV.Helpers
{
    public class OAVConfiguration
    {
        #region Members

        /// <summary>
        /// Every path given to GetProperty is appended to this root, so keys are relative to the
        /// config element; Default("X") reads /config/Template/X.
        /// </summary>
        private const string k_ConfigStart = "/config/";
        /// <summary>
        /// The settings rendered as XML; the only state the class holds, read by every lookup
        /// through GetNode and GetNodes.
        /// </summary>
        private XmlDocument m_ConfigFile;

        #endregion

        public OAVConfiguration(PXOAVSettings settings)
        {
            m_ConfigFile = settings.ToXmlDocument();            
        }
                              
        #region Properties

        public string Default(string key)
        {
            return GetProperty("Template/" + key);
        }           

        public string Prefix(string key, string objectName)
        {
            string prefix = GetProperty("Prefixs/" + key);
            // A missing Prefixs entry gives "" and so an empty result; otherwise each "<Object>"
            // token is replaced, so "Del<Object>" with "Customer" gives "DelCustomer".
            return prefix.Replace("<Object>", objectName);
        }   

        public string Suffix(string key, string objectName)
        {
            string suffix = GetProperty("Suffixs/" + key);
            // The suffix is appended rather than substituted: a missing entry leaves objectName
            // unchanged, and "Customer" with "List" gives "CustomerList".
            return objectName + suffix;
        }   

        public string Image(string key)
        {
            return GetProperty("Images/" + key);            
        }    

        public string Literal(string key)
        {
            return GetProperty("Literals/" + key);                        
        }   

        public string Literal(string key, string objectName)
        {
            string literal = GetProperty("Literals/" + key);            
            return literal.Replace("<Object>", objectName);
        }   

        public string MasterPage(string key)
        {
            return GetProperty("MasterPages/" + key);            
        }   

        public string StandardAction(string action, string key)
        {
            return GetProperty("StandardActions/" + action + "/" + key);            
        }   

        public string SystemAttribute(string key)
        {               
            string val = GetProperty("SystemAttributes/" + key);            
            string prefix = "";    
                        
            // Tries ever shorter leading parts of the key, longest first, looking for a
            // "<part>Prefix" entry. For "OAVAttributeId" it checks "OAVAttributeI", then
            // "OAVAttribute", and so on, stopping at the first that is non-empty. If none is
            // found, prefix stays "" and no prefix is added.
            for(int i = key.Length-1; i>0; i--)
            {                                    
                // A lookup that throws at one length is swallowed by the empty catch, and the loop
                // moves on to the next shorter part.
                try
                {
                    if (GetProperty("SystemAttributes/" + key.Substring(0, i) + "Prefix") != string.Empty)
                    {
                        prefix = key.Substring(0, i) + "Prefix";
                        break;
                    }
                }
                catch {}
            }

            // With a value of "Id" for "OAVAttributeId" and a value of "P" for
            // "OAVAttributePrefix", the result is "PId".
            return (prefix != "" ? GetProperty("SystemAttributes/" + prefix) : "") + val;
        }

        /// <summary>
        /// Builds a new list of 22 fixed names on each call, so a caller may change the returned
        /// list without affecting later calls.
        /// </summary>
        public ArrayList SystemOAVAttributeAttributes()
        { 
            ArrayList ret = new ArrayList();
            ret.Add("OAVAttributeId");
            ret.Add("OAVAttributeCode");
            ret.Add("OAVAttributeDescription");
            ret.Add("OAVAttributeDataType");
            ret.Add("OAVAttributeDataLength");
            ret.Add("OAVAttributeDataDecimals");
            ret.Add("OAVAttributeDataDescription");
            ret.Add("OAVAttributeDataFrom");
            ret.Add("OAVAttributeDataTo");
            ret.Add("OAVAttributeControlType");
            ret.Add("OAVAttributeControlShowDescriptions");
            ret.Add("OAVAttributeControlNullDescription");
            ret.Add("OAVAttributeControlCheckBoxSelected");
            ret.Add("OAVAttributeControlCheckBoxUnselected");
            ret.Add("OAVAttributeOrderedValues");
            ret.Add("OAVAttributeDefaultValues");
            ret.Add("OAVAttributePicture");
            ret.Add("OAVAttributeReferentialIntegrity");
            ret.Add("OAVAttributeValidationId");
            ret.Add("OAVAttributeValidationURL");
            ret.Add("OAVAttributePromptId");
            ret.Add("OAVAttributePromptURL");
            return ret;
        }

        public string SystemSubtypeAttribute(string key, string subtypePrefix)
        {               
            string val = GetProperty("SystemAttributes/" + key);            
            string prefix = "";
                        
            for(int i = key.Length-1; i>0; i--)
            {                                    
                try
                {
                    // Unlike SystemAttribute, this search accepts a SubtypePrefix node as soon as
                    // it exists, even when its text is empty.
                    if (GetNode("/config/SystemAttributes/" + key.Substring(0, i) + "SubtypePrefix") != null)
                    {
                        prefix = key.Substring(0, i) + "SubtypePrefix";
                        break;
                    }
                }
                catch {}
            }

            // The caller's subtype prefix comes first, then the configured subtype prefix, if
            // one was found, then the attribute value.
            return subtypePrefix + (prefix != "" ? GetProperty("SystemAttributes/" + prefix) : "") + val;
        }

        public string SystemAttributePrefix(string key)
        {               
            return GetProperty("SystemAttributes/" + key + "Prefix");
        }

        public string SystemAttributeSuffix(string key)
        {               
            return GetProperty("SystemAttributes/" + key);            
        }

        public string SystemDomain(string key)
        {               
            return GetProperty("SystemDomains/" + key);            
        }  

        public string ThemeClass(string key)
        {               
            return GetProperty("ThemeClasses" + key);            
        }		  

        public string EditBoxLengths(string key)
        {
            return GetProperty("EditBoxLengths/" + key);
        }

        #endregion

        #region Methods

        protected XmlNodeList GetNodes(string path)
        {
            return m_ConfigFile.SelectNodes(path);
        }

        protected XmlNode GetNode(string path)
        {
            return m_ConfigFile.SelectSingleNode(path);
        }

        /// <summary>
        /// Only the first matching node is used, and a missing node gives "", so callers cannot
        /// tell a missing entry from an empty one.
        /// </summary>
        public string GetProperty(string path)
        {
            XmlNode node = GetNode(k_ConfigStart + path);

            return node != null ? node.InnerText : "";
        }

        public int GetIntProperty(string path)
        {
            // A missing entry yields "", which Int32.Parse rejects with FormatException, so absent
            // and non-numeric values both come back as 0.
            try 
            {
                string val = GetProperty(path);
                return Int32.Parse(val);
            }
            catch (FormatException)
            {
                return 0;
            }
        }

        public bool GetBoolProperty(string path)
        {
            string val = GetProperty(path);
            // The match ignores case, so "True" and "TRUE" give true; a missing entry or any other
            // text gives false.
            return (val.ToLower() == "true");
        }
        #endregion
    }
}
