/*
 * Builds one pattern instance through the framework's lifecycle hooks, loading the model's pattern
 * settings into two shared global configurations that the naming rules read. Before the build
 * starts and after resources are imported, the settings cache is reset and read again. For each
 * object about to be generated, BeforeGenerateObject loads the instance, refreshes the global
 * configurations, picks the object's name and decides whether it is generated. Before saving, the
 * editor web panels get their component flag, main-program flag, description and master page.
 * After saving, three shared procedures are rebuilt from templates through AppendTemplateOutput,
 * and when a Definition section exists the intermediate transaction and a description formula
 * attribute are updated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using Artech.Packages.Patterns.Custom;
using Artech.Packages.Patterns.Objects;
using Artech.Genexus.Common;
using Artech.Genexus.Common.Objects;
using static Artech.Common.Helpers.Templates.Generator;
using Artech.Packages.Patterns.Engine;
using System.IO;
using Artech.Genexus.Common.Parts;
using Artech.Common.Diagnostics;
using SyriVia.Patterns.PXOAV.Resources;
using SyriVia.Patterns.PXOAV.Helpers;
using Artech.Packages.Patterns;
using Artech.Genexus.Common.Internal;
using Artech.Genexus.Common.CustomTypes;
using Artech.Genexus.Common.Collections;
using Artech.Genexus.Common.Converters;
using SyriVia.Patterns.PXTools.Helper;
using Artech.Common.Properties;
using SyriVia.Patterns.PXTools.License;

namespace SyriVia.Patterns.PXOAV
{
    /// <summary>
    /// Overrides the pattern build hooks. It keeps no fields, so each hook reloads the instance and
    /// the settings it needs from the model.
    /// </summary>
    internal class PXOAVBuildProcess : PatternBuildProcess
    {
        /// <summary>
        /// Runs at the start of a build. The license check comes first, ahead of the base hook and
        /// before any settings are touched. ResetCache is called before Get, so the settings that
        /// Get returns after the reset are the ones both global configurations are built from for
        /// the rest of the build.
        /// </summary>
        public override void BeforeStartBuild(PatternInstance instance)
        {
            SyriVia.Patterns.PXTools.License.License.CheckLicense(true, instance.Model);
            base.BeforeStartBuild(instance);

            PXOAVSettings.ResetCache(instance.Model);
            PXOAVSettings patternSettings = PXOAVSettings.Get(instance.Model);

            // The general configuration is filled from the settings as an XML document, and the
            // OAV configuration from the settings object itself. Both are static state, and the
            // Suffix, Literal and SystemSubtypeAttribute calls in BeforeGenerateObject read from
            // it.
            PXTools.Helper.GlobalConfigGeneral.FromXml(patternSettings.ToXmlDocument());
            GlobalOAVConfig.FromXml(patternSettings);
        }

        /// <summary>
        /// Runs after resources are imported into the model. The cache is reset and filled again so
        /// that later Get calls in this build read the settings as they stand after the import.
        /// </summary>
        public override void AfterImportResources(PatternInstance instance)
        {
            base.AfterImportResources(instance);
            PXOAVSettings.ResetCache(instance.Model);
            // The returned settings are not kept; the call is made only to load the settings again
            // after the reset.
            PXOAVSettings.Get(instance.Model);
        }

        /// <summary>
        /// Called once for each object the pattern is about to generate. It loads the instance,
        /// refreshes both global configurations, derives the attribute prefixes, and then runs a
        /// chain of independent if-blocks. Each block tests one object kind, sets Name (and
        /// sometimes Description), and may overwrite the generate flag. An object kind with no
        /// matching block keeps its existing name, and generation is left on. The flag is written
        /// to instanceObject.Generate only at the end.
        /// </summary>
        public override void BeforeGenerateObject(PatternInstance instance, InstanceObject instanceObject)
        {
            // Loaded from the pattern instance only when the instance object reports an owning
            // instance.
            PXOAVInstance oavInstance = null;

            if (instanceObject.Instance != null)
            {
                oavInstance = PXOAVInstance.Load(instance);
            }

            // Read again for every object so that the global configurations hold this model's
            // settings before the naming rules below call into them.
            PXOAVSettings patternSettings = PXOAVSettings.Get(instance.Model);
            PXTools.Helper.GlobalConfigGeneral.FromXml(patternSettings.ToXmlDocument());
            GlobalOAVConfig.FromXml(patternSettings);

            instance.PatternPart.ToXmlDocument();
            // Supplies the derived flags used below. AllowDependencies, HasDefinitionId,
            // DefinitionKeysContainedInValuesKeys and HasKeyAttributes decide whether several
            // procedures and attributes are generated.
            DktOAVParameters parameters = new DktOAVParameters(oavInstance, null);

            // Starts as true. Only the blocks for conditional object kinds change it, and whatever
            // value it holds at the end becomes instanceObject.Generate.
            bool generate = true;
            // The three prefixes come from configured suffix rules applied to the user-entered
            // attribute prefixes. Values objects use valuesPrefix, and definition objects use
            // definitionPrefix, which is empty when the instance has no Definition section.
            string valuesPrefix = oavInstance.Values.AttributesPrefix;
            // Both prefixes come from the same values prefix but use different rule keys. The WRI
            // and WORI object names below therefore differ only as far as those two configured
            // rules differ.
            string woriPrefix = GlobalOAVConfig.Config.Suffix("ValuesWORIAttributes", valuesPrefix);
            string wriPrefix = GlobalOAVConfig.Config.Suffix("ValuesWRIAttributes", valuesPrefix);
            string definitionPrefix = oavInstance.Definition != null ? oavInstance.Definition.AttributesPrefix : "";
            // This still goes through the DefinitionAttributes rule when definitionPrefix is
            // empty, so definition-side names below are built whether or not a Definition section
            // exists.
            string definitionAttributesPrefix = GlobalOAVConfig.Config.Suffix("DefinitionAttributes", definitionPrefix);

            // The procedure blocks share one pattern. The element recorded on the instance object
            // is looked up as a ProcedureElement, and its ObjectName becomes the generated
            // object's name. The name therefore comes from the instance definition, not from a
            // configured suffix rule.
            if (instanceObject.Object == PXOAVObject.DefinitionUpdateFormulasOrderProcedure)
            {
                instanceObject.Name = oavInstance.GetElement<ProcedureElement>(instanceObject.Element).ObjectName;
            }

            if (instanceObject.Object == PXOAVObject.DefinitionReturnFormulaOrderProcedure)
            {
                instanceObject.Name = oavInstance.GetElement<ProcedureElement>(instanceObject.Element).ObjectName;
            }

            if (instanceObject.Object == PXOAVObject.DefinitionReturnFormulaAttCode2IdProcedure)
            {
                instanceObject.Name = oavInstance.GetElement<ProcedureElement>(instanceObject.Element).ObjectName;
            }

            if (instanceObject.Object == PXOAVObject.DefinitionReturnFormulaAttId2Code2Procedure)
            {
                instanceObject.Name = oavInstance.GetElement<ProcedureElement>(instanceObject.Element).ObjectName;
            }

            if (instanceObject.Object == PXOAVObject.DefinitionReturnFormulaAttId2CodeProcedure)
            {
                instanceObject.Name = oavInstance.GetElement<ProcedureElement>(instanceObject.Element).ObjectName;
            }

            if (instanceObject.Object == PXOAVObject.DefinitionReturnOrderProcedure)
            {
                instanceObject.Name = oavInstance.GetElement<ProcedureElement>(instanceObject.Element).ObjectName;
            }

            if (instanceObject.Object == PXOAVObject.DefinitionReturnIdCollectionProcedure)
            {
                instanceObject.Name = oavInstance.GetElement<ProcedureElement>(instanceObject.Element).ObjectName;
            }

            // Generated only when parameters.AllowDependencies is true. When it is false, the name
            // is still assigned but the object is skipped.
            if (instanceObject.Object == PXOAVObject.DefinitionReturnAttributeIdProcedure)
            {
                generate = parameters.AllowDependencies;
                instanceObject.Name = oavInstance.GetElement<ProcedureElement>(instanceObject.Element).ObjectName;
            }

            if (instanceObject.Object == PXOAVObject.DefinitionValidateAttributeExistanceProcedure)
            {
                instanceObject.Name = oavInstance.GetElement<ProcedureElement>(instanceObject.Element).ObjectName;
            }

            if (instanceObject.Object == PXOAVObject.DefinitionValidateFormulaProcedure)
            {
                instanceObject.Name = oavInstance.GetElement<ProcedureElement>(instanceObject.Element).ObjectName;
            }

            // Tied to AllowDependencies in the same way as the attribute-id procedure above.
            if (instanceObject.Object == PXOAVObject.DefinitionValidateAttributeChildsExistanceProcedure)
            {
                generate = parameters.AllowDependencies;
                instanceObject.Name = oavInstance.GetElement<ProcedureElement>(instanceObject.Element).ObjectName;
            }

            // The editor web panel is generated only when GenerateWeb is true. Its name comes from
            // the ObjectNames.EditorName helper applied to the EditorWebpanelElement, not from an
            // ObjectName property.
            if (instanceObject.Object == PXOAVObject.ValuesEditorWebPanel)
            {
                generate = oavInstance.GenerateWeb;
                instanceObject.Name = ObjectNames.EditorName(oavInstance.GetElement<EditorWebpanelElement>(instanceObject.Element));
            }

            // This block and the next five Values procedures follow GenerateSD. When it is false,
            // they are still named but not generated.
            if (instanceObject.Object == PXOAVObject.ValuesUpdateAttributeDateProcedure)
            {
                generate = oavInstance.GenerateSD;
                instanceObject.Name = oavInstance.GetElement<ProcedureElement>(instanceObject.Element).ObjectName;
            }

            if (instanceObject.Object == PXOAVObject.ValuesUpdateAttributeMemoProcedure)
            {
                generate = oavInstance.GenerateSD;
                instanceObject.Name = oavInstance.GetElement<ProcedureElement>(instanceObject.Element).ObjectName;
            }

            if (instanceObject.Object == PXOAVObject.ValuesUpdateAttributeNumericDecimalsProcedure)
            {
                generate = oavInstance.GenerateSD;
                instanceObject.Name = oavInstance.GetElement<ProcedureElement>(instanceObject.Element).ObjectName;
            }

            if (instanceObject.Object == PXOAVObject.ValuesUpdateAttributeNumericIntegerProcedure)
            {
                generate = oavInstance.GenerateSD;
                instanceObject.Name = oavInstance.GetElement<ProcedureElement>(instanceObject.Element).ObjectName;
            }

            if (instanceObject.Object == PXOAVObject.ValuesUpdateAttributeStringProcedure)
            {
                generate = oavInstance.GenerateSD;
                instanceObject.Name = oavInstance.GetElement<ProcedureElement>(instanceObject.Element).ObjectName;
            }

            if (instanceObject.Object == PXOAVObject.ValuesValidatePendingAttributeValueProcedure)
            {
                generate = oavInstance.GenerateSD;
                instanceObject.Name = oavInstance.GetElement<ProcedureElement>(instanceObject.Element).ObjectName;
            }

            // This block leaves the generate flag untouched, so the object is generated whatever
            // GenerateWeb and GenerateSD say.
            if (instanceObject.Object == PXOAVObject.ValuesProcessOnAfterComplete)
            {
                instanceObject.Name = oavInstance.GetElement<ProcedureElement>(instanceObject.Element).ObjectName;
            }

            if (instanceObject.Object == PXOAVObject.ValuesProcessConfirmProcedure)
            {
                instanceObject.Name = oavInstance.GetElement<ProcedureElement>(instanceObject.Element).ObjectName;
            }

            if (instanceObject.Object == PXOAVObject.ValuesDeleteAttributeValueProcedure)
            {
                instanceObject.Name = oavInstance.GetElement<ProcedureElement>(instanceObject.Element).ObjectName;
            }

            if (instanceObject.Object == PXOAVObject.ValuesReturnAttributeValuesProcedure)
            {
                instanceObject.Name = oavInstance.GetElement<ProcedureElement>(instanceObject.Element).ObjectName;
            }

            // Unlike the update procedures above, which follow GenerateSD, this one follows
            // GenerateWeb.
            if (instanceObject.Object == PXOAVObject.ValuesUpdateAttributeValueProcedure)
            {
                generate = oavInstance.GenerateWeb;
                instanceObject.Name = oavInstance.GetElement<ProcedureElement>(instanceObject.Element).ObjectName;
            }

            // Generated only when the instance has no definition id and the definition keys are
            // contained in the values keys. HasDefinitionId false with
            // DefinitionKeysContainedInValuesKeys true gives true; the other three combinations
            // give false. Here the name is set before the flag, which makes no difference because
            // the two assignments are independent.
            if (instanceObject.Object == PXOAVObject.ValuesAddAttributeValueDefaultProcedure)
            {
                instanceObject.Name = oavInstance.GetElement<ProcedureElement>(instanceObject.Element).ObjectName;
                generate = !parameters.HasDefinitionId && parameters.DefinitionKeysContainedInValuesKeys;
            }

            // Uses the same condition as the default-value procedure above.
            if (instanceObject.Object == PXOAVObject.ValuesUpdateAttributesValuesProcedure)
            {
                instanceObject.Name = oavInstance.GetElement<ProcedureElement>(instanceObject.Element).ObjectName;
                generate = !parameters.HasDefinitionId && parameters.DefinitionKeysContainedInValuesKeys;
            }

            if (instanceObject.Object == PXOAVObject.ValuesDeleteAttributeValuesProcedure)
            {
                instanceObject.Name = oavInstance.GetElement<ProcedureElement>(instanceObject.Element).ObjectName;
            }

            // This plural procedure follows GenerateWeb, while the singular
            // ValuesDeleteAttributeValuesProcedure just above has no condition.
            if (instanceObject.Object == PXOAVObject.ValuesDeleteAttributesValuesProcedure)
            {
                generate = oavInstance.GenerateWeb;
                instanceObject.Name = oavInstance.GetElement<ProcedureElement>(instanceObject.Element).ObjectName;
            }

            if (instanceObject.Object == PXOAVObject.ValuesAddAttributeValuesDefaultProcedure)
            {
                instanceObject.Name = oavInstance.GetElement<ProcedureElement>(instanceObject.Element).ObjectName;
            }

            // The blob add procedure follows GenerateWeb. The string, memo and value add
            // procedures that follow have no condition.
            if (instanceObject.Object == PXOAVObject.ValuesAddAttributeBlobProcedure)
            {
                generate = oavInstance.GenerateWeb;
                instanceObject.Name = oavInstance.GetElement<ProcedureElement>(instanceObject.Element).ObjectName;
            }

            if (instanceObject.Object == PXOAVObject.ValuesAddAttributeStringProcedure)
            {
                instanceObject.Name = oavInstance.GetElement<ProcedureElement>(instanceObject.Element).ObjectName;
            }

            if (instanceObject.Object == PXOAVObject.ValuesAddAttributeMemoProcedure)
            {
                instanceObject.Name = oavInstance.GetElement<ProcedureElement>(instanceObject.Element).ObjectName;
            }

            if (instanceObject.Object == PXOAVObject.ValuesAddAttributeValueProcedure)
            {
                instanceObject.Name = oavInstance.GetElement<ProcedureElement>(instanceObject.Element).ObjectName;
            }

            if (instanceObject.Object == PXOAVObject.ValuesUpdateDefaultAttributesValuesProcedure)
            {
                instanceObject.Name = oavInstance.GetElement<ProcedureElement>(instanceObject.Element).ObjectName;
            }

            if (instanceObject.Object == PXOAVObject.DefinitionAddAttributeProcedure)
            {
                instanceObject.Name = oavInstance.GetElement<ProcedureElement>(instanceObject.Element).ObjectName;
            }

            if (instanceObject.Object == PXOAVObject.DefinitionMoveAttributeProcedure)
            {
                instanceObject.Name = oavInstance.GetElement<ProcedureElement>(instanceObject.Element).ObjectName;
            }

            if (instanceObject.Object == PXOAVObject.DefinitionDeleteAttributeProcedure)
            {
                instanceObject.Name = oavInstance.GetElement<ProcedureElement>(instanceObject.Element).ObjectName;
            }

            if (instanceObject.Object == PXOAVObject.DefinitionUpdateAttributesProcedure)
            {
                instanceObject.Name = oavInstance.GetElement<ProcedureElement>(instanceObject.Element).ObjectName;
            }

            if (instanceObject.Object == PXOAVObject.ValuesUpdateFormulaAttributesValuesProcedure)
            {
                instanceObject.Name = oavInstance.GetElement<ProcedureElement>(instanceObject.Element).ObjectName;
            }

            if (instanceObject.Object == PXOAVObject.ValuesReturnFormulaAttributeValueProcedure)
            {
                instanceObject.Name = oavInstance.GetElement<ProcedureElement>(instanceObject.Element).ObjectName;
            }

            // Each of the three transaction blocks takes its name from a TransactionElement. Its
            // description is built by applying a configured literal to the parent transaction's
            // description, and each block uses its own literal key.
            if (instanceObject.Object == PXOAVObject.DefinitionTransaction)
            {
                instanceObject.Name = oavInstance.GetElement<TransactionElement>(instanceObject.Element).ObjectName;
                instanceObject.Description = GlobalOAVConfig.Config.Literal("DefinitionTransaction", oavInstance.Values.ParentTransaction.Description);
            }

            if (instanceObject.Object == PXOAVObject.WRITransaction)
            {
                instanceObject.Name = oavInstance.GetElement<TransactionElement>(instanceObject.Element).ObjectName;
                instanceObject.Description = GlobalOAVConfig.Config.Literal("ValuesWRITransaction", oavInstance.Values.ParentTransaction.Description);
            }

            if (instanceObject.Object == PXOAVObject.WORITransaction)
            {
                instanceObject.Name = oavInstance.GetElement<TransactionElement>(instanceObject.Element).ObjectName;
                instanceObject.Description = GlobalOAVConfig.Config.Literal("ValuesWORITransaction", oavInstance.Values.ParentTransaction.Description);
            }

            // This group and the next three take their names from helper methods on the element,
            // and those methods receive the whole instance. None of the four sets a condition, so
            // they differ only in which naming helper they call.
            if (instanceObject.Object == PXOAVObject.DefinitionOAVAttributeGroup)
            {
                instanceObject.Name = oavInstance.GetElement<TransactionElement>(instanceObject.Element).ObjectNameSbtAttributeName(oavInstance);
            }

            if (instanceObject.Object == PXOAVObject.DefinitionValidationGroup)
            {
                instanceObject.Name = oavInstance.GetElement<TransactionElement>(instanceObject.Element).ObjectNameSbtValidationName(oavInstance);
            }

            if (instanceObject.Object == PXOAVObject.DefinitionDynamicReadOnlyGroup)
            {
                instanceObject.Name = oavInstance.GetElement<TransactionElement>(instanceObject.Element).ObjectNameSbtDefinitionDynamicReadOnlyName(oavInstance);
            }

            if (instanceObject.Object == PXOAVObject.DefinitionDefaultGroup)
            {
                instanceObject.Name = oavInstance.GetElement<TransactionElement>(instanceObject.Element).ObjectNameSbtDefinitionDefaultName(oavInstance);
            }

            // A definition attribute group is generated only when its attribute element has a
            // Description. Without one, the name is still computed and the object is skipped.
            if (instanceObject.Object == PXOAVObject.DefinitionAttributeGroup)
            {
                AttributeElement attElement = oavInstance.GetElement<AttributeElement>(instanceObject.Element);
                instanceObject.Name = attElement.ObjectNameSbtDefinitionAttributeName(oavInstance);
                generate = attElement.Description != null;
            }

            // The WRI and WORI attribute groups also require a key attribute. A key with no
            // Description, or a described attribute that is not a key, gives false.
            if (instanceObject.Object == PXOAVObject.ValuesWRIAttributeGroup)
            {
                AttributeElement attElement = oavInstance.GetElement<AttributeElement>(instanceObject.Element);
                instanceObject.Name = attElement.ObjectNameSbtValuesWRIAttributeName(oavInstance);
                generate = attElement.Key && attElement.Description != null;
            }

            if (instanceObject.Object == PXOAVObject.ValuesWORIAttributeGroup)
            {
                AttributeElement attElement = oavInstance.GetElement<AttributeElement>(instanceObject.Element);
                instanceObject.Name = attElement.ObjectNameSbtValuesWORIAttributeName(oavInstance);
                generate = attElement.Key && attElement.Description != null;
            }

            // These two OAV groups are generated only when AttributeReferenceAsSubtype is set. The
            // same holds for the ValuesWORIOAVAttributeId, ValuesWRIOAVAttributeId and
            // ValuesWRIOAVAttributeValueCode attributes further down.
            if (instanceObject.Object == PXOAVObject.ValuesWORIOAVAttributeGroup)
            {
                generate = oavInstance.AttributeReferenceAsSubtype;
                instanceObject.Name = oavInstance.GetElement<TransactionElement>(instanceObject.Element).ObjectNameSbtValuesWORIOAVAttributeName(oavInstance);
            }

            if (instanceObject.Object == PXOAVObject.ValuesWRIOAVAttributeGroup)
            {
                generate = oavInstance.AttributeReferenceAsSubtype;
                instanceObject.Name = oavInstance.GetElement<TransactionElement>(instanceObject.Element).ObjectNameSbtValuesWRIOAVAttributeValueName(oavInstance);
            }

            // The system subtype attributes for the definition all take their names from
            // definitionAttributesPrefix, so two instances with the same definition prefix produce
            // the same names.
            if (instanceObject.Object == PXOAVObject.OAVAttributeSubtypeCode)
            {
                instanceObject.Name = GlobalOAVConfig.Config.SystemSubtypeAttribute("OAVAttributeCode", definitionAttributesPrefix);
            }

            if (instanceObject.Object == PXOAVObject.OAVAttributeSubtypeControlCheckBoxSelected)
            {
                instanceObject.Name = GlobalOAVConfig.Config.SystemSubtypeAttribute("OAVAttributeControlCheckBoxSelected", definitionAttributesPrefix);
            }

            if (instanceObject.Object == PXOAVObject.OAVAttributeSubtypeControlCheckBoxUnselected)
            {
                instanceObject.Name = GlobalOAVConfig.Config.SystemSubtypeAttribute("OAVAttributeControlCheckBoxUnselected", definitionAttributesPrefix);
            }

            if (instanceObject.Object == PXOAVObject.OAVAttributeSubtypeControlNullDescription)
            {
                instanceObject.Name = GlobalOAVConfig.Config.SystemSubtypeAttribute("OAVAttributeControlNullDescription", definitionAttributesPrefix);
            }

            if (instanceObject.Object == PXOAVObject.OAVAttributeSubtypeControlShowDescriptions)
            {
                instanceObject.Name = GlobalOAVConfig.Config.SystemSubtypeAttribute("OAVAttributeControlShowDescriptions", definitionAttributesPrefix);
            }

            if (instanceObject.Object == PXOAVObject.OAVAttributeSubtypeControlType)
            {
                instanceObject.Name = GlobalOAVConfig.Config.SystemSubtypeAttribute("OAVAttributeControlType", definitionAttributesPrefix);
            }

            if (instanceObject.Object == PXOAVObject.OAVAttributeSubtypeDataDecimals)
            {
                instanceObject.Name = GlobalOAVConfig.Config.SystemSubtypeAttribute("OAVAttributeDataDecimals", definitionAttributesPrefix);
            }

            if (instanceObject.Object == PXOAVObject.OAVAttributeSubtypeDataDescription)
            {
                instanceObject.Name = GlobalOAVConfig.Config.SystemSubtypeAttribute("OAVAttributeDataDescription", definitionAttributesPrefix);
            }

            if (instanceObject.Object == PXOAVObject.OAVAttributeSubtypeDataFrom)
            {
                instanceObject.Name = GlobalOAVConfig.Config.SystemSubtypeAttribute("OAVAttributeDataFrom", definitionAttributesPrefix);
            }

            if (instanceObject.Object == PXOAVObject.OAVAttributeSubtypeDataLength)
            {
                instanceObject.Name = GlobalOAVConfig.Config.SystemSubtypeAttribute("OAVAttributeDataLength", definitionAttributesPrefix);
            }

            if (instanceObject.Object == PXOAVObject.OAVAttributeSubtypeDataTo)
            {
                instanceObject.Name = GlobalOAVConfig.Config.SystemSubtypeAttribute("OAVAttributeDataTo", definitionAttributesPrefix);
            }

            if (instanceObject.Object == PXOAVObject.OAVAttributeSubtypeDataType)
            {
                instanceObject.Name = GlobalOAVConfig.Config.SystemSubtypeAttribute("OAVAttributeDataType", definitionAttributesPrefix);
            }

            if (instanceObject.Object == PXOAVObject.OAVAttributeSubtypeDefaultValues)
            {
                instanceObject.Name = GlobalOAVConfig.Config.SystemSubtypeAttribute("OAVAttributeDefaultValues", definitionAttributesPrefix);
            }

            if (instanceObject.Object == PXOAVObject.OAVAttributeSubtypeDescription)
            {
                instanceObject.Name = GlobalOAVConfig.Config.SystemSubtypeAttribute("OAVAttributeDescription", definitionAttributesPrefix);
            }

            if (instanceObject.Object == PXOAVObject.OAVAttributeSubtypeId)
            {
                instanceObject.Name = GlobalOAVConfig.Config.SystemSubtypeAttribute("OAVAttributeId", definitionAttributesPrefix);
            }

            if (instanceObject.Object == PXOAVObject.OAVAttributeSubtypeOrderedValues)
            {
                instanceObject.Name = GlobalOAVConfig.Config.SystemSubtypeAttribute("OAVAttributeOrderedValues", definitionAttributesPrefix);
            }

            if (instanceObject.Object == PXOAVObject.OAVAttributeSubtypePicture)
            {
                instanceObject.Name = GlobalOAVConfig.Config.SystemSubtypeAttribute("OAVAttributePicture", definitionAttributesPrefix);
            }

            if (instanceObject.Object == PXOAVObject.OAVAttributeSubtypePromptId)
            {
                instanceObject.Name = GlobalOAVConfig.Config.SystemSubtypeAttribute("OAVAttributePromptId", definitionAttributesPrefix);
            }

            if (instanceObject.Object == PXOAVObject.OAVAttributeSubtypePromptURL)
            {
                instanceObject.Name = GlobalOAVConfig.Config.SystemSubtypeAttribute("OAVAttributePromptURL", definitionAttributesPrefix);
            }

            if (instanceObject.Object == PXOAVObject.OAVAttributeSubtypeReferentialIntegrity)
            {
                instanceObject.Name = GlobalOAVConfig.Config.SystemSubtypeAttribute("OAVAttributeReferentialIntegrity", definitionAttributesPrefix);
            }

            if (instanceObject.Object == PXOAVObject.OAVAttributeSubtypeValidationId)
            {
                instanceObject.Name = GlobalOAVConfig.Config.SystemSubtypeAttribute("OAVAttributeValidationId", definitionAttributesPrefix);
            }

            if (instanceObject.Object == PXOAVObject.OAVAttributeSubtypeValidationURL)
            {
                instanceObject.Name = GlobalOAVConfig.Config.SystemSubtypeAttribute("OAVAttributeValidationURL", definitionAttributesPrefix);
            }

            // Uses the same OAVAttributeId key as OAVAttributeSubtypeId above, but with the WORI
            // or WRI prefix instead of the definition prefix. The three id attributes therefore
            // differ only in the prefix passed.
            if (instanceObject.Object == PXOAVObject.ValuesWORIOAVAttributeId)
            {
                generate = oavInstance.AttributeReferenceAsSubtype;
                instanceObject.Name = GlobalOAVConfig.Config.SystemSubtypeAttribute("OAVAttributeId", woriPrefix);
            }

            if (instanceObject.Object == PXOAVObject.ValuesWRIOAVAttributeId)
            {
                generate = oavInstance.AttributeReferenceAsSubtype;
                instanceObject.Name = GlobalOAVConfig.Config.SystemSubtypeAttribute("OAVAttributeId", wriPrefix);
            }

            if (instanceObject.Object == PXOAVObject.ValuesWRIOAVAttributeValueCode)
            {
                generate = oavInstance.AttributeReferenceAsSubtype;
                instanceObject.Name = GlobalOAVConfig.Config.SystemSubtypeAttribute("OAVAttributeValueCode", wriPrefix);
            }

            // The WRI id attribute exists only when the instance has a definition id. The WORI id
            // and DefinitionId attributes below follow the same rule.
            if (instanceObject.Object == PXOAVObject.OAVAttributeValuesWRIId)
            {
                generate = parameters.HasDefinitionId;
                instanceObject.Name = GlobalOAVConfig.Config.Suffix("ValuesWRIId", wriPrefix);
            }

            // Key attributes get a WRI copy whose name is plain concatenation, not a suffix rule.
            // A wriPrefix of "XWri" and a NameName of "Code" give "XWriCode". Attributes that are
            // not keys are skipped and keep whatever name they already had.
            if (instanceObject.Object == PXOAVObject.OAVAttributeValuesWRIAttributeName)
            {
                AttributeElement att = oavInstance.GetElement<AttributeElement>(instanceObject.Element);
                if (att.Key)
                {
                    instanceObject.Name = wriPrefix + att.NameName;
                }
                else
                {
                    generate = false;
                }
            }

            // The description copy needs both a key attribute and a Description. Its name is the
            // prefix joined directly to the description attribute's own Name.
            if (instanceObject.Object == PXOAVObject.OAVAttributeValuesWRIAttributeDescription)
            {
                AttributeElement att = oavInstance.GetElement<AttributeElement>(instanceObject.Element);
                if (att.Key && att.Description != null)
                {
                    instanceObject.Name = wriPrefix + att.Description.Name;
                }
                else
                {
                    generate = false;
                }
            }

            if (instanceObject.Object == PXOAVObject.OAVAttributeValuesWORIId)
            {
                generate = parameters.HasDefinitionId;
                instanceObject.Name = GlobalOAVConfig.Config.Suffix("ValuesWORIId", woriPrefix);
            }

            // The WORI blob, memo and string attributes set no condition. They are generated
            // whenever this hook runs for them, named by their own suffix keys on woriPrefix.
            if (instanceObject.Object == PXOAVObject.OAVAttributeValuesWORIBlob)
            {
                instanceObject.Name = GlobalOAVConfig.Config.Suffix("ValuesWORIBlob", woriPrefix);
            }

            if (instanceObject.Object == PXOAVObject.OAVAttributeValuesWORIMemo)
            {
                instanceObject.Name = GlobalOAVConfig.Config.Suffix("ValuesWORIMemo", woriPrefix);
            }

            if (instanceObject.Object == PXOAVObject.OAVAttributeValuesWORIString)
            {
                instanceObject.Name = GlobalOAVConfig.Config.Suffix("ValuesWORIString", woriPrefix);
            }

            // Follows the WRI attribute-name rule above, using the WORI prefix.
            if (instanceObject.Object == PXOAVObject.OAVAttributeValuesWORIAttributeName)
            {
                AttributeElement att = oavInstance.GetElement<AttributeElement>(instanceObject.Element);
                if (att.Key)
                {
                    instanceObject.Name = woriPrefix + att.NameName;
                }
                else
                {
                    generate = false;
                }
            }

            if (instanceObject.Object == PXOAVObject.OAVAttributeValuesWORIAttributeDescription)
            {
                AttributeElement att = oavInstance.GetElement<AttributeElement>(instanceObject.Element);
                if (att.Key && att.Description != null)
                {
                    instanceObject.Name = woriPrefix + att.Description.Name;
                }
                else
                {
                    generate = false;
                }
            }

            if (instanceObject.Object == PXOAVObject.OAVAttributeDefinitionId)
            {
                generate = parameters.HasDefinitionId;
                instanceObject.Name = GlobalOAVConfig.Config.Suffix("DefinitionId", definitionAttributesPrefix);
            }

            // The parent id and parent value attributes exist only when dependencies are allowed,
            // which matches the dependency procedures above.
            if (instanceObject.Object == PXOAVObject.OAVAttributeDefinitionParentId)
            {
                generate = parameters.AllowDependencies;
                instanceObject.Name = GlobalOAVConfig.Config.Suffix("DefinitionParentId", definitionAttributesPrefix);
            }

            if (instanceObject.Object == PXOAVObject.OAVAttributeDefinitionParentValue)
            {
                generate = parameters.AllowDependencies;
                instanceObject.Name = GlobalOAVConfig.Config.Suffix("DefinitionParentValue", definitionAttributesPrefix);
            }

            // From here down to the dynamic read-only URL, each definition attribute is named by
            // its own suffix key on definitionAttributesPrefix. None of these blocks touches the
            // generate flag.
            if (instanceObject.Object == PXOAVObject.OAVAttributeDefinitionCategory)
            {
                instanceObject.Name = GlobalOAVConfig.Config.Suffix("DefinitionCategory", definitionAttributesPrefix);
            }

            if (instanceObject.Object == PXOAVObject.OAVAttributeDefinitionOrder)
            {
                instanceObject.Name = GlobalOAVConfig.Config.Suffix("DefinitionOrder", definitionAttributesPrefix);
            }

            if (instanceObject.Object == PXOAVObject.OAVAttributeDefinitionFormula)
            {
                instanceObject.Name = GlobalOAVConfig.Config.Suffix("DefinitionFormula", definitionAttributesPrefix);
            }

            if (instanceObject.Object == PXOAVObject.OAVAttributeDefinitionDefaultId)
            {
                instanceObject.Name = GlobalOAVConfig.Config.Suffix("DefinitionDefaultId", definitionAttributesPrefix);
            }

            if (instanceObject.Object == PXOAVObject.OAVAttributeDefinitionFormulaOrder)
            {
                instanceObject.Name = GlobalOAVConfig.Config.Suffix("DefinitionFormulaOrder", definitionAttributesPrefix);
            }

            if (instanceObject.Object == PXOAVObject.OAVAttributeDefinitionRequired)
            {
                instanceObject.Name = GlobalOAVConfig.Config.Suffix("DefinitionRequired", definitionAttributesPrefix);
            }

            if (instanceObject.Object == PXOAVObject.OAVAttributeDefinitionReadOnly)
            {
                instanceObject.Name = GlobalOAVConfig.Config.Suffix("DefinitionReadOnly", definitionAttributesPrefix);
            }

            if (instanceObject.Object == PXOAVObject.OAVAttributeDefinitionValidationId)
            {
                instanceObject.Name = GlobalOAVConfig.Config.Suffix("DefinitionValidationId", definitionAttributesPrefix);
            }

            if (instanceObject.Object == PXOAVObject.OAVAttributeDefinitionValidationURL)
            {
                instanceObject.Name = GlobalOAVConfig.Config.Suffix("DefinitionValidationURL", definitionAttributesPrefix);
            }

            if (instanceObject.Object == PXOAVObject.OAVAttributeDefinitionDynamicReadOnlyId)
            {
                instanceObject.Name = GlobalOAVConfig.Config.Suffix("DefinitionDynamicReadOnlyId", definitionAttributesPrefix);
            }

            if (instanceObject.Object == PXOAVObject.OAVAttributeDefinitionDynamicReadOnlyURL)
            {
                instanceObject.Name = GlobalOAVConfig.Config.Suffix("DefinitionDynamicReadOnlyURL", definitionAttributesPrefix);
            }

            // Unlike the WRI and WORI name attributes, the definition copy is made for every
            // attribute element, whether it is a key or not, by concatenating the prefix with
            // NameName.
            if (instanceObject.Object == PXOAVObject.OAVAttributeDefinitionAttributeName)
            {
                instanceObject.Name = definitionAttributesPrefix + oavInstance.GetElement<AttributeElement>(instanceObject.Element).NameName;
            }

            // The definition-side description copy needs only a Description, not a key.
            if (instanceObject.Object == PXOAVObject.OAVAttributeDefinitionAttributeDescription)
            {
                AttributeElement att = oavInstance.GetElement<AttributeElement>(instanceObject.Element);
                if (att.Description != null)
                {
                    instanceObject.Name = definitionAttributesPrefix + att.Description.Name;
                }
                else
                {
                    generate = false;
                }
            }

            // Exists only when the instance has key attributes. AfterSaveObjects sets this
            // attribute's formula under the same condition and finds it by the same name.
            if (instanceObject.Object == PXOAVObject.OAVAttributeDefinitionAttributesDescription)
            {
                generate = parameters.HasKeyAttributes;
                instanceObject.Name = GlobalOAVConfig.Config.Suffix("DefinitionAttributesDescription", definitionAttributesPrefix);
            }

            // Set once here, so the generate value left by the matching block above decides.
            instanceObject.Generate = generate;
        }

        /// <summary>
        /// Runs a compiled template from the Templates folder under the pattern's definition base
        /// path and appends its text to the builder. A ".dll" extension is added unless the
        /// lower-cased name already ends with it, so "SystemObjectsSaveProcedure" becomes
        /// Templates/SystemObjectsSaveProcedure.dll and "X.DLL" is left as is. Any template error
        /// throws a PatternApplicationException carrying every error text joined with no separator.
        /// </summary>
        private static void AppendTemplateOutput(StringBuilder stringBuilder, string templateName, GeneratorParameters parameters)
        {
            if (!templateName.ToLower().EndsWith(".dll")) templateName += ".dll";
            string templatesPath = Path.Combine(PXOAVPattern.Definition.DefinitionBasePath, "Templates");
            string templateFilePath = Path.Combine(templatesPath, templateName);
            List<string> errorList;
            string templateOutput = Artech.Common.Helpers.Templates.Generator.GenerateToString(templateFilePath, parameters, out errorList);
            // Checked before appending, so the output of a template that reported errors never
            // reaches the builder.
            if (errorList.Count > 0)
            {
                throw new PatternApplicationException(Messages.FormatTemplateErrors(templateName, String.Join(String.Empty, errorList.ToArray())));
            }
            stringBuilder.Append(templateOutput);
        }

        /// <summary>
        /// Runs after generation and before the generated objects are saved. It takes the group of
        /// editor web panels and passes it to three setters, which set the component flag, then the
        /// main-program flag and description, then the master page. Each setter does nothing when
        /// the group is null and acts only on ValuesEditorWebPanel objects.
        /// </summary>
        public override void BeforeSaveObjects(PatternInstance instance, InstanceObjects instanceObjects)
        {
            PXOAVInstance oavInstance = null;
            if (instance != null)
            {
                oavInstance = PXOAVInstance.Load(instance);
            }
            // The base hook runs first, so the editor properties set below are applied on top of
            // whatever it leaves.
            base.BeforeSaveObjects(instance, instanceObjects);
            PXOAVSettings patternSettings = PXOAVSettings.Get(instance.Model);
            SetObjectsType(oavInstance, instanceObjects.GetGroup(PXOAVObject.ValuesEditorWebPanel), patternSettings);
            // The three setters write different properties (component flag, main flag and
            // description, master page), so their relative order does not change the result.
            SetObjectsMainProgram(oavInstance, instanceObjects.GetGroup(PXOAVObject.ValuesEditorWebPanel));
            SetObjectsMasterPage(oavInstance, instanceObjects.GetGroup(PXOAVObject.ValuesEditorWebPanel), patternSettings);
        }

        /// <summary>
        /// Marks an editor panel as a web component when its element Type is exactly "Component".
        /// Any other Type, including "WebPanel", is marked as not a component. The comparison is
        /// ordinal and case-sensitive.
        /// </summary>
        private void SetObjectsType(PXOAVInstance oavInstance, InstanceObjectsGroup group, PXOAVSettings settings)
        {
            if (group != null)
            {
                foreach (var instanceObject in group)
                {
                    if (instanceObject.Object == PXOAVObject.ValuesEditorWebPanel)
                    {
                        WebPanel webPanelObject = (WebPanel)instanceObject.GeneratedObject;
                        EditorWebpanelElement element = oavInstance.GetElement<EditorWebpanelElement>(instanceObject.Element);
                        if (element.Type == "Component")
                        {
                            webPanelObject.SetPropertyValue("WEB_COMP", "Yes");
                        }
                        else
                        {
                            webPanelObject.SetPropertyValue("WEB_COMP", "No");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only editor panels whose Type is "WebPanel" get a master page, which is the WebPanel
        /// master page configured in the settings. Components keep their master page property
        /// unchanged.
        /// </summary>
        private void SetObjectsMasterPage(PXOAVInstance oavInstance, InstanceObjectsGroup group, PXOAVSettings settings)
        {
            if (group != null)
            {
                foreach (var instanceObject in group)
                {
                    if (instanceObject.Object == PXOAVObject.ValuesEditorWebPanel)
                    {
                        WebPanel webPanelObject = (WebPanel)instanceObject.GeneratedObject;
                        EditorWebpanelElement element = oavInstance.GetElement<EditorWebpanelElement>(instanceObject.Element);
                        if (element.Type == "WebPanel")
                        {
                            webPanelObject.SetPropertyValue("MasterPage", new WebPanelReference(settings.MasterPages.WebPanel));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Editor panels whose Type is "WebPanel" become main programs, and components do not.
        /// Every editor panel, of either type, gets a description.
        /// </summary>
        private void SetObjectsMainProgram(PXOAVInstance oavInstance, InstanceObjectsGroup group)
        {
            if (group != null)
            {
                foreach (var instanceObject in group)
                {
                    if (instanceObject.Object == PXOAVObject.ValuesEditorWebPanel)
                    {
                        WebPanel webPanelObject = (WebPanel)instanceObject.GeneratedObject;
                        EditorWebpanelElement element = oavInstance.GetElement<EditorWebpanelElement>(instanceObject.Element);
                        if (element.Type == "WebPanel")
                        {
                            webPanelObject.SetPropertyValue("IsMain", true);
                        }
                        // Only the exact text "<default>" switches to the configured
                        // EditorDescription literal built from the parent object's description.
                        // Any other editor description is copied as is.
                        if (oavInstance.Values.Editor.Description != "<default>")
                        {
                            webPanelObject.SetPropertyValue("Description", oavInstance.Values.Editor.Description);
                        }
                        else
                        {
                            webPanelObject.SetPropertyValue("Description", GlobalOAVConfig.Config.Literal("EditorDescription", oavInstance.ParentObject.Description));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs after the generated objects are saved. It returns at once for a null instance.
        /// Otherwise it reloads the instance and settings and refreshes both global configurations.
        /// It then applies or deletes the SD-related updates and regenerates three shared
        /// procedures from templates. Finally, when a Definition section exists, it updates the
        /// intermediate transaction and the description formula attribute.
        /// </summary>
        public override void AfterSaveObjects(PatternInstance instance, InstanceObjects instanceObjects)
        {
            PXOAVInstance oavInstance = null;
            PXOAVSettings patternSettings = null;
            if (instance != null)
            {
                oavInstance = PXOAVInstance.Load(instance);
                patternSettings = PXOAVSettings.Get(instance.Model);
                GlobalOAVConfig.FromXml(patternSettings);
                PXTools.Helper.GlobalConfigGeneral.FromXml(patternSettings.ToXmlDocument());
            }
            else
            {
                return;
            }

            instance.PatternPart.ToXmlDocument();
            DktOAVParameters parameters = new DktOAVParameters(oavInstance, null);

            // When GenerateSD is on, the parameter-request and work-with updaters are applied.
            // When it is off, the same two updaters are asked to Delete instead, work-with first.
            if (oavInstance.GenerateSD)
            {
                PXParameterRequestUpdater.Apply(oavInstance, instance);
                PXWorkWithUpdater.Apply(oavInstance, instance);
            }
            else
            {
                PXWorkWithUpdater.Delete(oavInstance);
                PXParameterRequestUpdater.Delete(oavInstance);
            }

            // The three blocks that follow share one shape. Each finds a procedure by its
            // qualified name in the model, renders a template with the current instance added to
            // the default properties, replaces the procedure's source with the output, and saves
            // it. A missing procedure is only reported in the output window, and the build
            // continues with the next one.
            OutputWindow.WriteLine("Updating Procedure 'SystemObjectsSaveProcedure'...");

            Procedure saveProcedure = Procedure.Get(instance.Model, Global.PXToolsQualifiedName("SaveOAVSystemObjects"));
            if (saveProcedure != null)
            {
                StringBuilder builder = new StringBuilder();
                // Each procedure gets a fresh parameter set. It is filled with the framework
                // defaults before "instance" is added, so the template sees the defaults plus the
                // instance being built.
                GeneratorParameters templateParameters = new GeneratorParameters();
                Artech.Packages.Patterns.DefaultProvider.PrepareTemplateParameters(templateParameters);
                templateParameters.Properties["instance"] = instance;
                AppendTemplateOutput(builder, "SystemObjectsSaveProcedure", templateParameters);

                // Assigning Source replaces the procedure's whole source with the rendered text. A
                // template error has already thrown, so a failed render leaves the saved procedure
                // untouched.
                saveProcedure.ProcedurePart.Source = builder.ToString();
                saveProcedure.Save();
            }
            else
            {
                OutputWindow.WriteLine("Procedure 'SaveOAVSystemObjects' does not exist, you must import PXOAV Pattern APIs.");
            }
            OutputWindow.WriteLine("Updating Procedure 'AddOAVSystemObjectsAttributeValuesDefault'...");

            Procedure addDefaultProcedure = Procedure.Get(instance.Model, Global.PXToolsQualifiedName("AddOAVSystemObjectsAttributeValuesDefault"));
            if (addDefaultProcedure != null)
            {
                StringBuilder builder = new StringBuilder();
                GeneratorParameters templateParameters = new GeneratorParameters();
                Artech.Packages.Patterns.DefaultProvider.PrepareTemplateParameters(templateParameters);
                templateParameters.Properties["instance"] = instance;
                AppendTemplateOutput(builder, "SystemObjectsAddAttributeValuesDefaultProcedure", templateParameters);

                addDefaultProcedure.ProcedurePart.Source = builder.ToString();
                addDefaultProcedure.Save();
            }
            else
            {
                OutputWindow.WriteLine("Procedure 'AddOAVSystemObjectsAttributeValuesDefault' does not exist, you must import PXOAV Pattern APIs.");
            }
            OutputWindow.WriteLine("Updating Procedure 'DeleteOAVSystemObjectsAttributeValues'...");

            Procedure deleteProcedure = Procedure.Get(instance.Model, Global.PXToolsQualifiedName("DeleteOAVSystemObjectsAttributeValues"));
            if (deleteProcedure != null)
            {
                StringBuilder builder = new StringBuilder();
                GeneratorParameters templateParameters = new GeneratorParameters();
                Artech.Packages.Patterns.DefaultProvider.PrepareTemplateParameters(templateParameters);
                templateParameters.Properties["instance"] = instance;
                AppendTemplateOutput(builder, "SystemObjectsDeleteAttributeValuesProcedure", templateParameters);

                deleteProcedure.ProcedurePart.Source = builder.ToString();
                deleteProcedure.Save();
            }
            else
            {
                OutputWindow.WriteLine("Procedure 'DeleteOAVSystemObjectsAttributeValues' does not exist, you must import PXOAV Pattern APIs.");
            }

            // The definition-side updates apply only when the instance has a Definition section.
            // The prefix is recomputed with the same rule as in BeforeGenerateObject, so the
            // attribute name built below matches the one assigned during generation.
            if (oavInstance.Definition != null)
            {
                string definitionPrefix = oavInstance.Definition.AttributesPrefix;
                string definitionAttributesPrefix = GlobalOAVConfig.Config.Suffix("DefinitionAttributes", definitionPrefix);

                // The transaction is looked up in the parent object's module. It is used without a
                // null check, so the transaction must already be saved, which earlier generation
                // in this build provides.
                Transaction transaction = Transaction.Get(instance.Model, Global.KBQualifiedName(oavInstance.ParentObject.Module, oavInstance.Definition.DefinitionTransaction.ObjectName));
                // WriteText adds no line break, so "...succeeded." completes the same output line
                // once the save returns.
                OutputWindow.WriteText("Saving Intermediate Transaction " + transaction.Name);
                // Variables, rules and events are updated in that order on the same loaded
                // transaction, and a single Save afterwards stores all three changes.
                OAVTransactionUpdater.UpdateVariables(transaction, oavInstance);
                OAVTransactionUpdater.UpdateRules(transaction, oavInstance, instance.Model);
                OAVTransactionUpdater.UpdateEvents(transaction, oavInstance, instance.Model);
                transaction.Save();
                OutputWindow.WriteLine("...succeeded.");

                // Uses the same HasKeyAttributes condition that decided whether this attribute was
                // generated.
                if (parameters.HasKeyAttributes)
                {
                    string attName = GlobalOAVConfig.Config.Suffix("DefinitionAttributesDescription", definitionAttributesPrefix);
                    OutputWindow.WriteText("Saving Attribute " + attName + " formula");
                    // Looked up by its bare name in the model, with no module qualification,
                    // unlike the transaction above.
                    Artech.Genexus.Common.Objects.Attribute att = Artech.Genexus.Common.Objects.Attribute.Get(oavInstance.Model, attName);
                    // The formula text from the parameters is parsed by a FormulaConverter, with
                    // invariant culture and a context bound to the attribute. The result is cast
                    // with "as", so a converted value that is not a Formula leaves the attribute's
                    // formula null when it is saved.
                    TypeConverter converter = new FormulaConverter();
                    FormulaTypeDescriptorContext context = new FormulaTypeDescriptorContext(att, null);
                    object newFormula = converter.ConvertFrom(context, System.Globalization.CultureInfo.InvariantCulture, parameters.AttributesDescriptionFormula);
                    att.Formula = newFormula as Formula;
                    att.Save();
                    OutputWindow.WriteLine("...succeeded.");
                }
            }
        }
    }
}
