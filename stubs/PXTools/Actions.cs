// Replacement of the maker's companion library (SyriVia.Patterns.PXTools.Helper): the action base
// class and the web form and security text helpers the plug-in's ActionButton builds on. Only the
// members the plug-in calls, written from its callers.
using System.Security;
using System.Xml;
using Artech.Architecture.Common.Objects;

namespace SyriVia.Patterns.PXTools.Helper
{
	public enum ActionType
	{
		Button
	}

	/// <summary>
	/// An action of a generated object: its settings, taken from the action node when there is one.
	/// </summary>
	public class ActionGeneral
	{
		protected XmlNode m_Node;
		protected string m_Name;
		protected string m_Caption;
		protected string m_Description;
		protected string m_Tooltip;
		protected string m_EventName;
		protected string m_Condition;
		protected string m_PreviousCode;
		protected string m_EvaluateCondition;
		protected string m_GxObject;
		protected string m_Target;
		protected string m_CallType;
		protected string m_ThemeClass;
		protected string m_Platform;

		/// <summary>
		/// The settings read from the node's attributes; the tooltip and event stay the name.
		/// </summary>
		public ActionGeneral(string name, ActionType type, XmlNode node, KBModel model)
			: this(name, type, model)
		{
			m_Node = node;
			m_Caption = Global.AttributeValue(node, "caption");
			m_Condition = Global.AttributeValue(node, "condition");
			m_PreviousCode = Global.AttributeValue(node, "previousCode");
			m_GxObject = Global.AttributeValue(node, "gxobject");
			m_Target = Global.AttributeValue(node, "target");
			m_CallType = Global.AttributeValue(node, "callType");
			m_ThemeClass = Global.AttributeValue(node, "buttonClass");
		}

		public ActionGeneral(string name, ActionType type, KBModel model)
		{
			m_Name = name;
			m_EventName = name;
			m_Caption = name;
			m_Description = name;
			m_Tooltip = name;
			m_Condition = "";
			m_PreviousCode = "";
			m_EvaluateCondition = "";
			m_GxObject = "";
			m_Target = "";
			m_CallType = "";
			m_ThemeClass = "";
			m_Platform = "Web";
		}

		public string Condition
		{
			get { return m_Condition; }
		}

		public XmlNode Node
		{
			get { return m_Node; }
		}

		/// <summary>
		/// The comment that opens the action's generated code.
		/// </summary>
		public string StartBody()
		{
			return "// Action " + m_Name + "\r\n";
		}

		/// <summary>
		/// The call the action makes: a link for callType "Link", a call otherwise; nothing without
		/// an object.
		/// </summary>
		public string EventBody()
		{
			if (m_GxObject == "")
				return "";
			if (m_CallType == "Link")
				return "Link(" + m_GxObject + ")";
			return m_GxObject + ".Call()";
		}

		/// <summary>
		/// The action's button in the web form.
		/// </summary>
		public string ToHtml()
		{
			return string.Format("<INPUT type=\"button\" name=\"btn{0}\" value=\"{1}\" title=\"{2}\" class=\"{3}\" />",
				SecurityElement.Escape(m_Name), SecurityElement.Escape(m_Caption), SecurityElement.Escape(m_Tooltip), SecurityElement.Escape(m_ThemeClass));
		}
	}

	public static class ActionSecurity
	{
		public enum Evaluate
		{
			Event,
			Load
		}

		/// <summary>
		/// The condition code, followed, when the node asks for a security check on an object
		/// (checkSecurity "true", a gxobject that is not a variable), by code that runs disableCode
		/// unless the user is authorized.
		/// </summary>
		public static string SecurityControl(XmlNode node, string condition, string disableCode, string enableCode, Evaluate evaluate)
		{
			string gxObject = Global.AttributeValue(node, "gxobject");
			if (Global.AttributeValue(node, "checkSecurity") != "true" || gxObject == "" || gxObject.StartsWith("&"))
				return condition;
			return Line(condition)
				+ "If udp(PIsAuthorized ,'" + gxObject + "') = Boolean.False\r\n"
				+ Line(disableCode.Indent(1))
				+ "EndIf\r\n";
		}

		/// <summary>
		/// The code ending with a line break; empty code stays empty.
		/// </summary>
		static string Line(string code)
		{
			return code == "" || code.EndsWith("\n") ? code : code + "\r\n";
		}
	}

	public static class PXTForm
	{
		public static string BeginTable(string id, string cssClass, int border, int cellPadding, string rules, int cellSpacing)
		{
			return string.Format("<TABLE{0} class=\"{1}\" border=\"{2}\" cellpadding=\"{3}\" rules=\"{4}\" cellspacing=\"{5}\">",
				id == "" ? "" : " id=\"" + id + "\"", cssClass, border, cellPadding, rules, cellSpacing);
		}

		public static string Tag(string tag)
		{
			return "<" + tag + ">";
		}
	}

	public static class WebForm
	{
		public static string EndTable()
		{
			return "</TABLE>";
		}
	}
}
