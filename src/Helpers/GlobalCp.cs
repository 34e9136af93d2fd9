/*
 * Builds text for generated procedure code and answers questions about a pattern's grid XML.
 * SaveGridSubrutine writes a For Each loop that fills one &GridRow per record from the grid's
 * attribute nodes, can track row selection in &Selected and &SelectedRows, and adds every row to
 * &GridRows. The row type name comes from SDTItemType, which builds on SDTType. The other helpers
 * check the XML for filter tabs or a named attribute, or build statements that move a filter
 * variable to or from a string expression.
 */
using System;
using SyriVia.Patterns.PXTools.Helper;
using System.Xml;
using Artech.Udm.Framework;
using Artech.Architecture.Common.Objects;
using Artech.Genexus.Common.Parts;
using Artech.Genexus.Common.Parts.WebForm;

namespace SyriVia.Patterns.PXOAV.Helpers
{
	public static class GlobalCp
	{

		#region Object

		public static Global.ObjType ObjectType(Artech.Packages.Patterns.Engine.InstanceObject instanceObject)
		{
			// The argument is not read, so the result is Transaction for any instance passed.
			return Global.ObjType.Transaction;
		}

		#endregion

		#region Grid

		public static string SaveGridSubrutine(XmlNode selectionNode, string containerName, bool hasRowSelection, bool forceGridLoad)
		{
			// Reads the attributes child of the selection node and passes an empty previous code
			// and condition, so neither the selection block nor extra code is written before
			// &GridRow is created.
			return SaveGridSubrutine(selectionNode.SelectSingleNode("attributes"), containerName, hasRowSelection, forceGridLoad, "", "");
		}

		public static string SaveGridSubrutine(XmlNode attributesNode, string containerName, bool hasRowSelection, bool forceGridLoad, string previousCode, string condition)
		{
			string code = "";

			code += "For Each line\r\n";
			// Is Selected
			if (hasRowSelection && condition != string.Empty)
			{
				if (condition == "True")
					code += "&Selected = Boolean.True".Indent(1) + "\r\n";
				else
					if (condition == "False")
						code += "&Selected = Boolean.False".Indent(1) + "\r\n";
					else
					{
						// For the condition &Qty > 0 this writes If &Qty > 0, then &Selected =
						// Boolean.True at indent 2, Else, &Selected = Boolean.False, and EndIf at
						// indent 1.
						code += ("If " + condition).Indent(1) + "\r\n";
						code += "&Selected = Boolean.True".Indent(2) + "\r\n";
						code += ("Else").Indent(1) + "\r\n";
						code += ("&Selected = Boolean.False").Indent(2) + "\r\n";
						code += ("EndIf").Indent(1) + "\r\n";
					}

			}
			// Caller-supplied code is placed inside the loop, after the selection block and before
			// &GridRow is created.
			if (previousCode != string.Empty)
				code += previousCode.Indent(1) + "\r\n";

			code += String.Format("&GridRow = new {0}()", SDTItemType(containerName)).Indent(1) + "\r\n";

			if (hasRowSelection)
				code += "&GridRow.Selected = &Selected".Indent(1) + "\r\n";
			else
				code += "&GridRow.Selected = Boolean.False".Indent(1) + "\r\n";

			string attrFullName;
			// Each child of the attributes node becomes one assignment. An element named attribute
			// uses its full name as the field, and any other element drops its first character.
			// For example, if NodeName returned &Total for a variable node, the line would be
			// &GridRow.Total = &Total.
			foreach (XmlNode attrNode in attributesNode.ChildNodes)
			{
				attrFullName = "";
				if (attrNode.Name == "attribute")
					attrFullName = Global.NodeName(attrNode);
				else
					attrFullName = Global.NodeName(attrNode).Substring(1);
				code += String.Format("&GridRow.{0} = {1}", attrFullName, Global.NodeName(attrNode)).Indent(1) + "\r\n";
			}

			// Rows whose &Selected is true are also added to &SelectedRows, while &GridRows
			// receives every row.
			if (hasRowSelection)
			{
				code += "If &Selected = Boolean.True".Indent(1) + "\r\n";
				code += "&SelectedRows.Add(&GridRow)".Indent(2) + "\r\n";
				code += ("EndIf").Indent(1) + "\r\n";
			}

			code += "&GridRows.Add(&GridRow)".Indent(1) + "\r\n";
			code += "EndFor\r\n";

			return code;
		}

		public static string SDTType(string containerName)
		{
			// For container Orders this gives OrdersSDT.
			return containerName + "SDT";
		}

		public static string SDTItemType(string containerName)
		{
			// For container Orders this gives OrdersSDT.OrdersSDTItem.
			return SDTType(containerName) + "." + SDTType(containerName) + "Item";
		}

		/// <summary>
		/// Returns true only when the grid node has a filter child that itself has a tabs child.
		/// The contents of tabs are not checked.
		/// </summary>
		public static bool HasFilterTabs(XmlNode gridNode)
		{
			XmlNode filterNode = gridNode.SelectSingleNode("filter");
			if (filterNode != null)
			{
				XmlNode tabsNode = filterNode.SelectSingleNode("tabs");
				if (tabsNode != null)
					return true;
			}
			return false;
		}

		#endregion

		#region WebForm

		public static class GridWebForm
		{
			/// <summary>
			/// Looks only at attribute elements directly under Node's attributes child and compares
			/// NodeName with exact, case-sensitive equality. An empty or missing list gives false.
			/// </summary>
			public static bool AttributePresentInGrid(string attrName, XmlNode Node)
			{
				foreach (XmlNode attrNode in Node.SelectNodes("attributes/attribute"))
				{
					if (Global.NodeName(attrNode) == attrName)
					{
						return true;
					}
				}
				return false;
			}
		}

		#endregion

		#region Events

		public static class GridEvents
		{
			/// <summary>
			/// Performs the same check as GridWebForm.AttributePresentInGrid.
			/// </summary>
			public static bool AttributePresentInGrid(string attrName, XmlNode Node)
			{
				foreach (XmlNode attrNode in Node.SelectNodes("attributes/attribute"))
				{
					if (Global.NodeName(attrNode) == attrName)
					{
						return true;
					}
				}
				return false;
			}

			public static string FilterVariableFromGridState(string charExp, XmlNode faNode)
			{
				// &CarName.FromString(ed_CarName_Filterfrom)
				String varName = Global.NodeName(faNode);
				// Adds the & prefix only when it is missing, so a node name with or without it
				// yields the same variable.
				if (!varName.StartsWith("&"))
					varName = "&" + varName;
				return String.Format("{0}.FromString({1})", varName, charExp);
			}

			public static string FilterVariableToGridState(string charExp, XmlNode faNode)
			{
				// ed_CarName_Filterfrom = Substr(&CarName.ToString(), 1, 1000)
				String varName = Global.NodeName(faNode);
				if (!varName.StartsWith("&"))
					varName = "&" + varName;
				// The generated Substr call takes at most 1000 characters from position 1 of the
				// variable's string before it is assigned to charExp.
				return String.Format("{0} = Substr({1}.ToString(), 1, 1000)", charExp, varName);
			}
		}
		#endregion
	}
}
