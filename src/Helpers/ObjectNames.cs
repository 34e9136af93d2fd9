/*
 * Derives the generated object names of a PXOAV instance from its transaction prefixes.
 * TransactionPrefix and ProcedureName resolve the "<default>" prefix marker to the parent
 * transaction's name. ProcedureName and the editor, work-with, parameter request and flow
 * controller helpers pass the resulting id, with an object type, to the PXTools Global naming
 * helpers. The SDName variants return the bare id, and the SDFullName ones format it as an SDT or
 * SD name.
 */
using System;
using Artech.Architecture.Common;
using Artech.Architecture.Common.Descriptors;
using Artech.Architecture.Common.Objects;

using Artech.Genexus.Common;
using Artech.Genexus.Common.Objects;

using Artech.Architecture.UI.Framework.Log;
using Artech.Common.Diagnostics;
using Artech.Architecture.Language.Services;
using Artech.Architecture.UI.Framework.Services;
using Artech.Common.Framework.Commands;
using Artech.Architecture.Common.Collections;

namespace SyriVia.Patterns.PXOAV.Helpers
{
   public class ObjectNames
   {
      #region Constructors

      public ObjectNames() {
      }
      #endregion Constructors

      #region methods
      public static string TransactionPrefix(TransactionElement element) {
         string transactionPrefix = "";

	      // Element names starting with "Values" take the values transaction prefix as stored,
	      // with no "<default>" resolution. All other elements are treated as a definition, whose
	      // "<default>" prefix becomes the parent transaction's name.
	      if (element.ElementName.StartsWith("Values")) {
            ValuesTransactionElement values = ((ValuesTransactionElement)element.Parent);
            transactionPrefix = values.TransactionPrefix;
	      } else {//Definition
		      DefinitionTransactionElement definition = (DefinitionTransactionElement)element.Parent;
            transactionPrefix = definition.TransactionPrefix;
            if (transactionPrefix == "<default>")
               transactionPrefix = definition.ParentTransaction.Name;
	      }

         return transactionPrefix;
      }
      public static string TransactionName(TransactionElement element) {
         // Passes the element name and the resolved prefix to the global OAV config's Suffix
         // method and returns its result.
         return GlobalOAVConfig.Config.Suffix(element.ElementName, TransactionPrefix(element));
      }

      public static string ProcedureFullName(ProcedureElement element) {
         return ProcedureName(element);
      }

      public static string ProcedureName(ProcedureElement element) {
         string[] knownPrefixes = new string[] { "Move", "Add", "Delete", "Update", "Return", "Validate", "Process" };
         string prefix = "";
         string suffix = "";
         // The first match in list order wins; with no match, prefix and suffix stay empty. For
         // example, "DeleteAttributeValues" gives prefix "Delete" and suffix "OAVAttributeValues".
         foreach (string knownPrefix in knownPrefixes) {
            if (element.ElementName.StartsWith(knownPrefix)) {
               prefix = knownPrefix;
               suffix = "OAV" + element.ElementName.Substring(knownPrefix.Length);
               break;
            }
         }

         string transactionPrefix = string.Empty;
         // An explicit name replaces the suffix and leaves transactionPrefix empty, so the
         // procedure id is that name alone.
         if (element.Name != "<default>") 
            suffix = element.Name;
         else {
            IPXOAVInstanceElement parentElement = element.Parent;
            if (parentElement is ValuesTransactionElement)
               transactionPrefix = ((ValuesTransactionElement)parentElement).TransactionPrefix;
            else
               transactionPrefix = ((DefinitionTransactionElement)parentElement).TransactionPrefix;

            // For example, a values transaction with prefix "<default>" under transaction
            // "Customer" gives the id "CustomerOAVAttributeValues" for DeleteAttributeValues.
            if (transactionPrefix == "<default>")
               if (parentElement is ValuesTransactionElement)
                  transactionPrefix = ((ValuesTransactionElement)parentElement).ParentTransaction.Name;
               else
                  transactionPrefix = ((DefinitionTransactionElement)parentElement).ParentTransaction.Name;
               
         }

         if (transactionPrefix != "<none>") {
            string idProcedure = transactionPrefix + suffix;
            string prefixEx = SyriVia.Patterns.PXTools.Helper.GlobalConfigGeneral.Config.Prefix(prefix);
            return SyriVia.Patterns.PXTools.Helper.Global.FormatPanelName(prefixEx, idProcedure, prefix);
         }
         return "<none>";
      }


      public static string EditorFullName(EditorWebpanelElement element) {
         return EditorName(element);
      }

      public static string EditorName(EditorWebpanelElement element) {
         SyriVia.Patterns.PXTools.Helper.Global.ObjType oType = SyriVia.Patterns.PXTools.Helper.Global.ObjType.WebPanel;
         // Type "Component" yields a user control name; "WebPanel" and any other type yield a web
         // panel name.
         switch (element.Type) {
            case "WebPanel":
               oType = SyriVia.Patterns.PXTools.Helper.Global.ObjType.WebPanel;
               break;
            case "Component":
               oType = SyriVia.Patterns.PXTools.Helper.Global.ObjType.UserControl;
               break;
         }
         string idEditor = "";
         if (element.Name != "<default>")
            idEditor = element.Name;
         else {
            // With the default name, a parent prefix of "Customer" gives the id "CustomerEditor".
            // The parent's TransactionPrefix is used as stored, without "<default>" resolution.
            idEditor = element.Parent.TransactionPrefix + "Editor";
         }

         return SyriVia.Patterns.PXTools.Helper.Global.PanelName("", idEditor, oType);
      }

      public static string PXWorkWithName(PXOAVInstance oavInstance)
      {
         // Work-with and parameter request ids are both the values prefix plus "Editor". They
         // differ only in the object type passed to PanelName.
         string idWorkWith = oavInstance.Values.TransactionPrefix + "Editor";
         return SyriVia.Patterns.PXTools.Helper.Global.PanelName("" , idWorkWith, SyriVia.Patterns.PXTools.Helper.Global.ObjType.PXWorkWith);
      }
      
      public static string PXWorkWithSDName(PXOAVInstance oavInstance) {
         return oavInstance.Values.TransactionPrefix + "Editor";
      }

      public static string PXParameterRequestName(PXOAVInstance oavInstance)
      {
         string idPrompt = oavInstance.Values.TransactionPrefix + "Editor";
         return SyriVia.Patterns.PXTools.Helper.Global.PanelName("" , idPrompt, SyriVia.Patterns.PXTools.Helper.Global.ObjType.PXParameterRequest);
      }
      public static string PXParameterRequestSDName(PXOAVInstance oavInstance, string suffix) {
         return oavInstance.Values.TransactionPrefix + suffix;
      }
      public static string PXParameterRequestSDFullName(PXOAVInstance oavInstance, string suffix) {
         return SyriVia.Patterns.PXTools.Helper.Global.PanelName("", PXParameterRequestSDName(oavInstance, suffix), SyriVia.Patterns.PXTools.Helper.Global.ObjType.SDT);
      }

      public static string PXFlowControllerName(PXOAVInstance oavInstance)
      {
         // Flow controller ids are the values prefix plus "PendingValues". This method names the
         // id as a flow controller, and PXFlowControllerSDFullName names it as an SD.
         string idFlowController = oavInstance.Values.TransactionPrefix + "PendingValues";
         return SyriVia.Patterns.PXTools.Helper.Global.PanelName("", idFlowController, SyriVia.Patterns.PXTools.Helper.Global.ObjType.PXFlowController);
      }
 
      public static string PXFlowControllerSDName(PXOAVInstance oavInstance) {
         return oavInstance.Values.TransactionPrefix + "PendingValues";
      }

      public static string PXFlowControllerSDFullName(PXOAVInstance oavInstance) {
         return SyriVia.Patterns.PXTools.Helper.Global.PanelName("", PXFlowControllerSDName(oavInstance), SyriVia.Patterns.PXTools.Helper.Global.ObjType.SD);
      }
        
        
      #endregion methods
   }
}
