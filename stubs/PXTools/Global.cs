// Replacement of the maker's companion library (SyriVia.Patterns.PXTools.Helper): naming, text and
// configuration helpers. Only the members the plug-in calls, written from its callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Artech.Architecture.Common.Objects;
using Artech.Common.Collections;
using Artech.Genexus.Common;
using Artech.Packages.Patterns;
using Artech.Packages.Patterns.Objects;
using static Artech.Common.Helpers.Templates.Generator;

namespace SyriVia.Patterns.PXTools.Helper
{
	public enum ControlType
	{
		Edit
	}

	public static class Global
	{
		public enum ObjType
		{
			Transaction,
			WebPanel,
			UserControl,
			PXWorkWith,
			PXParameterRequest,
			SDT,
			PXFlowController,
			SD
		}

		/// <summary>
		/// Ids of the companion patterns whose instances the plug-in creates.
		/// </summary>
		public static class GXType
		{
			public static readonly Guid PXWorkWith = new Guid("5B0F4E36-1D0A-4C47-9C52-3E7F2B7A0A01");
			public static readonly Guid PXParameterRequest = new Guid("5B0F4E36-1D0A-4C47-9C52-3E7F2B7A0A02");
		}

		/// <summary>
		/// The node's attribute, or "" when it has none.
		/// </summary>
		public static string AttributeValue(XmlNode node, string name)
		{
			XmlAttribute attribute = node != null && node.Attributes != null ? node.Attributes[name] : null;
			return attribute != null ? attribute.Value : "";
		}

		/// <summary>
		/// The name of the attribute or action the node stands for; a variable node's name always
		/// starts with "&amp;", written or not.
		/// </summary>
		public static string NodeName(XmlNode node)
		{
			string name = AttributeValue(node, "name");
			if (node != null && node.Name == "variable" && !name.StartsWith("&"))
				name = "&" + name;
			return name;
		}

		/// <summary>
		/// Indents every line of the text by the tabs and spaces.
		/// </summary>
		public static string Indent(string text, int tabs, int spaces)
		{
			return TextFunctions.IndentLines(text, new string('\t', tabs) + new string(' ', spaces));
		}

		/// <summary>
		/// The theme class of an attribute control, e.g. "TabAttribute" inside a tab.
		/// </summary>
		public static string AttributeClass(bool isInTab, bool readOnly, ControlType controlType)
		{
			return (isInTab ? "Tab" : "") + (readOnly ? "ReadonlyAttribute" : "Attribute");
		}

		/// <summary>
		/// True for the events the language defines itself, which are written without quotes.
		/// </summary>
		public static bool IsGXAction(string eventName, string platform)
		{
			return new[] { "Enter", "Check", "Cancel", "Help", "Refresh" }.Contains(eventName);
		}

		/// <summary>
		/// The template with "&lt;Object&gt;" replaced by the id, e.g. "Add&lt;Object&gt;" and
		/// "Customer" give "AddCustomer"; no template gives the id.
		/// </summary>
		public static string FormatPanelName(string prefixTemplate, string id, string prefixKey)
		{
			return string.IsNullOrEmpty(prefixTemplate) ? id : prefixTemplate.Replace("<Object>", id);
		}

		/// <summary>
		/// The object's name from the Prefixs template configured for its type.
		/// </summary>
		public static string PanelName(string prefix, string id, ObjType type)
		{
			string key;
			switch (type)
			{
				case ObjType.UserControl:
					key = "Component";
					break;
				case ObjType.SDT:
					key = "PXPRSmartDevice";
					break;
				case ObjType.SD:
					key = "PXFCSmartDevice";
					break;
				default:
					key = type.ToString();
					break;
			}
			return prefix + FormatPanelName(GlobalConfigGeneral.Config.Prefix(key), id, key);
		}

		/// <summary>
		/// The name looked up in the module: "Module.Name", or the name at the root.
		/// </summary>
		public static string KBQualifiedName(Module module, string name)
		{
			return module == null || string.IsNullOrEmpty(module.Name) ? name : module.Name + "." + name;
		}

		/// <summary>
		/// The name in the library's own module.
		/// </summary>
		public static string PXToolsQualifiedName(string name)
		{
			return KBQualifiedName(new Module("PXTools"), name);
		}

		/// <summary>
		/// Runs a compiled template from the Templates folder under the base path and appends its
		/// output; template errors throw and append nothing.
		/// </summary>
		public static void AppendTemplateOutput(StringBuilder builder, string definitionBasePath, string templateName, GeneratorParameters parameters)
		{
			if (!templateName.ToLower().EndsWith(".dll"))
				templateName += ".dll";
			List<string> errors;
			string output = GenerateToString(Path.Combine(Path.Combine(definitionBasePath, "Templates"), templateName), parameters, out errors);
			if (errors.Count > 0)
				throw new PatternApplicationException(string.Format("There have been errors while generating the source for template [{0}]: {1}", templateName, string.Join(Environment.NewLine, errors)));
			builder.Append(output);
		}

		public static bool VariablesContains(BaseCollection<Variable> variables, Variable variable)
		{
			return variables.Any(v => string.Equals(v.Name, variable.Name, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// The nearest ancestor of the name, or null.
		/// </summary>
		public static PatternInstanceElement ParentInstanceElement(PatternInstanceElement element, string name)
		{
			PatternInstanceElement parent = element.Parent;
			while (parent != null && parent.Name != name)
				parent = parent.Parent;
			return parent;
		}
	}

	public static class TextFunctions
	{
		/// <summary>
		/// Indents every line of the text by the level in tabs; line breaks stay as they are.
		/// </summary>
		public static string Indent(this string text, int level)
		{
			return IndentLines(text, new string('\t', level));
		}

		internal static string IndentLines(string text, string indent)
		{
			return string.Join("\n", text.Split('\n').Select(line => line.Trim('\r').Length > 0 ? indent + line : line));
		}
	}

	/// <summary>
	/// The host's output pane.
	/// </summary>
	public static class OutputWindow
	{
		public static void WriteLine(string text)
		{
			Console.WriteLine(text);
		}

		public static void WriteText(string text)
		{
			Console.Write(text);
		}
	}

	/// <summary>
	/// The general configuration read from the settings document, as /config/Section/Key.
	/// </summary>
	public class GlobalConfigGeneral
	{
		static GlobalConfigGeneral ms_Config;
		readonly XmlDocument m_Document;

		GlobalConfigGeneral(XmlDocument document)
		{
			m_Document = document;
		}

		public static void FromXml(XmlDocument document)
		{
			ms_Config = new GlobalConfigGeneral(document);
		}

		public static GlobalConfigGeneral Config
		{
			get { return ms_Config; }
		}

		XmlNode Node(params string[] names)
		{
			XmlNode node = m_Document.DocumentElement;
			foreach (string name in names)
				node = node == null ? null : node.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.Name == name);
			return node;
		}

		string Value(params string[] names)
		{
			XmlNode node = Node(names);
			return node != null ? node.InnerText : "";
		}

		/// <summary>
		/// The raw name template, "&lt;Object&gt;" kept.
		/// </summary>
		public string Prefix(string key)
		{
			return Value("Prefixs", key);
		}

		public bool IsStandardAction(string action)
		{
			return Node("StandardActions", action) != null;
		}

		public string StandardAction(string action, string key)
		{
			return Value("StandardActions", action, key);
		}

		public string Form(string key)
		{
			return Value("Form", key);
		}

		public string Theme(string key)
		{
			return Value("ThemeClasses", key);
		}
	}

	/// <summary>
	/// The variables a generated object declares, by name, with the attribute each is based on.
	/// </summary>
	public class ObjectVariables
	{
		public ObjectVariables()
		{
			BasedOn = new Dictionary<string, string>();
		}

		public Dictionary<string, string> BasedOn { get; private set; }

		public void AddBasedOnAttribute(string name, string description, string attributeName)
		{
			BasedOn[name] = attributeName;
		}
	}
}
