/*
 * Builds the generated load, security and event code for pattern action buttons, and the HTML row
 * that shows them. AllActions reads each "actions/action" node through CreateAction, which fills a
 * missing caption and theme class from the standard-action configuration, and collects the buttons
 * in ActionButtons. ButtonLoad and SecurityEvent hide the button through DisableCode when its
 * condition or security check fails, and ActionSecurity.SecurityControl does the wrapping.
 * ButtonEvent writes the whole Event…Endevent block, tracking a nesting depth that must be opened
 * and closed in matching pairs.
 */
using System;
using System.Xml;
using System.Collections;
using SyriVia.Patterns.PXTools.Helper;
using Artech.Architecture.Common.Objects;
using Artech.Genexus.Common.Helpers;
using Artech.Genexus.Common.Objects;
using Artech.Udm.Framework;
using Artech.Common.Helpers;
namespace SyriVia.Patterns.PXOAV.Helpers
{
	/// <summary>
	/// Action Button Helper.
	/// </summary>
	public class ActionButton : SyriVia.Patterns.PXTools.Helper.ActionGeneral
	{
		#region Protected variables

		/// <summary>
		/// ButtonEvent uses these in its Else branch; a message type of "Constant" wraps the
		/// message in quotes, and any other type emits it as an expression.
		/// </summary>
		protected string m_ErrorMessage;
		protected string m_MessageType;
		protected bool	 m_PromptAction;
		#endregion

		#region Public constructors and initialization
		/// <summary>
		/// CreateAction uses this full constructor. m_EvaluateCondition comes from the node's
		/// evaluateCondition attribute: "Load" or "Both" applies the condition in ButtonLoad, and
		/// "Event" or "Both" applies it in ButtonEvent.
		/// </summary>
		public ActionButton (string aName, string aEvent, string aCaption, string aGXObject, string callType, string target, string aTooltip, string condition, string errorMessage, string messageType, string customThemeClass, string previousCode, bool promptAction, XmlNode aNode, KBModel model) : base (aName, ActionType.Button, aNode, model)
		{
			m_EventName          = aEvent;
			m_Caption            = aCaption;
			m_GxObject           = aGXObject;
			m_CallType           = callType;
			m_Target             = target;
			m_Tooltip            = aTooltip;
			m_Condition          = condition;
			m_ThemeClass         = customThemeClass;
			m_Description	     = m_Caption;
			m_ErrorMessage       = errorMessage;
			m_MessageType        = messageType;
			m_PreviousCode       = previousCode;
			m_PromptAction       = promptAction;

			m_EvaluateCondition  = Global.AttributeValue (m_Node, "evaluateCondition");
		}

		/// <summary>
		/// A "Cancel" event is renamed "EventCancel". An empty caption falls back to the name and
		/// an empty tooltip to the caption, so name "Save" with both empty gives caption and
		/// tooltip "Save".
		/// </summary>
		public ActionButton (string aName, string aEvent, string aCaption, string aTooltip, KBModel model) : base (aName, ActionType.Button, model)
		{
			if (aEvent == "Cancel")           
			{
				m_EventName = "EventCancel";
			}
			else
			{
				m_EventName = aEvent;
			}
			m_Caption = (aCaption != String.Empty) ? aCaption : m_Name;
			m_Description = m_Caption;
			m_Tooltip = (aTooltip != String.Empty) ? aTooltip : m_Caption;
			m_Condition = String.Empty;
			m_PreviousCode = String.Empty;
		}

		/// <summary>
		/// The condition is evaluated at event time. Only the name "Cancel" gets fixed settings, a
		/// Link call to HPEXE_Close in Self with event Close; other names keep what the base
		/// constructor set.
		/// </summary>
		public ActionButton (string aName, KBModel model) : base (aName, ActionType.Button, model)
		{
			m_Description = m_Caption;
			m_EvaluateCondition  = "Event";
			switch (aName)
			{
			case "Cancel"  :
				m_GxObject = "HPEXE_Close";
				m_Target = "Self";
				m_CallType = "Link";
				m_EventName = "Close";
				break;
			}
		}
		#endregion

		#region Public properties
		public string Name
		{
			// The generated control name is the action name prefixed with "btn", so "Save" becomes
			// "btnSave"; EnableCode and DisableCode both rely on it.
			get {	return "btn" + m_Name; }
		}

		public string GxObject
		{
			get	{	return m_GxObject;	}
		}

		public string PreviousCode
		{
			get { return m_PreviousCode; }
		}

		public bool PromptAction
		{
			get { return m_PromptAction; }
		}
		#endregion

		#region Evaluate action methods
		public string ButtonThemeClass 
		{
			get	{	return m_ThemeClass;	}
			set
			{
				m_ThemeClass = value;
			}
		}

		#region Evaluate of enabled and visible methods
		/// <summary>
		/// The condition wrapper is built only for "Load" or "Both" evaluation with a non-empty
		/// condition; otherwise an empty condition string goes to SecurityControl. An
		/// evaluateSecurity of "Load" selects Evaluate.Event, and any other value selects
		/// Evaluate.Load.
		/// </summary>
		public string ButtonLoad()
		{
			string disable = DisableCode();
			string condition = "";
			if (m_EvaluateCondition == "Load" || m_EvaluateCondition == "Both")
			{
				int d = 0;
				if (m_Condition != string.Empty)
				{
					// For condition "&Mode = 'DSP'" this emits "If .NOT. (&Mode = 'DSP')", then
					// the hide line one level deeper, then EndIf.
					condition += 
						TextFunctions.Indent(
						"If .NOT. (" + m_Condition, d) + ")\r\n";
					condition +=
						TextFunctions.Indent(
						disable        , d + 1);
					condition +=
						TextFunctions.Indent(
						"EndIf"					 , d);
				}
			}
			if (Global.AttributeValue (m_Node, "evaluateSecurity") == "Load")
			{
				return ActionSecurity.SecurityControl(
					m_Node,
					condition,
					disable,
					"",
					ActionSecurity.Evaluate.Event);
			}
			return
				ActionSecurity.SecurityControl(
				m_Node,
				condition,
				disable,
				"",
				ActionSecurity.Evaluate.Load);
		}
        /// <summary>
        /// Each returns a single CRLF-terminated line that sets the button's Visible property.
        /// </summary>
        public string EnableCode()
        {
            string result = "";
            result += this.Name + ".Visible      = Boolean.True\r\n";
            return result;
        }

        public string DisableCode()
        {
            string result = "";
            result += Name + ".Visible      = Boolean.False\r\n";
            return result;
        }
		#endregion
		#region Evaluate security event
		/// <summary>
		/// Starts from the base StartBody and appends security code with no condition, only the
		/// hide line. It uses the same evaluateSecurity mapping as ButtonLoad.
		/// </summary>
		public string SecurityEvent()
		{
			string result = this.StartBody();
			string disable = "";
			int d = 0;
			disable +=
				TextFunctions.Indent(
				DisableCode()	, d);
			if (Global.AttributeValue (m_Node, "evaluateSecurity") == "Load")
			{
				result += ActionSecurity.SecurityControl(
					m_Node,
					"",
					disable,
					"",
					ActionSecurity.Evaluate.Event);
			}
			else
			{
				result += ActionSecurity.SecurityControl(
					m_Node,
					"",
					disable,
					"",
					ActionSecurity.Evaluate.Load);
			}
			return result;
		}
		#endregion

		public string ButtonEvent()
		{
			// The user condition wraps the body only when event-time evaluation is selected and a
			// condition exists.
			bool condition = (m_EvaluateCondition == "Event" || m_EvaluateCondition == "Both" ) && (m_Condition != String.Empty);
			string body = this.EventBody();
			string result = "";
			// Names that Global.IsGXAction recognises for the platform are written bare; others
			// are quoted, so "Save" becomes Event 'Save'.
			if (Global.IsGXAction(m_EventName, m_Platform))
			{
				result += "\r\nEvent " + m_EventName + "\r\n";
			}
			else
			{
				result += "\r\nEvent '" + m_EventName + "'\r\n";
			}
			int d = 1;
			// The security block is emitted only when checkSecurity is "true", conditionSecurity
			// is set, and either a function code or a gxobject not starting with "&" exists. The
			// closing test below repeats this check, and the two must stay identical or the
			// If/EndIf pairs break.
			if (Global.AttributeValue (m_Node, "checkSecurity") == "true" && Global.AttributeValue (m_Node, "conditionSecurity") != string.Empty)
			{
				if (Global.AttributeValue (m_Node, "functionCode") != string.Empty || (Global.AttributeValue (m_Node, "gxobject") != string.Empty && !Global.AttributeValue (m_Node, "gxobject").StartsWith("&")))
				{
					if (Global.AttributeValue (m_Node, "previousCodeSecurity") != string.Empty)
					{
						result += TextFunctions.Indent(Global.AttributeValue (m_Node, "previousCodeSecurity"), d) + "\r\n";
					}
					// &lEnabled starts true and is recomputed only when conditionSecurity holds.
					result += TextFunctions.Indent(
						"&lEnabled = Boolean.True"	, d) + "\r\n";
					result += TextFunctions.Indent(
						"If " + Global.AttributeValue (m_Node, "conditionSecurity")	, d) + "\r\n";
					d++;
					if (Global.AttributeValue (m_Node, "functionCode") != string.Empty)
					{
						string constantDelim = "";
						// A "Constant" function code is quoted; otherwise it is emitted as an
						// expression.
						if (Global.AttributeValue (m_Node, "functionCodeType") == "Constant")
						{
							constantDelim = "'";
						}
						result += TextFunctions.Indent(
							"&lEnabled = udp(PIsEnabled ,&PgmName ," + constantDelim + Global.AttributeValue (m_Node, "functionCode") + constantDelim + ")"	, d) + "\r\n";
						// When both a function code and an object exist, the object authorization
						// is nested under the function check and closed with EndIf after it.
						if (Global.AttributeValue (m_Node, "gxobject") != string.Empty && !Global.AttributeValue (m_Node, "gxobject").StartsWith("&"))
						{
							result += TextFunctions.Indent(
								"If &lEnabled = Boolean.True"	, d) + "\r\n";
						}
					}
					if (Global.AttributeValue (m_Node, "gxobject") != string.Empty && !Global.AttributeValue (m_Node, "gxobject").StartsWith("&"))
					{
						// The authorization line is written at d + 1, so it sits inside the nested
						// If when there is a function code.
						result += TextFunctions.Indent(
							"&lEnabled = udp(PIsAuthorized ,'" + Global.AttributeValue (m_Node, "gxobject") + "')", d + 1)+ "\r\n";
						if (Global.AttributeValue (m_Node, "functionCode") != string.Empty)
						{
							result += TextFunctions.Indent(
								"EndIf"	, d) + "\r\n";
						}
					}
					// The outer test already requires a non-empty conditionSecurity, so this
					// always returns d to 1 before the final If.
					if (Global.AttributeValue (m_Node, "conditionSecurity") != string.Empty)
					{
						d--;
						result += TextFunctions.Indent(
							"EndIf"	, d) + "\r\n";
					}
					// Everything below runs only when &lEnabled is true; d becomes 2.
					result += TextFunctions.Indent(
						"If &lEnabled = Boolean.True"	, d) + "\r\n";
					d++;
				}
			}
			// Previous code runs after the security gate but before the user condition.
			if (m_PreviousCode.Trim().Length != 0)
			{
				result += TextFunctions.Indent(
					m_PreviousCode, d) + "\r\n";
			}
			if (condition)
			{
				result += TextFunctions.Indent(
					"If " + m_Condition, d) + "\r\n";
				d++;
			}
			// An empty body with a "Return" call type still sets &lReturn.
			if (body != String.Empty)
			{
				result += TextFunctions.Indent(
					body, d) + "\r\n";
			}
			else if (m_CallType == "Return")
			{
				result += TextFunctions.Indent(
					"&lReturn = Boolean.True", d) + "\r\n";
			}
			// With security and a condition, the condition If sits at depth 2, the body at 3, and
			// Else and EndIf back at 2, after which d returns to 2.
			if (condition)
			{
				result += TextFunctions.Indent(
					"Else", d - 1) + "\r\n";
				if (m_MessageType == "Constant")
				{
					result += TextFunctions.Indent(
						"Msg('" + m_ErrorMessage + "')", d) + "\r\n";
				}
				else
				{
					result += TextFunctions.Indent(
						"Msg(" + m_ErrorMessage + ")", d) + "\r\n";
				}
				result += TextFunctions.Indent(
					"EndIf", d - 1) + "\r\n";
				d--;
			}
			// Closes the security If opened above, adding an optional Else with the quoted
			// errorSecurity message. The EndIf is written at a fixed indent of 1 to match If
			// &lEnabled.
			if (Global.AttributeValue (m_Node, "checkSecurity") == "true" && Global.AttributeValue (m_Node, "conditionSecurity") != string.Empty)
			{
				if (Global.AttributeValue (m_Node, "functionCode") != string.Empty || (Global.AttributeValue (m_Node, "gxobject") != string.Empty && !Global.AttributeValue (m_Node, "gxobject").StartsWith("&")))
				{
					if (Global.AttributeValue (m_Node, "errorSecurity") != string.Empty)
					{
						result += TextFunctions.Indent(
							"Else", d - 1) + "\r\n";
						result += TextFunctions.Indent(
							"Msg('" + Global.AttributeValue (m_Node, "errorSecurity") + "')", d) + "\r\n";
					}
					d--;
					result += TextFunctions.Indent(
						"EndIf", 1) + "\r\n";
				}
			}
			// No trailing newline follows Endevent.
			result += "Endevent";
			return result;
		}
		#endregion

		#region AllActions
		/// <summary>
		/// Buttons keep the document order of the action nodes; with no matches the collection is
		/// empty.
		/// </summary>
		public static ActionButtons AllActions(XmlNode node, KBModel model)
		{
			ActionButtons aButtons = new ActionButtons();
			XmlNodeList actions = node.SelectNodes("actions/action");
			foreach (XmlNode action in actions)
			{
				aButtons.Add(CreateAction(action, model));
			}
			return aButtons;
		}

		/// <summary>
		/// The node name serves as the button name, event name and tooltip. Standard actions
		/// without a gxobject take their missing caption and button class from the configuration.
		/// </summary>
		private static ActionButton CreateAction(XmlNode node, KBModel model)
		{
			string name = Global.NodeName(node);
			string gxObject = Global.AttributeValue(node,"gxobject");
			string caption = Global.AttributeValue(node,"caption");
			string condition = Global.AttributeValue(node,"condition");
			string customThemeClass = Global.AttributeValue(node,"buttonClass");
			string previousCode = Global.AttributeValue(node,"previousCode");
			// The comparison ignores case, so "True" and "TRUE" also enable it.
			bool promptAction = Global.AttributeValue(node,"promptAction").ToLower() == "true";
			if (GlobalConfigGeneral.Config.IsStandardAction(name) && gxObject == "")
			{
				if (caption == "")
				{
					caption = GlobalConfigGeneral.Config.StandardAction(name, "Caption");
				}
				if (customThemeClass == "")
				{
					customThemeClass = GlobalConfigGeneral.Config.StandardAction(name, "ButtonClass");
				}
			}
			ActionButton action = new ActionButton(
				name, name, caption,
				gxObject,
				Global.AttributeValue(node, "callType"),
				Global.AttributeValue(node, "target"),
				name,
				condition,
				Global.AttributeValue(node, "errorMessage"),
				Global.AttributeValue(node, "messageType"),
				customThemeClass,
				previousCode,
				promptAction,
				node,
				model
				);
			return action;
		}

        /// <summary>
        /// True only for Enter, Check, Cancel, Help and Refresh, compared case-sensitively.
        /// </summary>
        internal static bool IsGxEvent(string anEvent)
        {
            if (	anEvent == "Enter" 
                 || anEvent == "Check" 
                 || anEvent == "Cancel" 
                 || anEvent == "Help" 
                 || anEvent == "Refresh")
            {
                return true;
            }
            else
            {
                return false;
            }
        }
		#endregion
	}

	/// <summary>
	/// Collection de action buttonsHelpers.
	/// </summary>
	public  class ActionButtons : IEnumerable
	{
		#region Private vars
		/// <summary>
		/// An untyped list; the typed Add, Insert and indexer keep it to ActionButton so the cast
		/// in the getter holds.
		/// </summary>
		private ArrayList m_List = new ArrayList();
		#endregion
		#region Public methods
		public ActionButton this[int index]
		{
			get	{	return (ActionButton)m_List[index];	}
			set {	m_List[index] = value;                      }
		}

		/// <summary>
		/// Returns true at the first button with a non-empty Condition, and false for an empty
		/// collection.
		/// </summary>
		public bool HasActionConditions()
		{
			foreach(ActionButton aButton in this)
			{
				if (aButton.Condition != "")
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Under the "PXTools" border style the buttons go into one table row with a themed cell
		/// each; otherwise their HTML is simply concatenated. Buttons whose definedImages attribute
		/// is set are skipped in both styles.
		/// </summary>
		public string ToHtml()
		{
			string result = "";
			string borderStyle 
				= GlobalConfigGeneral.Config.Form("BorderProgrammingStyle");
			if (borderStyle == "PXTools")
			{
				result += PXTForm.BeginTable("", GlobalConfigGeneral.Config.Theme("ButtonsTable"), 0, 0, "none", 0);
				result += PXTForm.Tag("TR");
			}
			foreach (ActionButton action in this)
			{
				if (Global.AttributeValue(action.Node, "definedImages") == "")
				{
					if (borderStyle == "PXTools")
					{
						result += PXTForm.Tag("TD class=\"" + GlobalConfigGeneral.Config.Theme("ButtonsCell") + "\"");
					}
					result += action.ToHtml() + "\r\n";
					if (borderStyle == "PXTools")
					{
						result += PXTForm.Tag("/TD");
					}
				}
			}
			if (borderStyle == "PXTools")
			{
				result += PXTForm.Tag("/TR");
				result += WebForm.EndTable();
			}
			return result;
		}
		#endregion

		#region Public IEnumerable implementation
		public IEnumerator GetEnumerator() 
		{ 
			return m_List.GetEnumerator();
		} 
		#endregion
		#region Public collection support methods
		public int Count
		{
			get { return m_List.Count;}
		}

		/// <summary>
		/// Returns the index at which the button was stored.
		/// </summary>
		public int Add(ActionButton value)
		{
			return m_List.Add(value);
		}
		public void Insert (int index, ActionButton value)
		{
			m_List.Insert(index, value);
		}

		public bool Contains(ActionButton value)
		{
			return m_List.Contains(value);
		}

		public int IndexOf(ActionButton value)
		{
			return m_List.IndexOf(value);
		}

		public void Clear()
		{
			m_List.Clear();
		}

		public void Remove(ActionButton value)
		{
			m_List.Remove(value);
		}

		public void RemoveAt(int index)
		{
			m_List.RemoveAt(index);
		}
		#endregion
	}
}
