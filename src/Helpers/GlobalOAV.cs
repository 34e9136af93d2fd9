using System;
using Artech.Architecture.Common.Objects;
using Artech.Genexus.Common.Objects;
using Artech.Genexus.Common.Parts;
using Artech.Architecture.Common.Services;
using Artech.Udm.Framework;
using Artech.Common.Helpers;
using Artech.Genexus.Common;
using Artech.Architecture.Common.Diagnostics;
using Artech.Packages.Patterns;
using Attribute = Artech.Genexus.Common.Objects.Attribute;
using Transaction = Artech.Genexus.Common.Objects.Transaction;
using SyriVia.Patterns.PXTools.Helper;
using Artech.Common;
using Artech.Common.Collections;
using Artech.Common.Diagnostics;

namespace SyriVia.Patterns.PXOAV.Helpers
{
	/// <summary>
	/// Contains all the Common Global procedures
	/// </summary>
	public class GlobalOAV
	{
		/// <summary>
		/// Contains all the Common Global procedures
		/// </summary>
		public GlobalOAV()
		{
		}

		/// <summary>
		/// Get the corresponding Subtype name for the supertype attribute.
		/// </summary>
		public static string SubtypeOf(Attribute gxSupertypeAttribute, Group gxSubtypeGroup)
		{
			// When no subtype group is given, the supertype attribute name is returned unchanged,
			// so callers may always route key names through this method.
			if (gxSubtypeGroup != null)
			{
				// From the current Supertype Attribut
				Attribute gxSubtypeAttribute = null;

				// Searches every member of the group, not only its key members, and takes the
				// first member whose supertype name matches; later matches are ignored.
				foreach (GroupMember gm in gxSubtypeGroup.GroupStructure.Members)
				{
					if (gm.Supertype.Name == gxSupertypeAttribute.Name)
					{
						gxSubtypeAttribute = gm.Subtype;
						break;
					}
				}

				// A group that does not map this supertype is treated as a configuration error
				// rather than falling back to the supertype name.
				if (gxSubtypeAttribute == null)
				{
					throw new ApplicationException("Subtype \"" + gxSubtypeGroup.Name + "\" is not compatible with Definition Transaction Primary Key Supertypes Attributes.");
				}

				return gxSubtypeAttribute.Name;
			}
			else
			{
				return gxSupertypeAttribute.Name;
			}
		}

		/// <summary>
		/// Return the attributes names of an TrasactionAttibute Collection like "Attribute, Atribute..." with a specified prefix
		/// </summary>
		public static string AttributesString(IBaseCollection<TransactionAttribute> atts, string separator, string prefix)
		{
			string strAttrs = "";

			foreach (TransactionAttribute ta in atts)
			{
				strAttrs += prefix + ta.Name + separator;
			}

			// Drops the trailing separator added by the loop. With keys A and B, separator ", "
			// and prefix "&", "&A, &B, " becomes "&A, &B". An empty collection leaves an empty
			// string, and Remove then gets a negative index and throws.
			strAttrs = strAttrs.Remove(strAttrs.Length - separator.Length);

			return strAttrs;
		}

		/// <summary>
		/// Topic The parameters are the Primary Key Attributes separated by a comma
		/// </summary>
		public static string OrderTrnKeys(Transaction transaction)
		{
			return GlobalOAV.AttributesString(transaction.Structure.Root.PrimaryKey, ", ", "");
		}

		/// <summary>
		/// Topic The parameters are the Primary Key Attributes separated by a comma
		/// </summary>
		public static string ParmTrnKeys(Transaction transaction)
		{
			return GlobalOAV.AttributesString(transaction.Structure.Root.PrimaryKey, ", ", "");
		}

		/// <summary>
		/// Topic The parameters are the Primary Key Attributes separated by a comma with an ampersan prefix
		/// </summary>
		public static string ParmTrnKeysAsVariables(Transaction transaction)
		{
			return GlobalOAV.AttributesString(transaction.Structure.Root.PrimaryKey, ", ", "&");
		}

		/// <summary>
		/// Transaction keys as variables adding "in" keyword
		/// </summary>
		public static string ParmInTrnKeysAsVariables(Transaction transaction)
		{
			return GlobalOAV.ParmInTrnKeysAsVariables(transaction, "");
		}

		/// <summary>
		/// Transaction keys as variables adding "in" keyword with a preffix in the variables
		/// </summary>
		public static string ParmInTrnKeysAsVariables(Transaction transaction, string variablePrefix)
		{
			// The prefix goes between "&" and the name, so prefix "Old" gives "in: &OldCustomerId,
			// in: &OrderId".
			return GlobalOAV.AttributesString(transaction.Structure.Root.PrimaryKey, ", ", "in: &" + variablePrefix);
		}

		/// <summary>
		/// Transaction keys as variables adding "in" keyword with a preffix in the variables
		/// </summary>
		public static string ParmInTrnKeysAsVariables(TransactionElement transaction, string variablePrefix)
		{
			// Takes the keys of the transaction that owns the element's instance, not of the
			// element itself.
			return GlobalOAV.AttributesString(transaction.Instance.ParentObject.Structure.Root.PrimaryKey, ", ", "in: &" + variablePrefix);
		}

		/// <summary>
		/// Topic Definition Transaction Keys as variables
		/// </summary>
		public static string ParmDefinitionTrnKeys(Transaction transaction, Group gxSubtypeGroup, string functionPrefix, string functionSuffix)
		{
			string strPrmDef = "";

			bool first = true;

			if (transaction != null)
			{
				foreach (TransactionAttribute pk in transaction.Structure.Root.PrimaryKey)
				{
					// Each key must be an Attribute; the cast throws for any other item.
					Attribute Att = (Attribute)pk;

					if (!first)
					{
						strPrmDef += ", ";
					}
					else
					{
						first = false;
					}

					// With prefix "&" and suffix "" this yields "&CustomerId, &OrderId", each name
					// replaced by its subtype when a group is given. A null transaction yields an
					// empty string.
					strPrmDef += functionPrefix + SubtypeOf(Att, gxSubtypeGroup) + functionSuffix;
				}
			}

			return strPrmDef;
		}

		/// <summary>
		/// Topic A parameter element for each Primary Key Attribute, named as a variable
		/// </summary>
		public static string ParmPatternTrnKeysAsVariables(Transaction transaction)
		{
			string strParmPattAttrs = "";

			if (transaction != null)
			{
				foreach (TransactionAttribute pk in transaction.Structure.Root.PrimaryKey)
				{
					Attribute Att = (Attribute)pk;

					// The ampersand is written as "&amp;" because the fragment is XML text; each
					// parameter ends with CRLF.
					strParmPattAttrs += "<parameter name=\"&amp;" + Att.Name + "\" />\r\n";
				}
			}

			return strParmPattAttrs;
		}

		/// <summary>
		/// Topic Parm all the key Definition Attributes
		/// </summary>
		public static string ParmDefinitionAttributes(DefinitionTransactionElement definitionElement)
		{
			// A null element gives a null prefix here and an empty result below.
			string strAttributesPrefix = definitionElement?.AttributesPrefix;
			string strAttDefAttribute = GlobalOAVConfig.Config.Suffix("DefinitionAttributes", strAttributesPrefix);

			string strParmAtts = "";

			if (definitionElement != null)
			{
				if (definitionElement.Attributes != null)
				{
					foreach (AttributeElement at in definitionElement.Attributes.Attributes)
					{
						if (at.Key)
						{
							string strAttName = strAttDefAttribute + at.NameName;

							// Every key name gets a leading ", ", so the result is empty or starts
							// with a comma and is meant to be appended after other parameters.
							strParmAtts += ", " + strAttName;
						}
					}
				}
			}

			return strParmAtts;
		}

		/// <summary>
		/// Topic Parm IN all the key Definition Attributes as variables
		/// </summary>
		public static string ParmInDefinitionAttributesAsVariables(DefinitionTransactionElement definitionElement)
		{
			return GlobalOAV.ParmDefinitionAttributesAsVariables(definitionElement, "in");
		}

		/// <summary>
		/// Topic Parm all the key Definition Attributes as variables
		/// </summary>
		public static string ParmDefinitionAttributesAsVariables(DefinitionTransactionElement definitionElement)
		{
			return GlobalOAV.ParmDefinitionAttributesAsVariables(definitionElement, "");
		}

		/// <summary>
		/// Topic Parm all the key Definition Attributes as variables
		/// </summary>
		public static string ParmDefinitionAttributesAsVariables(DefinitionTransactionElement definitionElement, string type)
		{
			string strParmAtts = "";

			if (definitionElement != null)
			{
				if (definitionElement.Attributes != null)
				{
					foreach (AttributeElement at in definitionElement.Attributes.Attributes)
					{
						if (at.Key)
						{
							// An empty type gives ", &Name"; "in" gives ", in:&Name".
							strParmAtts += ", " + (type != string.Empty ? type + ":" : "") + "&" + at.NameName;
						}
					}
				}
			}

			return strParmAtts;
		}

		/// <summary>
		/// Definition Command
		/// </summary>
		public static string DefinitionCommand(string formatCommand, Transaction gxDefinitionTransaction, Group gxSubtypeGroup)
		{
			string strCommand = "";

			foreach (Attribute att in gxDefinitionTransaction.Structure.Root.PrimaryKey)
			{
				// formatCommand receives {0} as the definition key name and {1} as its subtype
				// name, or the same name when there is no group; the fragments are joined with no
				// separator.
				strCommand += string.Format(formatCommand, att.Name, SubtypeOf(att, gxSubtypeGroup));
			}

			return strCommand;
		}

		/// <summary>
		/// Topic Definition Transaction Keys <> Transaction Keys
		/// </summary>
		public static string CompareWithOldDefinitionTrnKeys(Transaction transaction, Group gxSubtypeGroup)
		{
			string strCompCondition = "";

			bool first = true;

			if (transaction != null)
			{
				// The parentheses are added even when the key list is empty, giving "()". A null
				// transaction gives an empty string.
				strCompCondition += "(";

				foreach (TransactionAttribute pk in transaction.Structure.Root.PrimaryKey)
				{
					Attribute Att = (Attribute)pk;

					if (!first)
					{
						strCompCondition += " .OR. ";
					}
					else
					{
						first = false;
					}

					// Produces "(A <> Old(A) .OR. B <> Old(B))", true when any definition key
					// changed.
					strCompCondition += SubtypeOf(Att, gxSubtypeGroup) + " <> Old(" + SubtypeOf(Att, gxSubtypeGroup) + ")";
				}

				strCompCondition += ")";
			}

			return strCompCondition;
		}

		public static string WhereClasses(IPXOAVInstanceElement element, string attDefinitionClass, int tabs, int spaces)
		{
			string strDefinitionClassesWhere = "";

			bool blnFirst = true;

			DefinitionClasses classes = new DefinitionClasses(element.Instance.Classes);

			foreach (DefinitionClass definitionClass in classes)
			{
				// Only the last class gets no trailing CRLF. It is found by comparing with the
				// last indexed item, so a class equal to the last one also loses its line break.
				string strWhere = string.Format("Where {0} When &{1} = \"{2}\"" + (definitionClass == classes[classes.Count - 1] ? "" : "\r\n"), definitionClass.Condition, attDefinitionClass, definitionClass.Code);

				if (blnFirst)
				{
					strDefinitionClassesWhere += strWhere;

					blnFirst = false;
				}
				else
				{
					// The first line is not indented, because the caller places it at the current
					// position; every later line is indented by tabs and spaces.
					strDefinitionClassesWhere += Global.Indent(strWhere, tabs, spaces);
				}
			}
			return strDefinitionClassesWhere;
		}

		/// <summary>
		/// Topic Definition Transaction Keys <> Values Transaction Keys as values
		///
		/// </summary>
		public static string WhereDefinitionTrnKeysInValues(Transaction transaction, Group gxSubtypeGroup, int tabs, int spaces)
		{
			return WhereDefinitionTrnKeysInValues(transaction, gxSubtypeGroup, "", tabs, spaces);
		}

		/// <summary>
		/// Topic Definition Transaction Keys <> Values Transaction Keys as variables
		///
		/// </summary>
		public static string WhereDefinitionTrnKeysInValues(Transaction transaction, Group gxSubtypeGroup, string variablePrefix, int tabs, int spaces)
		{
			string strDefinitionKeysInValuesKeysWhere = "";

			if (transaction != null)
			{
				foreach (TransactionAttribute pk in transaction.Structure.Root.PrimaryKey)
				{
					Attribute Att = (Attribute)pk;

					// Each condition ends with CRLF, including the last, and the tabs and spaces
					// arguments are not applied. The variable uses the definition key name, while
					// the left side uses its subtype.
					strDefinitionKeysInValuesKeysWhere += "Where " + SubtypeOf(Att, gxSubtypeGroup) + " = &" + variablePrefix + Att.Name + "\r\n";
				}
			}

			return strDefinitionKeysInValuesKeysWhere;
		}

		/// <summary>
		/// Topic Transaction Keys <> Values Transaction Keys as values
		///
		/// </summary>
		public static string WhereTrnKeysAsVariables(Transaction transaction, int tabs, int spaces)
		{
			string strWhere = "";

			bool blnFirst = true;

			foreach (TransactionAttribute pk in transaction.Structure.Root.PrimaryKey)
			{
				Attribute att = (Attribute)pk;

				// Gives "Where A = &A" lines. Only the final key has no trailing CRLF, so the
				// caller adds the line break after it.
				string strAttWhere = string.Format("Where {0} = &{0}" + (att == (Attribute)transaction.Structure.Root.PrimaryKey[transaction.Structure.Root.PrimaryKey.Count - 1] ? "" : "\r\n"), att.Name);

				if (blnFirst)
				{
					strWhere += strAttWhere;

					blnFirst = false;
				}
				else
				{
					strWhere += Global.Indent(strAttWhere, tabs, spaces);
				}
			}

			return strWhere;
		}

		/// <summary>
		/// Topic Transaction Keys <> Values Transaction Keys as values
		///
		/// </summary>
		public static string NewTrnKeysAsVariables(Transaction transaction, int tabs, int spaces)
		{
			string strWhere = "";

			bool blnFirst = true;

			foreach (TransactionAttribute pk in transaction.Structure.Root.PrimaryKey)
			{
				Attribute att = (Attribute)pk;

				// Same layout as WhereTrnKeysAsVariables, but gives "A = &A" assignments.
				string strAttWhere = string.Format("{0} = &{0}" + (att == (Attribute)transaction.Structure.Root.PrimaryKey[transaction.Structure.Root.PrimaryKey.Count - 1] ? "" : "\r\n"), att.Name);

				if (blnFirst)
				{
					strWhere += strAttWhere;

					blnFirst = false;
				}
				else
				{
					strWhere += Global.Indent(strAttWhere, tabs, spaces);
				}
			}

			return strWhere;
		}

		/// <summary>
		/// Topic Transaction Keys and his local variables.
		/// A local variable is created for each Transaction Key of the Values Transaction and
		/// will have the same name.
		/// </summary>
		public static void VariablesTrnKeys(Transaction transaction, ObjectVariables vars)
		{
			foreach (TransactionAttribute pk in transaction.Structure.Root.PrimaryKey)
			{
				Attribute att = (Attribute)pk;

				// Adds one variable per key, named like the key and based on that key attribute.
				vars.AddBasedOnAttribute(att.Name, "", att.Name);
			}
		}

		public static void VariablesAttributes(AttributesElement attributesElement, ObjectVariables vars)
		{
			if (attributesElement != null)
			{
				foreach (AttributeElement at in attributesElement.Attributes)
				{
					vars.AddBasedOnAttribute(at.NameName, "", at.NameName);
				}
			}
		}

		public static string StringClass(bool isInTab, string characterLength)
		{
			// characterLength must parse as an integer, or this throws. Only lengths above 160 get
			// a dedicated class, such as "TabOAVCharacter200Attribute"; shorter ones use the plain
			// edit class.
			if (int.Parse(characterLength) > 160)
			{
				return (isInTab ? "Tab" : "") + "OAVCharacter" + characterLength.Trim() + "Attribute";
			}
			else
			{
				return Global.AttributeClass(isInTab, false, ControlType.Edit);
			}
		}
	}
}
