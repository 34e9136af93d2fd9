/*
 * Gathers, once at construction, the settings that pattern generation needs about an OAV instance:
 * the values transaction (the instance's parent object), the optional definition transaction, its
 * subtype group, and its key attributes. The constructor compares the two transactions' primary
 * keys to set the containment flags. It also builds a formula that joins the key attribute names
 * with spaces. The properties only return the stored values and never recompute them, so later
 * changes to the instance are not reflected.
 */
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
using System.Xml;
using Attribute = Artech.Genexus.Common.Objects.Attribute;
using Transaction = Artech.Genexus.Common.Objects.Transaction;
using SyriVia.Patterns.PXTools.Helper;
using Artech.Common;
using Artech.Common.Diagnostics;
using System.Collections;

namespace SyriVia.Patterns.PXOAV.Helpers
{
	public class DktOAVParameters
	{
		private string m_TrnDefinitionName = "";
		private KBModel m_KBModel;
		private XmlNode m_OAVNode;
		private string m_TrnValuesName;
		private bool m_HasDefinition;
		private TransactionElement m_DefinitionTransaction;
		private Transaction m_GxDefinitionTransaction;
		private Transaction m_GxValuesTransaction;
		private bool m_HasDefinitionId;
		private bool m_AllowDependencies = false;
		private bool m_HasKeyAttributes;
		private bool m_DefinitionKeysContainedInValuesKeys;
		private bool m_DefinitionKeysContainedInValuesKeysAsSubtypes;
		private Group m_GxSubtypeGroup;
		private bool m_HasSubtypeGroup;
		private string m_AttributesDescriptionFormula = "";
		private ArrayList m_KeyAttributes = new ArrayList();

		/// <summary>
		/// Leaves OAVNode null.
		/// </summary>
		public DktOAVParameters(PXOAVInstance instance) :
			this(instance, null) { }

		public DktOAVParameters(PXOAVInstance instance, XmlNode xmlOAVNode)
		{
			// Checked before any field is set; a missing configured system attribute in the model
			// aborts construction with a PatternApplicationException.
			Attribute Att_SequentialPosition = Attribute.Get(instance.Model, GlobalOAVConfig.Config.SystemAttribute("SystemObjectOAVAttributeOrder"));

			if (Att_SequentialPosition == null)
				throw new PatternApplicationException("PXOAV APIs is not consolidated.");

			m_OAVNode = xmlOAVNode;
			m_KBModel = instance.Model;
			m_TrnValuesName = instance.ParentObject.Name;
			m_GxValuesTransaction = instance.ParentObject;

			if (instance.Definition != null)
			{
				m_TrnDefinitionName = instance.Definition.ParentTransaction.Name;

				if (m_TrnDefinitionName != string.Empty & m_TrnDefinitionName != "<none>")
				{
					m_HasDefinition = true;
				}
			}

			if (m_HasDefinition)
			{
				string strAttributesPrefix = instance.Definition.AttributesPrefix;
				string strAttDefAttribute = GlobalOAVConfig.Config.Suffix("DefinitionAttributes", strAttributesPrefix);

				m_GxDefinitionTransaction = instance.Definition.ParentTransaction;
				m_DefinitionTransaction = instance.Definition.DefinitionTransaction;
				m_AllowDependencies = instance.Definition.AllowDependencies;
				m_GxSubtypeGroup = instance.Definition.SubtypeGroup;
				m_HasSubtypeGroup = m_GxSubtypeGroup != null;
				// Starts true and is cleared by any definition key that cannot be matched in the
				// values key.
				m_DefinitionKeysContainedInValuesKeys = true;
				m_DefinitionKeysContainedInValuesKeysAsSubtypes = false;

				// Each definition key is matched by name against the values key. For example,
				// definition key CountryId against values key CountryId, ItemId is found directly
				// and leaves both flags unchanged.
				foreach (TransactionAttribute definitionTrnAtt in m_GxDefinitionTransaction.Structure.Root.PrimaryKey)
				{
					bool blnFound = false;

					foreach (TransactionAttribute valuesTrnAtt in m_GxValuesTransaction.Structure.Root.PrimaryKey)
					{
						if (definitionTrnAtt.Name == valuesTrnAtt.Name)
						{
							blnFound = true;

							break;
						}
					}

					// With a subtype group, an unmatched key is retried through the subtype that
					// maps to it, and the loop goes on to the next key; without a group the first
					// miss ends the loop.
					if (!blnFound)
					{
						if (m_HasSubtypeGroup)
						{
							TransactionAttribute gxSubtype = null;

							// Unlike SubtypeOf, this searches only the group's key members. If
							// none matches, gxSubtype stays null and the key counts as not
							// contained.
							foreach (GroupMember gm in m_GxSubtypeGroup.GroupStructure.PrimaryKey)
							{
								if (gm.Supertype.Name == definitionTrnAtt.Name)
								{
									// Wraps the subtype attribute in the values structure only so
									// that its name can be compared below.
									gxSubtype = new TransactionAttribute(m_GxValuesTransaction.Structure, gm.Subtype);

									break;
								}
							}

							bool blnFoundSubtype = false;

							foreach (TransactionAttribute valuesTrnAtt in m_GxValuesTransaction.Structure.Root.PrimaryKey)
							{
								if (gxSubtype != null && gxSubtype.Name == valuesTrnAtt.Name)
								{
									blnFoundSubtype = true;

									break;
								}
							}

							if (!blnFoundSubtype)
							{
								m_DefinitionKeysContainedInValuesKeys = false;
							}
							else
							{
								// Set when at least one key matches through a subtype. It can be
								// true even when another key cleared the containment flag.
								m_DefinitionKeysContainedInValuesKeysAsSubtypes = true;
							}
						}
						else
						{
							m_DefinitionKeysContainedInValuesKeys = false;

							break;
						}
					}
				}

				// Only key attributes of the definition contribute to the formula and to
				// KeyAttributes, in their declared order.
				m_AttributesDescriptionFormula = "";

				bool blnFirst = true;

				if (instance.Definition.Attributes != null)
				{
					foreach (AttributeElement at in instance.Definition.Attributes.Attributes)
					{
						if (at.Key)
						{
							m_KeyAttributes.Add(at);

							string strAttName;

							// The description attribute's name is preferred over NameName when
							// present.
							if (at.Description != null)
							{
								strAttName = strAttDefAttribute + at.Description.Name;
							}
							else
							{
								strAttName = strAttDefAttribute + at.NameName;
							}

							// Items are joined by a quoted-space concatenation. With prefix X and
							// keys A and B the result is XA + " " + XB; a single key gives just
							// XA, and no keys leave it empty.
							if (!blnFirst)
							{
								m_AttributesDescriptionFormula += " + \" \" + ";
							}
							else
							{
								blnFirst = false;
							}

							m_AttributesDescriptionFormula += strAttName;
						}
					}
				}

				m_HasKeyAttributes = m_KeyAttributes.Count > 0;
				// True when there are key attributes or dependencies are allowed, even with no key
				// attributes.
				m_HasDefinitionId = m_HasKeyAttributes || instance.Definition.AllowDependencies;
			}
		}

		public KBModel KBModel
		{
			get { return m_KBModel; }
		}

		public XmlNode OAVNode
		{
			get { return m_OAVNode; }
		}

		public string TrnValuesName
		{
			get { return m_TrnValuesName; }
		}

		public string TrnDefinitionName
		{
			get { return m_TrnDefinitionName; }
		}

		public bool HasDefinition
		{
			get { return m_HasDefinition; }
		}

		public TransactionElement DefinitionTransaction
		{
			get { return m_DefinitionTransaction; }
		}

		public Transaction GxDefinitionTransaction
		{
			get { return m_GxDefinitionTransaction; }
		}

		public bool HasDefinitionId
		{
			get { return m_HasDefinitionId; }
		}

		public bool AllowDependencies
		{
			get { return m_AllowDependencies; }
		}

		public bool HasKeyAttributes
		{
			get { return m_HasKeyAttributes; }
		}

		public bool DefinitionKeysContainedInValuesKeys
		{
			get { return m_DefinitionKeysContainedInValuesKeys; }
		}

		public bool DefinitionKeysContainedInValuesKeysAsSubtypes
		{
			get { return m_DefinitionKeysContainedInValuesKeysAsSubtypes; }
		}

		public Group GxSubtypeGroup
		{
			get { return m_GxSubtypeGroup; }
		}

		public bool HasSubtypeGroup
		{
			get { return m_HasSubtypeGroup; }
		}

		public string AttributesDescriptionFormula
		{
			get { return m_AttributesDescriptionFormula; }
		}

		/// <summary>
		/// Returns the internal list itself, holding AttributeElement items, so changes made by a
		/// caller affect this object.
		/// </summary>
		public ArrayList KeyAttributes
		{
			get { return m_KeyAttributes; }
		}
	}
}
