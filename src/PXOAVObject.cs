/*
 * Exposes the objects declared in the pattern definition named PXOAV as static properties, each
 * fetched by a string id equal to the property's own name. Every getter goes through
 * GetPatternObject. That method asks the PatternDefinition property for the definition, then asks
 * the definition for the object, and throws PatternDefinitionException if either is missing.
 * Nothing is cached, so each read repeats both lookups and returns whatever the engine holds at
 * that moment.
 */
using Artech.Packages.Patterns;
using Artech.Packages.Patterns.Definition;
using Artech.Packages.Patterns.Objects;
using Artech.Packages.Patterns.Engine;
using Artech.Packages.Patterns.Resources;
using Artech.Architecture.Common.Objects;
using Artech.Udm.Framework;
using System;
using SyriVia.Patterns.PXTools.Helper;

namespace SyriVia.Patterns.PXOAV
{
	/// <summary>
	/// Holds no state, and every member depends on the engine having the PXOAV definition available
	/// at the time of access.
	/// </summary>
	public static class PXOAVObject
	{
		/// <summary>
		/// The id strings must match the definition exactly, because a mismatch shows up only at
		/// run time, as a PatternDefinitionException on the first read of that property.
		/// </summary>
		public static PatternObject OAVAttributeValuesWRIId
		{
			get { return GetPatternObject("OAVAttributeValuesWRIId"); }
		}
		/// <summary>
		/// These two ids begin with ValuesWRI rather than OAVAttributeValuesWRI. As everywhere in
		/// this class, the property name and the id string are identical.
		/// </summary>
		public static PatternObject ValuesWRIOAVAttributeId
		{
			get { return GetPatternObject("ValuesWRIOAVAttributeId"); }
		}
		public static PatternObject ValuesWRIOAVAttributeValueCode
		{
			get { return GetPatternObject("ValuesWRIOAVAttributeValueCode"); }
		}
		public static PatternObject OAVAttributeValuesWRIAttributeName
		{
			get { return GetPatternObject("OAVAttributeValuesWRIAttributeName"); }
		}
		public static PatternObject OAVAttributeValuesWRIAttributeDescription
		{
			get { return GetPatternObject("OAVAttributeValuesWRIAttributeDescription"); }
		}
		/// <summary>
		/// The WORI value ids include separate String, Memo and Blob entries. Each is its own
		/// lookup and its own possible exception.
		/// </summary>
		public static PatternObject OAVAttributeValuesWORIId
		{
			get { return GetPatternObject("OAVAttributeValuesWORIId"); }
		}
		public static PatternObject ValuesWORIOAVAttributeId
		{
			get { return GetPatternObject("ValuesWORIOAVAttributeId"); }
		}
		public static PatternObject OAVAttributeValuesWORIString
		{
			get { return GetPatternObject("OAVAttributeValuesWORIString"); }
		}
		public static PatternObject OAVAttributeValuesWORIMemo
		{
			get { return GetPatternObject("OAVAttributeValuesWORIMemo"); }
		}
		public static PatternObject OAVAttributeValuesWORIBlob
		{
			get { return GetPatternObject("OAVAttributeValuesWORIBlob"); }
		}
		public static PatternObject OAVAttributeValuesWORIAttributeName
		{
			get { return GetPatternObject("OAVAttributeValuesWORIAttributeName"); }
		}
		public static PatternObject OAVAttributeValuesWORIAttributeDescription
		{
			get { return GetPatternObject("OAVAttributeValuesWORIAttributeDescription"); }
		}
		/// <summary>
		/// Definition attribute ids run from OAVAttributeDefinitionId to
		/// OAVAttributeDefinitionAttributesDescription. The last two ids differ only by Attribute
		/// versus Attributes, so they are distinct ids and must not be swapped.
		/// </summary>
		public static PatternObject OAVAttributeDefinitionId
		{
			get { return GetPatternObject("OAVAttributeDefinitionId"); }
		}
		public static PatternObject OAVAttributeDefinitionParentId
		{
			get { return GetPatternObject("OAVAttributeDefinitionParentId"); }
		}
		public static PatternObject OAVAttributeDefinitionParentValue
		{
			get { return GetPatternObject("OAVAttributeDefinitionParentValue"); }
		}
		public static PatternObject OAVAttributeDefinitionOrder
		{
			get { return GetPatternObject("OAVAttributeDefinitionOrder"); }
		}
		public static PatternObject OAVAttributeDefinitionFormula
		{
			get { return GetPatternObject("OAVAttributeDefinitionFormula"); }
		}
		public static PatternObject OAVAttributeDefinitionFormulaOrder
		{
			get { return GetPatternObject("OAVAttributeDefinitionFormulaOrder"); }
		}
		public static PatternObject OAVAttributeDefinitionDefaultId
		{
			get { return GetPatternObject("OAVAttributeDefinitionDefaultId"); }
		}
		public static PatternObject OAVAttributeDefinitionCategory
		{
			get { return GetPatternObject("OAVAttributeDefinitionCategory"); }
		}
		public static PatternObject OAVAttributeDefinitionRequired
		{
			get { return GetPatternObject("OAVAttributeDefinitionRequired"); }
		}
		public static PatternObject OAVAttributeDefinitionReadOnly
		{
			get { return GetPatternObject("OAVAttributeDefinitionReadOnly"); }
		}
		public static PatternObject OAVAttributeDefinitionDynamicReadOnlyId
		{
			get { return GetPatternObject("OAVAttributeDefinitionDynamicReadOnlyId"); }
		}
		public static PatternObject OAVAttributeDefinitionDynamicReadOnlyURL
		{
			get { return GetPatternObject("OAVAttributeDefinitionDynamicReadOnlyURL"); }
		}
		public static PatternObject OAVAttributeDefinitionValidationId
		{
			get { return GetPatternObject("OAVAttributeDefinitionValidationId"); }
		}
		public static PatternObject OAVAttributeDefinitionValidationURL
		{
			get { return GetPatternObject("OAVAttributeDefinitionValidationURL"); }
		}
		public static PatternObject OAVAttributeDefinitionAttributeName
		{
			get { return GetPatternObject("OAVAttributeDefinitionAttributeName"); }
		}
		public static PatternObject OAVAttributeDefinitionAttributeDescription
		{
			get { return GetPatternObject("OAVAttributeDefinitionAttributeDescription"); }
		}
		public static PatternObject OAVAttributeDefinitionAttributesDescription
		{
			get { return GetPatternObject("OAVAttributeDefinitionAttributesDescription"); }
		}
		/// <summary>
		/// Subtype ids cover data, control, value, picture, validation and prompt entries. Each is
		/// resolved by its own string, with no shared prefix logic.
		/// </summary>
		public static PatternObject OAVAttributeSubtypeId
		{
			get { return GetPatternObject("OAVAttributeSubtypeId"); }
		}
		public static PatternObject OAVAttributeSubtypeCode
		{
			get { return GetPatternObject("OAVAttributeSubtypeCode"); }
		}
		public static PatternObject OAVAttributeSubtypeDescription
		{
			get { return GetPatternObject("OAVAttributeSubtypeDescription"); }
		}
		public static PatternObject OAVAttributeSubtypeDataType
		{
			get { return GetPatternObject("OAVAttributeSubtypeDataType"); }
		}
		public static PatternObject OAVAttributeSubtypeDataLength
		{
			get { return GetPatternObject("OAVAttributeSubtypeDataLength"); }
		}
		public static PatternObject OAVAttributeSubtypeDataDecimals
		{
			get { return GetPatternObject("OAVAttributeSubtypeDataDecimals"); }
		}
		public static PatternObject OAVAttributeSubtypeDataDescription
		{
			get { return GetPatternObject("OAVAttributeSubtypeDataDescription"); }
		}
		public static PatternObject OAVAttributeSubtypeDataFrom
		{
			get { return GetPatternObject("OAVAttributeSubtypeDataFrom"); }
		}
		public static PatternObject OAVAttributeSubtypeDataTo
		{
			get { return GetPatternObject("OAVAttributeSubtypeDataTo"); }
		}
		public static PatternObject OAVAttributeSubtypeControlType
		{
			get { return GetPatternObject("OAVAttributeSubtypeControlType"); }
		}
		public static PatternObject OAVAttributeSubtypeControlShowDescriptions
		{
			get { return GetPatternObject("OAVAttributeSubtypeControlShowDescriptions"); }
		}
		public static PatternObject OAVAttributeSubtypeControlNullDescription
		{
			get { return GetPatternObject("OAVAttributeSubtypeControlNullDescription"); }
		}
		public static PatternObject OAVAttributeSubtypeControlCheckBoxSelected
		{
			get { return GetPatternObject("OAVAttributeSubtypeControlCheckBoxSelected"); }
		}
		public static PatternObject OAVAttributeSubtypeControlCheckBoxUnselected
		{
			get { return GetPatternObject("OAVAttributeSubtypeControlCheckBoxUnselected"); }
		}
		public static PatternObject OAVAttributeSubtypeOrderedValues
		{
			get { return GetPatternObject("OAVAttributeSubtypeOrderedValues"); }
		}
		public static PatternObject OAVAttributeSubtypeDefaultValues
		{
			get { return GetPatternObject("OAVAttributeSubtypeDefaultValues"); }
		}
		public static PatternObject OAVAttributeSubtypePicture
		{
			get { return GetPatternObject("OAVAttributeSubtypePicture"); }
		}
		public static PatternObject OAVAttributeSubtypeReferentialIntegrity
		{
			get { return GetPatternObject("OAVAttributeSubtypeReferentialIntegrity"); }
		}
		public static PatternObject OAVAttributeSubtypeValidationId
		{
			get { return GetPatternObject("OAVAttributeSubtypeValidationId"); }
		}
		public static PatternObject OAVAttributeSubtypeValidationURL
		{
			get { return GetPatternObject("OAVAttributeSubtypeValidationURL"); }
		}
		public static PatternObject OAVAttributeSubtypePromptId
		{
			get { return GetPatternObject("OAVAttributeSubtypePromptId"); }
		}
		public static PatternObject OAVAttributeSubtypePromptURL
		{
			get { return GetPatternObject("OAVAttributeSubtypePromptURL"); }
		}
		/// <summary>
		/// The transaction ids WRITransaction, WORITransaction and DefinitionTransaction are looked
		/// up the same way as every other id.
		/// </summary>
		public static PatternObject WRITransaction
		{
			get { return GetPatternObject("WRITransaction"); }
		}
		public static PatternObject WORITransaction
		{
			get { return GetPatternObject("WORITransaction"); }
		}
		public static PatternObject DefinitionTransaction
		{
			get { return GetPatternObject("DefinitionTransaction"); }
		}
		/// <summary>
		/// All group ids end in Group. Definition and values groups are separate ids even where the
		/// rest of the name repeats.
		/// </summary>
		public static PatternObject DefinitionOAVAttributeGroup
		{
			get { return GetPatternObject("DefinitionOAVAttributeGroup"); }
		}
		public static PatternObject DefinitionValidationGroup
		{
			get { return GetPatternObject("DefinitionValidationGroup"); }
		}
		public static PatternObject DefinitionDynamicReadOnlyGroup
		{
			get { return GetPatternObject("DefinitionDynamicReadOnlyGroup"); }
		}
		public static PatternObject DefinitionDefaultGroup
		{
			get { return GetPatternObject("DefinitionDefaultGroup"); }
		}
		public static PatternObject DefinitionAttributeGroup
		{
			get { return GetPatternObject("DefinitionAttributeGroup"); }
		}
		public static PatternObject ValuesWRIAttributeGroup
		{
			get { return GetPatternObject("ValuesWRIAttributeGroup"); }
		}
		public static PatternObject ValuesWORIAttributeGroup
		{
			get { return GetPatternObject("ValuesWORIAttributeGroup"); }
		}
		public static PatternObject ValuesWRIOAVAttributeGroup
		{
			get { return GetPatternObject("ValuesWRIOAVAttributeGroup"); }
		}
		public static PatternObject ValuesWORIOAVAttributeGroup
		{
			get { return GetPatternObject("ValuesWORIOAVAttributeGroup"); }
		}
		/// <summary>
		/// ValuesDeleteAttributeValueProcedure, ValuesDeleteAttributeValuesProcedure and
		/// ValuesDeleteAttributesValuesProcedure are three distinct ids that differ only by a
		/// letter s. The Add and Update procedures follow the same pattern, so a copied name
		/// reaches a different object or none.
		/// </summary>
		public static PatternObject ValuesDeleteAttributeValueProcedure
		{
			get { return GetPatternObject("ValuesDeleteAttributeValueProcedure"); }
		}
		public static PatternObject ValuesAddAttributeValueDefaultProcedure
		{
			get { return GetPatternObject("ValuesAddAttributeValueDefaultProcedure"); }
		}
		public static PatternObject ValuesUpdateAttributesValuesProcedure
		{
			get { return GetPatternObject("ValuesUpdateAttributesValuesProcedure"); }
		}
		public static PatternObject ValuesDeleteAttributeValuesProcedure
		{
			get { return GetPatternObject("ValuesDeleteAttributeValuesProcedure"); }
		}
		public static PatternObject ValuesAddAttributeValueProcedure
		{
			get { return GetPatternObject("ValuesAddAttributeValueProcedure"); }
		}
		public static PatternObject ValuesAddAttributeBlobProcedure
		{
			get { return GetPatternObject("ValuesAddAttributeBlobProcedure"); }
		}
		public static PatternObject ValuesAddAttributeStringProcedure
		{
			get { return GetPatternObject("ValuesAddAttributeStringProcedure"); }
		}
		public static PatternObject ValuesAddAttributeMemoProcedure
		{
			get { return GetPatternObject("ValuesAddAttributeMemoProcedure"); }
		}
		public static PatternObject ValuesDeleteAttributesValuesProcedure
		{
			get { return GetPatternObject("ValuesDeleteAttributesValuesProcedure"); }
		}
		public static PatternObject ValuesAddAttributeValuesDefaultProcedure
		{
			get { return GetPatternObject("ValuesAddAttributeValuesDefaultProcedure"); }
		}
		public static PatternObject ValuesReturnAttributeValuesProcedure
		{
			get { return GetPatternObject("ValuesReturnAttributeValuesProcedure"); }
		}
		public static PatternObject ValuesUpdateAttributeValueProcedure
		{
			get { return GetPatternObject("ValuesUpdateAttributeValueProcedure"); }
		}
		public static PatternObject ValuesReturnFormulaAttributeValueProcedure
		{
			get { return GetPatternObject("ValuesReturnFormulaAttributeValueProcedure"); }
		}
		public static PatternObject ValuesUpdateFormulaAttributesValuesProcedure
		{
			get { return GetPatternObject("ValuesUpdateFormulaAttributesValuesProcedure"); }
		}
		public static PatternObject ValuesUpdateDefaultAttributesValuesProcedure
		{
			get { return GetPatternObject("ValuesUpdateDefaultAttributesValuesProcedure"); }
		}
		public static PatternObject ValuesValidatePendingAttributeValueProcedure
		{
			get { return GetPatternObject("ValuesValidatePendingAttributeValueProcedure"); }
		}
		public static PatternObject ValuesUpdateAttributeDateProcedure
		{
			get { return GetPatternObject("ValuesUpdateAttributeDateProcedure"); }
		}
		public static PatternObject ValuesUpdateAttributeMemoProcedure
		{
			get { return GetPatternObject("ValuesUpdateAttributeMemoProcedure"); }
		}
		public static PatternObject ValuesUpdateAttributeNumericDecimalsProcedure
		{
			get { return GetPatternObject("ValuesUpdateAttributeNumericDecimalsProcedure"); }
		}
		public static PatternObject ValuesUpdateAttributeNumericIntegerProcedure
		{
			get { return GetPatternObject("ValuesUpdateAttributeNumericIntegerProcedure"); }
		}
		public static PatternObject ValuesUpdateAttributeStringProcedure
		{
			get { return GetPatternObject("ValuesUpdateAttributeStringProcedure"); }
		}
		/// <summary>
		/// This id has no Procedure suffix, unlike its neighbours, and the lookup uses the string
		/// exactly as written.
		/// </summary>
		public static PatternObject ValuesProcessOnAfterComplete
		{
			get { return GetPatternObject("ValuesProcessOnAfterComplete"); }
		}
		public static PatternObject ValuesProcessConfirmProcedure
		{
			get { return GetPatternObject("ValuesProcessConfirmProcedure"); }
		}
		/// <summary>
		/// The definition procedure ids run from here to
		/// DefinitionValidateAttributeChildsExistanceProcedure.
		/// </summary>
		public static PatternObject DefinitionMoveAttributeProcedure
		{
			get { return GetPatternObject("DefinitionMoveAttributeProcedure"); }
		}
		public static PatternObject DefinitionAddAttributeProcedure
		{
			get { return GetPatternObject("DefinitionAddAttributeProcedure"); }
		}
		public static PatternObject DefinitionDeleteAttributeProcedure
		{
			get { return GetPatternObject("DefinitionDeleteAttributeProcedure"); }
		}
		public static PatternObject DefinitionUpdateAttributesProcedure
		{
			get { return GetPatternObject("DefinitionUpdateAttributesProcedure"); }
		}
		public static PatternObject DefinitionUpdateFormulasOrderProcedure
		{
			get { return GetPatternObject("DefinitionUpdateFormulasOrderProcedure"); }
		}
		public static PatternObject DefinitionReturnFormulaOrderProcedure
		{
			get { return GetPatternObject("DefinitionReturnFormulaOrderProcedure"); }
		}
		public static PatternObject DefinitionReturnFormulaAttId2CodeProcedure
		{
			get { return GetPatternObject("DefinitionReturnFormulaAttId2CodeProcedure"); }
		}
		/// <summary>
		/// This id differs from DefinitionReturnFormulaAttId2CodeProcedure only by the 2 before
		/// Procedure, and it resolves separately.
		/// </summary>
		public static PatternObject DefinitionReturnFormulaAttId2Code2Procedure
		{
			get { return GetPatternObject("DefinitionReturnFormulaAttId2Code2Procedure"); }
		}
		public static PatternObject DefinitionReturnFormulaAttCode2IdProcedure
		{
			get { return GetPatternObject("DefinitionReturnFormulaAttCode2IdProcedure"); }
		}
		public static PatternObject DefinitionReturnOrderProcedure
		{
			get { return GetPatternObject("DefinitionReturnOrderProcedure"); }
		}
		public static PatternObject DefinitionReturnIdCollectionProcedure
		{
			get { return GetPatternObject("DefinitionReturnIdCollectionProcedure"); }
		}
		public static PatternObject DefinitionReturnAttributeIdProcedure
		{
			get { return GetPatternObject("DefinitionReturnAttributeIdProcedure"); }
		}
		/// <summary>
		/// The id is matched character for character, spelling included, so it must equal the
		/// definition's entry as written.
		/// </summary>
		public static PatternObject DefinitionValidateAttributeExistanceProcedure
		{
			get { return GetPatternObject("DefinitionValidateAttributeExistanceProcedure"); }
		}
		public static PatternObject DefinitionValidateFormulaProcedure
		{
			get { return GetPatternObject("DefinitionValidateFormulaProcedure"); }
		}
		public static PatternObject DefinitionValidateAttributeChildsExistanceProcedure
		{
			get { return GetPatternObject("DefinitionValidateAttributeChildsExistanceProcedure"); }
		}
		public static PatternObject ValuesEditorWebPanel
		{
			get { return GetPatternObject("ValuesEditorWebPanel"); }
		}
		/// <summary>
		/// Looks up the definition by the name PXOAV, while PXOAVPattern.Definition looks it up by
		/// Guid. A null result becomes a PatternDefinitionException naming PXOAV, so callers never
		/// receive null from here.
		/// </summary>
		private static PatternDefinition PatternDefinition
		{
			get
			{
				PatternDefinition patternDefinition = PatternEngine.GetPatternDefinition("PXOAV");
				if (patternDefinition == null)
					throw new PatternDefinitionException(string.Format("Pattern definition '{0}' not found.", "PXOAV"));
				return patternDefinition;
			}
		}
		/// <summary>
		/// Returns a non-null object or throws. A missing definition is raised by the
		/// PatternDefinition getter, and a missing id gives a message such as Object
		/// 'WRITransaction' not found in definition of pattern 'PXOAV'.
		/// </summary>
		private static PatternObject GetPatternObject(string id)
		{
			PatternObject po = PatternDefinition.GetPatternObject(id);
			if (po == null)
				throw new PatternDefinitionException(string.Format("Object '{0}' not found in definition of pattern '{1}'", id, "PXOAV"));
			return po;
		}
	}
}
