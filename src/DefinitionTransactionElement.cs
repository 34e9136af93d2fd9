/*
 * Keeps the settings and child elements of one "DefinitionTransaction" node of a PXOAV pattern
 * instance, and converts them to and from a PatternInstanceElement. Each scalar or object setting
 * has an is-default flag that starts true and turns false once a setter runs or a loaded element
 * marks it non-default. Only non-default, non-null settings are written back. The parent
 * transaction and subtype group are held as KBObjectReference values and resolved into KB objects
 * on first read through Instance.Model, so that read needs Parent to be set. Initialize builds one
 * TransactionElement, fifteen ProcedureElement children and a null Attributes slot. LoadFrom
 * resets through Initialize and then replaces children by name, SaveTo writes them out, Clone
 * copies the tree, and GetElement walks a name path down into it.
 */
using System;
using System.Globalization;
using System.Collections.Generic;

using Artech.Common.Collections;
using Artech.Common.Properties;
using Artech.Udm.Framework;
using Artech.Udm.Framework.References;
using Artech.Architecture.Common.Collections;
using Artech.Architecture.Common.Services;
using Artech.Architecture.Common.Descriptors;
using Artech.Architecture.Common.Objects;
using Artech.Architecture.Language.Services;
using Artech.Genexus.Common;
using Artech.Genexus.Common.Objects;
using Artech.Genexus.Common.CodeGeneration;
using Artech.Packages.Patterns.Objects;
using Artech.Packages.Patterns.Logging;
using Artech.Packages.Patterns;

namespace SyriVia.Patterns.PXOAV
{
   /// <summary>
   /// Parent links run both ways: the owning PXOAVInstance is set on this object from outside, and
   /// every child element assigned here gets this object as its Parent.
   /// </summary>
   public class DefinitionTransactionElement : IPXOAVInstanceElement
   {
      /// <summary>
      /// Holds the Name of the element last passed to LoadFrom. Initialize sets it to
      /// "&lt;Unknown&gt;", so a new or cloned object keeps that text until it is loaded.
      /// </summary>
      protected string m_ElementName;

      #region Fields
      /// <summary>
      /// Cache of the resolved transaction. It can be null while m_ParentTransactionReference is
      /// set, for example right after LoadFrom; the getter then fills it on first read.
      /// </summary>
      private Transaction m_ParentTransaction = null;
      /// <summary>
      /// This reference, not the cached Transaction, is what SaveTo persists and what the getter
      /// resolves from.
      /// </summary>
      private KBObjectReference m_ParentTransactionReference = null;
      /// <summary>
      /// Stays true until the setter runs or a loaded element reports the setting as non-default.
      /// While it is true, SaveAttribute skips the reference even when it is non-null.
      /// </summary>
      private bool m_IsParentTransactionDefault = true;

      private string m_TransactionPrefix = "";
      private bool m_IsTransactionPrefixDefault = true;

      private string m_AttributesPrefix = "";
      private bool m_IsAttributesPrefixDefault = true;

      /// <summary>
      /// Uses the same cache-plus-reference scheme as m_ParentTransaction, resolved lazily in the
      /// SubtypeGroup getter.
      /// </summary>
      private Group m_SubtypeGroup = null;
      private KBObjectReference m_SubtypeGroupReference = null;
      private bool m_IsSubtypeGroupDefault = true;

      private bool m_AllowDependencies = false;
      private bool m_IsAllowDependenciesDefault = true;
      /// <summary>
      /// Initialize always creates this element. Its setter rejects null, so outside code cannot
      /// clear it.
      /// </summary>
      private TransactionElement m_DefinitionTransaction;
      /// <summary>
      /// This is the only child slot that may be null. It starts null and is filled only by
      /// LoadFrom when an "Attributes" child exists, or by Clone when the source has one, so
      /// callers must test it before use.
      /// </summary>
      private AttributesElement m_Attributes;
      private ProcedureElement m_MoveAttribute;
      private ProcedureElement m_AddAttribute;
      private ProcedureElement m_DeleteAttribute;
      private ProcedureElement m_UpdateAttributes;
      private ProcedureElement m_UpdateFormulasOrder;
      private ProcedureElement m_ReturnFormulaOrder;
      private ProcedureElement m_ReturnFormulaAttId2Code;
      private ProcedureElement m_ReturnFormulaAttId2Code2;
      private ProcedureElement m_ReturnFormulaAttCode2Id;
      private ProcedureElement m_ReturnOrder;
      private ProcedureElement m_ReturnIdCollection;
      private ProcedureElement m_ReturnAttributeId;
      private ProcedureElement m_ValidateAttributeExistance;
      private ProcedureElement m_ValidateFormula;
      private ProcedureElement m_ValidateAttributeChildsExistance;
      #endregion

      #region Constructors
      //
      // Constructors
      //
      public DefinitionTransactionElement()
      {
         // A new object gets every child created and parented, so the procedure and transaction
         // getters return non-null values before any load.
         Initialize();
      }

      /// <summary>
      /// Initialize must run first because it resets m_ParentTransaction. The assignment then goes
      /// through the setter, which also builds the reference and marks the setting as non-default.
      /// </summary>
      public DefinitionTransactionElement(Transaction parentTransaction)
      {
         Initialize();
         ParentTransaction = parentTransaction;
      }

      /// <summary>
      /// Restores the state of a new object and throws away any children held before. LoadFrom
      /// calls it before reading, so a reused object keeps nothing from an earlier load.
      /// </summary>
      public void Initialize()
      {
         // Placeholder name until LoadFrom copies the real element name.
         m_ElementName = "<Unknown>";

         // Clears the cache and the reference together. Leaving only the reference would make the
         // getter resolve a stale object.
         m_ParentTransaction = null;
         m_ParentTransactionReference = null;
         m_IsParentTransactionDefault = true;

         m_TransactionPrefix = "";
         m_IsTransactionPrefixDefault = true;

         m_AttributesPrefix = "";
         m_IsAttributesPrefixDefault = true;

         m_SubtypeGroup = null;
         m_SubtypeGroupReference = null;
         m_IsSubtypeGroupDefault = true;

         m_AllowDependencies = false;
         m_IsAllowDependenciesDefault = true;
         // Every child except Attributes is created here with Parent set to this, so each later
         // walk from a child back through Parent to Instance can reach this object.
         m_DefinitionTransaction = new TransactionElement();
         m_DefinitionTransaction.Parent = this;
         // Unlike the other children, Attributes gets no default instance. SaveTo, Clone and
         // GetElement all check it for null.
         m_Attributes = null;
         // These fifteen procedure elements start empty. LoadFrom replaces only those named among
         // the loaded children, and the rest stay as these fresh instances.
         m_MoveAttribute = new ProcedureElement();
         m_MoveAttribute.Parent = this;
         m_AddAttribute = new ProcedureElement();
         m_AddAttribute.Parent = this;
         m_DeleteAttribute = new ProcedureElement();
         m_DeleteAttribute.Parent = this;
         m_UpdateAttributes = new ProcedureElement();
         m_UpdateAttributes.Parent = this;
         m_UpdateFormulasOrder = new ProcedureElement();
         m_UpdateFormulasOrder.Parent = this;
         m_ReturnFormulaOrder = new ProcedureElement();
         m_ReturnFormulaOrder.Parent = this;
         m_ReturnFormulaAttId2Code = new ProcedureElement();
         m_ReturnFormulaAttId2Code.Parent = this;
         m_ReturnFormulaAttId2Code2 = new ProcedureElement();
         m_ReturnFormulaAttId2Code2.Parent = this;
         m_ReturnFormulaAttCode2Id = new ProcedureElement();
         m_ReturnFormulaAttCode2Id.Parent = this;
         m_ReturnOrder = new ProcedureElement();
         m_ReturnOrder.Parent = this;
         m_ReturnIdCollection = new ProcedureElement();
         m_ReturnIdCollection.Parent = this;
         m_ReturnAttributeId = new ProcedureElement();
         m_ReturnAttributeId.Parent = this;
         m_ValidateAttributeExistance = new ProcedureElement();
         m_ValidateAttributeExistance.Parent = this;
         m_ValidateFormula = new ProcedureElement();
         m_ValidateFormula.Parent = this;
         m_ValidateAttributeChildsExistance = new ProcedureElement();
         m_ValidateAttributeChildsExistance.Parent = this;
      }
      #endregion

      //
      // Properties
      //
      public PXOAVInstance Instance { get { return ((IPXOAVInstanceElement)Parent).Instance; } }

      /// <summary>
      /// Owning instance. The internal setter lets only code in this assembly attach this element.
      /// </summary>
      PXOAVInstance m_Parent;

      public PXOAVInstance Parent
      {
         get { return m_Parent; }
         internal set { m_Parent = value; }
      }
      /// <summary>
      /// Explicit interface member that exposes the same owner to code using only
      /// IPXOAVInstanceElement.
      /// </summary>
      IPXOAVInstanceElement IPXOAVInstanceElement.Parent { get { return Parent; } }

      /// <summary>
      /// Read-only view of m_ElementName for code in this assembly.
      /// </summary>
      internal string ElementName { get { return m_ElementName; } }

      // ParentTransaction
      public Transaction ParentTransaction
      {
         get
         {
            // The object is resolved only when the cache is empty and a reference exists. With no
            // reference the getter returns null and does not touch Instance.
            if (m_ParentTransaction == null && m_ParentTransactionReference != null)
            {
               // Resolution goes through this.Instance.Model, so the Parent chain must be attached
               // before the first read of a loaded reference, or the Instance property fails on a
               // null Parent.
               m_ParentTransaction = (Transaction)m_ParentTransactionReference.GetKBObject(this.Instance.Model);
            }
            return m_ParentTransaction;
         }
         set
         {
            m_ParentTransaction = value;
            // Setting null clears both the cache and the reference. Even so, the is-default flag
            // below still turns false, and SaveAttribute then skips the value only because it is
            // null.
            m_ParentTransactionReference = (value != null ? new KBObjectReference(value) : null);
            // Any assignment, even of the current value, marks the setting as explicit, and that
            // decides whether SaveTo writes it.
            m_IsParentTransactionDefault = false;
         }
      }
      /// <summary>
      /// Reads through the lazy getter, so it can trigger the KB lookup. It returns null when there
      /// is no transaction.
      /// </summary>
      public string ParentTransactionName { get {return (ParentTransaction != null ? ParentTransaction.Name : null);}}

      // TransactionPrefix
      public string TransactionPrefix
      {
         get { return m_TransactionPrefix; }
         set
         {
            // No null check. A null prefix is stored, and SaveAttribute then leaves it out even
            // though the flag below becomes false.
            m_TransactionPrefix = value;
            // After this runs, an empty string counts as explicit. For example, setting
            // TransactionPrefix to "" makes SaveTo write "" under "transactionPrefix", while an
            // untouched prefix writes nothing.
            m_IsTransactionPrefixDefault = false;
         }
      }

      // AttributesPrefix
      public string AttributesPrefix
      {
         get { return m_AttributesPrefix; }
         set
         {
            m_AttributesPrefix = value;
            m_IsAttributesPrefixDefault = false;
         }
      }

      // SubtypeGroup
      public Group SubtypeGroup
      {
         get
         {
            // Same lazy resolution as ParentTransaction: it needs a reference, an empty cache, and
            // a reachable Instance.Model.
            if (m_SubtypeGroup == null && m_SubtypeGroupReference != null)
            {
               m_SubtypeGroup = (Group)m_SubtypeGroupReference.GetKBObject(this.Instance.Model);
            }
            return m_SubtypeGroup;
         }
         set
         {
            m_SubtypeGroup = value;
            // Setting null clears both the cache and the reference, so SaveTo has nothing to write
            // for this setting.
            m_SubtypeGroupReference = (value != null ? new KBObjectReference(value) : null);
            m_IsSubtypeGroupDefault = false;
         }
      }
      /// <summary>
      /// Null when no group is set or resolved. Reading it can cause the lazy lookup in
      /// SubtypeGroup.
      /// </summary>
      public string SubtypeGroupName { get {return (SubtypeGroup != null ? SubtypeGroup.Name : null);}}

      // AllowDependencies
      public bool AllowDependencies
      {
         get { return m_AllowDependencies; }
         set
         {
            // A bool can never be null, so once this setter runs SaveTo always writes the value,
            // including false.
            m_AllowDependencies = value;
            m_IsAllowDependenciesDefault = false;
         }
      }

      #region Management Properties
      public TransactionElement DefinitionTransaction
      {
         get { return m_DefinitionTransaction; }
         set
         {
            // Rejects null so m_DefinitionTransaction keeps the non-null guarantee that Clone
            // relies on when it calls DefinitionTransaction.Clone() without a check.
            if (value == null)
            {
               throw new ArgumentNullException("value");
            }
            m_DefinitionTransaction = value;
            // Takes ownership by pointing the new child's Parent at this object. The element it
            // replaces keeps its old Parent value.
            m_DefinitionTransaction.Parent = this;
         }
      }
      public AttributesElement Attributes
      {
         get { return m_Attributes; }
         set
         {
             // Unlike the other child setters, this one has no null guard. Callers should pass a
             // real AttributesElement, because the next line dereferences it.
             m_Attributes = value;
             m_Attributes.Parent = this;
         }
      }
      public ProcedureElement MoveAttribute
      {
         get { return m_MoveAttribute; }
         set
         {
            // Each procedure setter below follows the same pattern: reject null, store, reparent.
            // That keeps these fifteen slots non-null, which SaveTo, Clone and GetElement rely on.
            if (value == null)
            {
               throw new ArgumentNullException("value");
            }
            m_MoveAttribute = value;
            m_MoveAttribute.Parent = this;
         }
      }
      public ProcedureElement AddAttribute
      {
         get { return m_AddAttribute; }
         set
         {
            if (value == null)
            {
               throw new ArgumentNullException("value");
            }
            m_AddAttribute = value;
            m_AddAttribute.Parent = this;
         }
      }
      public ProcedureElement DeleteAttribute
      {
         get { return m_DeleteAttribute; }
         set
         {
            if (value == null)
            {
               throw new ArgumentNullException("value");
            }
            m_DeleteAttribute = value;
            m_DeleteAttribute.Parent = this;
         }
      }
      public ProcedureElement UpdateAttributes
      {
         get { return m_UpdateAttributes; }
         set
         {
            if (value == null)
            {
               throw new ArgumentNullException("value");
            }
            m_UpdateAttributes = value;
            m_UpdateAttributes.Parent = this;
         }
      }
      public ProcedureElement UpdateFormulasOrder
      {
         get { return m_UpdateFormulasOrder; }
         set
         {
            if (value == null)
            {
               throw new ArgumentNullException("value");
            }
            m_UpdateFormulasOrder = value;
            m_UpdateFormulasOrder.Parent = this;
         }
      }
      public ProcedureElement ReturnFormulaOrder
      {
         get { return m_ReturnFormulaOrder; }
         set
         {
            if (value == null)
            {
               throw new ArgumentNullException("value");
            }
            m_ReturnFormulaOrder = value;
            m_ReturnFormulaOrder.Parent = this;
         }
      }
      public ProcedureElement ReturnFormulaAttId2Code
      {
         get { return m_ReturnFormulaAttId2Code; }
         set
         {
            if (value == null)
            {
               throw new ArgumentNullException("value");
            }
            m_ReturnFormulaAttId2Code = value;
            m_ReturnFormulaAttId2Code.Parent = this;
         }
      }
      public ProcedureElement ReturnFormulaAttId2Code2
      {
         get { return m_ReturnFormulaAttId2Code2; }
         set
         {
            if (value == null)
            {
               throw new ArgumentNullException("value");
            }
            m_ReturnFormulaAttId2Code2 = value;
            m_ReturnFormulaAttId2Code2.Parent = this;
         }
      }
      public ProcedureElement ReturnFormulaAttCode2Id
      {
         get { return m_ReturnFormulaAttCode2Id; }
         set
         {
            if (value == null)
            {
               throw new ArgumentNullException("value");
            }
            m_ReturnFormulaAttCode2Id = value;
            m_ReturnFormulaAttCode2Id.Parent = this;
         }
      }
      public ProcedureElement ReturnOrder
      {
         get { return m_ReturnOrder; }
         set
         {
            if (value == null)
            {
               throw new ArgumentNullException("value");
            }
            m_ReturnOrder = value;
            m_ReturnOrder.Parent = this;
         }
      }
      public ProcedureElement ReturnIdCollection
      {
         get { return m_ReturnIdCollection; }
         set
         {
            if (value == null)
            {
               throw new ArgumentNullException("value");
            }
            m_ReturnIdCollection = value;
            m_ReturnIdCollection.Parent = this;
         }
      }
      public ProcedureElement ReturnAttributeId
      {
         get { return m_ReturnAttributeId; }
         set
         {
            if (value == null)
            {
               throw new ArgumentNullException("value");
            }
            m_ReturnAttributeId = value;
            m_ReturnAttributeId.Parent = this;
         }
      }
      public ProcedureElement ValidateAttributeExistance
      {
         get { return m_ValidateAttributeExistance; }
         set
         {
            if (value == null)
            {
               throw new ArgumentNullException("value");
            }
            m_ValidateAttributeExistance = value;
            m_ValidateAttributeExistance.Parent = this;
         }
      }
      public ProcedureElement ValidateFormula
      {
         get { return m_ValidateFormula; }
         set
         {
            if (value == null)
            {
               throw new ArgumentNullException("value");
            }
            m_ValidateFormula = value;
            m_ValidateFormula.Parent = this;
         }
      }
      public ProcedureElement ValidateAttributeChildsExistance
      {
         get { return m_ValidateAttributeChildsExistance; }
         set
         {
            if (value == null)
            {
               throw new ArgumentNullException("value");
            }
            m_ValidateAttributeChildsExistance = value;
            m_ValidateAttributeChildsExistance.Parent = this;
         }
      }
      #endregion

      #region Loading/Saving Methods
      /// <summary>
      /// Rebuilds this object from a stored element. The element's Type must be
      /// "DefinitionTransaction", and all earlier state is discarded before the read.
      /// </summary>
      internal void LoadFrom(PatternInstanceElement element)
      {
         if (element == null)
         {
            throw new ArgumentNullException("element");
         }
         // Checks the element's Type, not its Name. The Name is copied into m_ElementName below
         // and may be anything.
         if (element.Type != "DefinitionTransaction")
         {
            throw new PatternInstanceException(String.Format("Objects of class '{0}' can only be loaded from elements of type '{1}'", GetType().FullName, "DefinitionTransaction"));
         }
         // Resetting first means children missing from the element end up as fresh empty
         // instances, and Attributes ends up null, rather than keeping values from before.
         Initialize();

         // The only place where m_ElementName gets a real value.
         m_ElementName = element.Name;

         // Only the reference is loaded. m_ParentTransaction stays null from Initialize, so the
         // getter resolves it later through Instance.Model.
         m_ParentTransactionReference = element.Attributes.GetPropertyValue<KBObjectReference>("parentTransactionReference");
         m_IsParentTransactionDefault = element.Attributes.IsPropertyDefault("parentTransaction");

         m_TransactionPrefix = element.Attributes.GetPropertyValue<string>("transactionPrefix");
         m_IsTransactionPrefixDefault = element.Attributes.IsPropertyDefault("transactionPrefix");

         m_AttributesPrefix = element.Attributes.GetPropertyValue<string>("attributesPrefix");
         m_IsAttributesPrefixDefault = element.Attributes.IsPropertyDefault("attributesPrefix");

         m_SubtypeGroupReference = element.Attributes.GetPropertyValue<KBObjectReference>("subtypeGroupReference");
         m_IsSubtypeGroupDefault = element.Attributes.IsPropertyDefault("subtypeGroup");

         // Each value is read together with its is-default flag from the same attribute
         // collection, so the flags reflect the stored element rather than the setters.
         m_AllowDependencies = element.Attributes.GetPropertyValue<bool>("allowDependencies");
         m_IsAllowDependenciesDefault = element.Attributes.IsPropertyDefault("allowDependencies");

         // Children are matched by Name. A name not listed below is ignored, and if a name appears
         // twice, the later child replaces the earlier one because each case assigns the whole
         // property.
         foreach (PatternInstanceElement child in element.Children)
         {
             TransactionElement DefinitionTransactionElement;
             AttributesElement AttributesElement;
             ProcedureElement MoveAttributeElement;
             ProcedureElement AddAttributeElement;
             ProcedureElement DeleteAttributeElement;
             ProcedureElement UpdateAttributesElement;
             ProcedureElement UpdateFormulasOrderElement;
             ProcedureElement ReturnFormulaOrderElement;
             ProcedureElement ReturnFormulaAttId2CodeElement;
             ProcedureElement ReturnFormulaAttId2Code2Element;
             ProcedureElement ReturnFormulaAttCode2IdElement;
             ProcedureElement ReturnOrderElement;
             ProcedureElement ReturnIdCollectionElement;
             ProcedureElement ReturnAttributeIdElement;
             ProcedureElement ValidateAttributeExistanceElement;
             ProcedureElement ValidateFormulaElement;
             ProcedureElement ValidateAttributeChildsExistanceElement;
            // Each case builds a new element, loads it from the child, and assigns it through the
            // property setter so its Parent is set to this object.
            switch (child.Name)
            {
               case "DefinitionTransaction":
                  DefinitionTransactionElement = new TransactionElement();
                  DefinitionTransactionElement.LoadFrom(child);
                  // Replaces the TransactionElement made by Initialize. The old one is dropped
                  // along with its state.
                  DefinitionTransaction = DefinitionTransactionElement;
                  break;
               case "Attributes":
                   AttributesElement = new AttributesElement();
                   AttributesElement.LoadFrom(child);
                   // The only path in loading that gives Attributes a value. Without an
                   // "Attributes" child it stays null after Initialize.
                   Attributes = AttributesElement;
                   break;
               case "MoveAttribute":
                   MoveAttributeElement = new ProcedureElement();
                   MoveAttributeElement.LoadFrom(child);
                   // The procedure cases that follow differ only in child name and target
                   // property. A new procedure child needs a case here, in SaveTo, in Clone, in
                   // GetElement and in Initialize.
                   MoveAttribute = MoveAttributeElement;
                  break;
               case "AddAttribute":
                   AddAttributeElement = new ProcedureElement();
                   AddAttributeElement.LoadFrom(child);
                   AddAttribute = AddAttributeElement;
                  break;
               case "DeleteAttribute":
                   DeleteAttributeElement = new ProcedureElement();
                   DeleteAttributeElement.LoadFrom(child);
                   DeleteAttribute = DeleteAttributeElement;
                  break;
               case "UpdateAttributes":
                   UpdateAttributesElement = new ProcedureElement();
                   UpdateAttributesElement.LoadFrom(child);
                   UpdateAttributes = UpdateAttributesElement;
                  break;
               case "UpdateFormulasOrder":
                   UpdateFormulasOrderElement = new ProcedureElement();
                   UpdateFormulasOrderElement.LoadFrom(child);
                   UpdateFormulasOrder = UpdateFormulasOrderElement;
                  break;
               case "ReturnFormulaOrder":
                   ReturnFormulaOrderElement = new ProcedureElement();
                   ReturnFormulaOrderElement.LoadFrom(child);
                   ReturnFormulaOrder = ReturnFormulaOrderElement;
                  break;
               case "ReturnFormulaAttId2Code":
                   ReturnFormulaAttId2CodeElement = new ProcedureElement();
                   ReturnFormulaAttId2CodeElement.LoadFrom(child);
                   ReturnFormulaAttId2Code = ReturnFormulaAttId2CodeElement;
                  break;
               case "ReturnFormulaAttId2Code2":
                   ReturnFormulaAttId2Code2Element = new ProcedureElement();
                   ReturnFormulaAttId2Code2Element.LoadFrom(child);
                   ReturnFormulaAttId2Code2 = ReturnFormulaAttId2Code2Element;
                  break;
               case "ReturnFormulaAttCode2Id":
                   ReturnFormulaAttCode2IdElement = new ProcedureElement();
                   ReturnFormulaAttCode2IdElement.LoadFrom(child);
                   ReturnFormulaAttCode2Id = ReturnFormulaAttCode2IdElement;
                  break;
               case "ReturnOrder":
                   ReturnOrderElement = new ProcedureElement();
                   ReturnOrderElement.LoadFrom(child);
                   ReturnOrder = ReturnOrderElement;
                  break;
               case "ReturnIdCollection":
                   ReturnIdCollectionElement = new ProcedureElement();
                   ReturnIdCollectionElement.LoadFrom(child);
                   ReturnIdCollection = ReturnIdCollectionElement;
                  break;
               case "ReturnAttributeId":
                   ReturnAttributeIdElement = new ProcedureElement();
                   ReturnAttributeIdElement.LoadFrom(child);
                   ReturnAttributeId = ReturnAttributeIdElement;
                  break;
               case "ValidateAttributeExistance":
                   ValidateAttributeExistanceElement = new ProcedureElement();
                   ValidateAttributeExistanceElement.LoadFrom(child);
                   ValidateAttributeExistance = ValidateAttributeExistanceElement;
                  break;
               case "ValidateFormula":
                   ValidateFormulaElement = new ProcedureElement();
                   ValidateFormulaElement.LoadFrom(child);
                   ValidateFormula = ValidateFormulaElement;
                  break;
               case "ValidateAttributeChildsExistance":
                   ValidateAttributeChildsExistanceElement = new ProcedureElement();
                   ValidateAttributeChildsExistanceElement.LoadFrom(child);
                   ValidateAttributeChildsExistance = ValidateAttributeChildsExistanceElement;
                  break;
            }
         }
      }

      /// <summary>
      /// Writes this object into element, which must have Type "DefinitionTransaction". Settings
      /// still marked default, or null, are left out.
      /// </summary>
      internal void SaveTo(PatternInstanceElement element)
      {
         if (element == null)
         {
            throw new ArgumentNullException("element");
         }
         // Saving needs the same Type as loading, so an element written here can be read back by
         // LoadFrom.
         if (element.Type != "DefinitionTransaction")
         {
            throw new PatternInstanceException(String.Format("Objects of class '{0}' can only be saved to elements of type '{1}'", GetType().FullName, "DefinitionTransaction"));
         }
         // Calls Initialize on the target element itself before anything is written into it.
         element.Initialize();

         // Only the reference is saved, never the cached Transaction, so a transaction that was
         // set but never converted is still stored through the reference built by the setter.
         SaveAttribute(element, "parentTransactionReference", m_ParentTransactionReference, m_IsParentTransactionDefault);
         SaveAttribute(element, "transactionPrefix", m_TransactionPrefix, m_IsTransactionPrefixDefault);
         SaveAttribute(element, "attributesPrefix", m_AttributesPrefix, m_IsAttributesPrefixDefault);
         SaveAttribute(element, "subtypeGroupReference", m_SubtypeGroupReference, m_IsSubtypeGroupDefault);
         // The bool is boxed to object, so it is never null here. Only its flag decides whether it
         // is written.
         SaveAttribute(element, "allowDependencies", m_AllowDependencies, m_IsAllowDependenciesDefault);
         // This check cannot fail in practice, because Initialize creates the element and the
         // setter rejects null.
         if (m_DefinitionTransaction != null)
         {
            // Procedure and transaction children are fetched by name through the Children indexer.
            // Attributes below is instead created with AddNewElement.
            PatternInstanceElement DefinitionTransactionElement = element.Children["DefinitionTransaction"];
            m_DefinitionTransaction.SaveTo(DefinitionTransactionElement);
         }
         // Attributes may be null. When it is, no "Attributes" child is added, and a later
         // LoadFrom leaves Attributes null again.
         if (m_Attributes != null)
         {
            // A new child is added here instead of being looked up. This matches LoadFrom, which
            // creates Attributes only when the child is present.
            PatternInstanceElement AttributesElement = element.Children.AddNewElement("Attributes");
            m_Attributes.SaveTo(AttributesElement);
         }
         // Each procedure block below has the same shape: fetch the child by name, then let the
         // procedure element write itself into it.
         if (m_MoveAttribute != null)
         {
            PatternInstanceElement MoveAttributeElement = element.Children["MoveAttribute"];
            m_MoveAttribute.SaveTo(MoveAttributeElement);
         }
         if (m_AddAttribute != null)
         {
            PatternInstanceElement AddAttributeElement = element.Children["AddAttribute"];
            m_AddAttribute.SaveTo(AddAttributeElement);
         }
         if (m_DeleteAttribute != null)
         {
            PatternInstanceElement DeleteAttributeElement = element.Children["DeleteAttribute"];
            m_DeleteAttribute.SaveTo(DeleteAttributeElement);
         }
         if (m_UpdateAttributes != null)
         {
            PatternInstanceElement UpdateAttributesElement = element.Children["UpdateAttributes"];
            m_UpdateAttributes.SaveTo(UpdateAttributesElement);
         }
         if (m_UpdateFormulasOrder != null)
         {
            PatternInstanceElement UpdateFormulasOrderElement = element.Children["UpdateFormulasOrder"];
            m_UpdateFormulasOrder.SaveTo(UpdateFormulasOrderElement);
         }
         if (m_ReturnFormulaOrder != null)
         {
            PatternInstanceElement ReturnFormulaOrderElement = element.Children["ReturnFormulaOrder"];
            m_ReturnFormulaOrder.SaveTo(ReturnFormulaOrderElement);
         }
         if (m_ReturnFormulaAttId2Code != null)
         {
            PatternInstanceElement ReturnFormulaAttId2CodeElement = element.Children["ReturnFormulaAttId2Code"];
            m_ReturnFormulaAttId2Code.SaveTo(ReturnFormulaAttId2CodeElement);
         }
         if (m_ReturnFormulaAttId2Code2 != null)
         {
            PatternInstanceElement ReturnFormulaAttId2Code2Element = element.Children["ReturnFormulaAttId2Code2"];
            m_ReturnFormulaAttId2Code2.SaveTo(ReturnFormulaAttId2Code2Element);
         }
         if (m_ReturnFormulaAttCode2Id != null)
         {
            PatternInstanceElement ReturnFormulaAttCode2IdElement = element.Children["ReturnFormulaAttCode2Id"];
            m_ReturnFormulaAttCode2Id.SaveTo(ReturnFormulaAttCode2IdElement);
         }
         if (m_ReturnOrder != null)
         {
            PatternInstanceElement ReturnOrderElement = element.Children["ReturnOrder"];
            m_ReturnOrder.SaveTo(ReturnOrderElement);
         }
         if (m_ReturnIdCollection != null)
         {
            PatternInstanceElement ReturnIdCollectionElement = element.Children["ReturnIdCollection"];
            m_ReturnIdCollection.SaveTo(ReturnIdCollectionElement);
         }
         if (m_ReturnAttributeId != null)
         {
            PatternInstanceElement ReturnAttributeIdElement = element.Children["ReturnAttributeId"];
            m_ReturnAttributeId.SaveTo(ReturnAttributeIdElement);
         }
         if (m_ValidateAttributeExistance != null)
         {
            PatternInstanceElement ValidateAttributeExistanceElement = element.Children["ValidateAttributeExistance"];
            m_ValidateAttributeExistance.SaveTo(ValidateAttributeExistanceElement);
         }
         if (m_ValidateFormula != null)
         {
            PatternInstanceElement ValidateFormulaElement = element.Children["ValidateFormula"];
            m_ValidateFormula.SaveTo(ValidateFormulaElement);
         }
         if (m_ValidateAttributeChildsExistance != null)
         {
            PatternInstanceElement ValidateAttributeChildsExistanceElement = element.Children["ValidateAttributeChildsExistance"];
            m_ValidateAttributeChildsExistance.SaveTo(ValidateAttributeChildsExistanceElement);
         }
      }

      /// <summary>
      /// Central rule for persisting settings: an attribute is written only when it is both
      /// explicit and non-null. Otherwise the target element's attribute is not written at all.
      /// </summary>
      void SaveAttribute(PatternInstanceElement element, string attName, object attValue, bool isAttDefault)
      {
         // Example: after LoadFrom with "transactionPrefix" marked default, the flag is true and
         // nothing is written. After TransactionPrefix = "A", the flag is false and "A" is
         // written.
         if (!isAttDefault && attValue != null)
         {
            element.Attributes[attName] = attValue;
         }
      }
      #endregion

      #region Copy Methods
      /// <summary>
      /// Builds a separate copy: the KB objects are shared by reference, the child elements are
      /// copied with their own Clone methods, and the copy has no Parent and keeps the name
      /// "&lt;Unknown&gt;".
      /// </summary>
      public DefinitionTransactionElement Clone()
      {
         // The default constructor gives the copy a full set of fresh children. They are replaced
         // one by one below.
         DefinitionTransactionElement newObject = new DefinitionTransactionElement();
         // Reading ParentTransaction here can trigger the lazy lookup, so the source needs a
         // reachable Instance when its reference is still unresolved.
         newObject.ParentTransaction = ParentTransaction;
         // Every assignment goes through a setter, so the copy marks all five settings as
         // non-default even if the source left them default. As a result, SaveTo on the copy
         // writes every non-null value.
         newObject.TransactionPrefix = TransactionPrefix;
         newObject.AttributesPrefix = AttributesPrefix;
         newObject.SubtypeGroup = SubtypeGroup;
         newObject.AllowDependencies = AllowDependencies;
         // No null check is needed, because the source's DefinitionTransaction is non-null by
         // construction and setter.
         newObject.DefinitionTransaction = DefinitionTransaction.Clone();
         // Attributes is the one optional child. When the source has none, the copy keeps the null
         // set by Initialize.
         if (Attributes != null)
         {
            newObject.Attributes = Attributes.Clone();
         }

         // These Clone calls rely on the procedure slots never being null, which Initialize and
         // the null-rejecting setters guarantee.
         newObject.MoveAttribute = MoveAttribute.Clone();
         newObject.AddAttribute = AddAttribute.Clone();
         newObject.DeleteAttribute = DeleteAttribute.Clone();
         newObject.UpdateAttributes = UpdateAttributes.Clone();
         newObject.UpdateFormulasOrder = UpdateFormulasOrder.Clone();
         newObject.ReturnFormulaOrder = ReturnFormulaOrder.Clone();
         newObject.ReturnFormulaAttId2Code = ReturnFormulaAttId2Code.Clone();
         newObject.ReturnFormulaAttId2Code2 = ReturnFormulaAttId2Code2.Clone();
         newObject.ReturnFormulaAttCode2Id = ReturnFormulaAttCode2Id.Clone();
         newObject.ReturnOrder = ReturnOrder.Clone();
         newObject.ReturnIdCollection = ReturnIdCollection.Clone();
         newObject.ReturnAttributeId = ReturnAttributeId.Clone();
         newObject.ValidateAttributeExistance = ValidateAttributeExistance.Clone();
         newObject.ValidateFormula = ValidateFormula.Clone();
         newObject.ValidateAttributeChildsExistance = ValidateAttributeChildsExistance.Clone();
         return newObject;
      }

      /// <summary>
      /// Explicit interface member that returns the typed copy through the IPXOAVInstanceElement
      /// contract.
      /// </summary>
      IPXOAVInstanceElement IPXOAVInstanceElement.Clone() { return Clone(); }
      #endregion

      #region Locator
      /// <summary>
      /// Walks a path of child segments down from this element and returns the element it reaches.
      /// The list is consumed in place: each level removes its own first entry before passing the
      /// rest on.
      /// </summary>
      internal object GetElement(List<string> path)
      {
         // An empty path means the walk has arrived, so this object is the result.
         if (path.Count == 0)
         {
            return this;
         }

         string childName;
         int childIndex;
         // ParsePath splits the first segment into a name and an index. Only the name is used
         // here, because each child slot holds a single element.
         PXOAVInstance.ParseChildPath(path[0], out childName, out childIndex);

         // The head segment is removed before the recursive call, so the child receives only the
         // rest. Callers must not expect their list to be intact afterwards.
         path.RemoveAt(0);

         // Example: a path whose first segment names "ReturnOrder" drops that segment and hands
         // the rest to ReturnOrder.GetElement. A first segment naming no known child throws.
         switch (childName)
         {
            case "DefinitionTransaction":
               if (DefinitionTransaction != null)
               {
                  return DefinitionTransaction.GetElement(path);
               }
               break;
            // This is the only branch that can fall through to the null return, because only
            // Attributes may be unset.
            case "Attributes":
               if (Attributes != null)
               {
                  return Attributes.GetElement(path);
               }
               break;
            case "MoveAttribute":
               if (MoveAttribute != null)
               {
                  return MoveAttribute.GetElement(path);
               }
               break;
            case "AddAttribute":
               if (AddAttribute != null)
               {
                  return AddAttribute.GetElement(path);
               }
               break;
            case "DeleteAttribute":
               if (DeleteAttribute != null)
               {
                  return DeleteAttribute.GetElement(path);
               }
               break;
            case "UpdateAttributes":
               if (UpdateAttributes != null)
               {
                  return UpdateAttributes.GetElement(path);
               }
               break;
            case "UpdateFormulasOrder":
               if (UpdateFormulasOrder != null)
               {
                  return UpdateFormulasOrder.GetElement(path);
               }
               break;
            case "ReturnFormulaOrder":
               if (ReturnFormulaOrder != null)
               {
                  return ReturnFormulaOrder.GetElement(path);
               }
               break;
            case "ReturnFormulaAttId2Code":
               if (ReturnFormulaAttId2Code != null)
               {
                  return ReturnFormulaAttId2Code.GetElement(path);
               }
               break;
            case "ReturnFormulaAttId2Code2":
               if (ReturnFormulaAttId2Code2 != null)
               {
                  return ReturnFormulaAttId2Code2.GetElement(path);
               }
               break;
            case "ReturnFormulaAttCode2Id":
               if (ReturnFormulaAttCode2Id != null)
               {
                  return ReturnFormulaAttCode2Id.GetElement(path);
               }
               break;
            case "ReturnOrder":
               if (ReturnOrder != null)
               {
                  return ReturnOrder.GetElement(path);
               }
               break;
            case "ReturnIdCollection":
               if (ReturnIdCollection != null)
               {
                  return ReturnIdCollection.GetElement(path);
               }
               break;
            case "ReturnAttributeId":
               if (ReturnAttributeId != null)
               {
                  return ReturnAttributeId.GetElement(path);
               }
               break;
            case "ValidateAttributeExistance":
               if (ValidateAttributeExistance != null)
               {
                  return ValidateAttributeExistance.GetElement(path);
               }
               break;
            case "ValidateFormula":
               if (ValidateFormula != null)
               {
                  return ValidateFormula.GetElement(path);
               }
               break;
            case "ValidateAttributeChildsExistance":
               if (ValidateAttributeChildsExistance != null)
               {
                  return ValidateAttributeChildsExistance.GetElement(path);
               }
               break;
            // An unknown child name is an error, while a known but missing child gives null. This
            // lets callers tell a bad path from an empty optional slot.
            default:
               throw new PatternInstanceException(String.Format("Child '{0}' not found in '{1}'.", childName, this.GetType()));
         }
         // Reached only when a known child slot is null, which in practice means a missing
         // Attributes.
         return null;
      }
      #endregion

      #region ToString Methods
      public override string ToString()
      {
         // Uses ParentTransactionName, so it can cause the lazy KB lookup. With no transaction,
         // String.Format prints the null argument as empty text after the label.
         return String.Format(CultureInfo.CurrentCulture, "Definition Based On: {0}", ParentTransactionName);
      }
      #endregion
   }
}
