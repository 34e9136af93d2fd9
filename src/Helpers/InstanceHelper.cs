/*
 * Builds read-only snapshots of a PXOAV instance. SystemObjectOAVReference decides whether the
 * instance has a real definition transaction, and from that chooses the system object name and
 * description to expose. It also resolves the two value procedure names through ObjectNames and
 * copies the instance's classes into a DefinitionClasses list. InstanceHelper offers static checks
 * and shortcuts over the same instance.
 */
using System;
using Artech.Genexus.Common;
using Artech.Genexus.Common.Objects;

namespace SyriVia.Patterns.PXOAV.Helpers
{
	public class InstanceHelper
	{
		public InstanceHelper() {}
		
		public static bool HasClasses(DefinitionClassesElement element)
		{
         if (element != null && element.Count > 0)
            return true;
         return false;
      }

      /// <summary>
      /// Unlike the other overload, element itself must not be null; only its Classes may be null.
      /// </summary>
      public static bool HasClasses(PXOAVInstance element)
      {
         if (element.Classes != null && element.Classes.Count > 0)
            return true;
         return false;
      }

      public static SystemObjectOAVReference SystemObjectOAVReference(PXOAVInstance element)
      {
         return new SystemObjectOAVReference(element);
      }

      /// <summary>
      /// The value "&lt;default&gt;" means the definition transaction's name is used as the
      /// attribute prefix. Any other value is returned unchanged.
      /// </summary>
      public static string DefinitionAttributePrefix(PXOAVInstance element) {
         string attrPrefix = element.Definition.AttributesPrefix;
         if (attrPrefix == "<default>")
            attrPrefix = element.Definition.ParentTransaction.Name;
         return attrPrefix;
      }
      
   }

   public class SystemObjectOAVReference
   {
      private bool m_OAVReference = false;
      private string m_SystemObjectName = "";
      private string m_SystemObjectDescription = "";
      private string m_DeleteAttributeValuesProcedure = "";
      private string m_AddAttributeValuesDefaultProcedure = "";
      private DefinitionClasses m_Classes = new DefinitionClasses();

      public SystemObjectOAVReference(PXOAVInstance element) {
         // This is read first, so element.Values and its ParentTransaction must be set even when a
         // definition exists.
         string ValuesTransactionName = element.Values.ParentTransaction.Name;
         string DefinitionTransactionName = "";
         bool isOAVDefinition = false;
         if (element.Definition != null) {
            DefinitionTransactionName = element.Definition.ParentTransaction.Name;
            isOAVDefinition = (DefinitionTransactionName != string.Empty && DefinitionTransactionName != "<none>");
         }
            
         this.m_OAVReference = !isOAVDefinition;
         this.m_DeleteAttributeValuesProcedure = ObjectNames.ProcedureFullName(element.Values.DeleteAttributeValues);
         this.m_AddAttributeValuesDefaultProcedure = ObjectNames.ProcedureFullName(element.Values.AddAttributeValuesDefault);

         // Copies each class into a new DefinitionClass, so later edits to the instance do not
         // change this list. A null Classes gives an empty list.
         this.m_Classes = new DefinitionClasses(element.Classes);

         if (!isOAVDefinition) {            
            Transaction valuesTransaction = element.Values.ParentTransaction;
            this.m_SystemObjectName = ValuesTransactionName;
            this.m_SystemObjectDescription = valuesTransaction.Description;
            
         } else {
            // With a definition but no classes, the name and description stay empty strings.
            if (InstanceHelper.HasClasses(element)) {
               this.m_SystemObjectName = ObjectNames.TransactionPrefix(element.Definition.DefinitionTransaction);
               this.m_SystemObjectDescription = "Transaction Definition Prefix for OAV Attributes Classes";
            }
         }
         
      }

      public string SystemObjectName {
         get { return this.m_SystemObjectName; }
      }
      public string SystemObjectDescription {
         get { return this.m_SystemObjectDescription; }
      }
      public string DeleteAttributeValuesProcedure {
         get { return this.m_DeleteAttributeValuesProcedure; }
      }
      public string AddAttributeValuesDefaultProcedure {
         get { return this.m_AddAttributeValuesDefaultProcedure; }
      }
      public bool OAVReference {
         get { return this.m_OAVReference; }
      }
      public DefinitionClasses Classes {
         get { return this.m_Classes; }
      }
   }
   /// <summary>
   /// An untyped ArrayList wrapper. Enumeration yields object, and Contains, IndexOf and Remove
   /// compare by reference, because DefinitionClass does not override Equals.
   /// </summary>
   public class DefinitionClasses : System.Collections.IEnumerable {
      System.Collections.ArrayList m_List= new System.Collections.ArrayList();

      public DefinitionClasses() {
      }

      public DefinitionClasses(DefinitionClassesElement classes) {
         if (classes != null) {
            foreach (DefinitionClassElement classElement in classes) {
               this.Add(new DefinitionClass(classElement.Code, classElement.Description, classElement.Condition));
            }
         }
      }

      /// <summary>
      /// An index outside 0..Count-1 throws ArgumentOutOfRangeException from ArrayList.
      /// </summary>
      public DefinitionClass this[int index]  {
         get { 
            return((DefinitionClass) m_List[index]); 
         }
         set { 
            m_List[index] = value; 
         } 
      }

      public System.Collections.IEnumerator GetEnumerator() {
         return m_List.GetEnumerator();
      }

      public int Count {
         get { return m_List.Count; }
      }

      /// <summary>
      /// Returns the index the item was stored at, which equals Count before the call.
      /// </summary>
      public int Add(DefinitionClass value) {
         return m_List.Add( value);
      }
      public void Insert(int index, DefinitionClass value) {
         m_List.Insert( index, value);
      }
      public bool Contains(DefinitionClass value) {
         return m_List.Contains(value);
      }
      public int IndexOf(DefinitionClass value) {
         return m_List.IndexOf(value);
      }
      public void Clear() {
         m_List.Clear();
      }
      public void Remove(DefinitionClass value) {
         m_List.Remove( value);
      }
      public void RemoveAt(int index) {
         m_List.RemoveAt(index);
      }
   }

   /// <summary>
   /// Holds the fixed code, description and condition of one class, as copied from a
   /// DefinitionClassElement.
   /// </summary>
   public class DefinitionClass {
      private string m_Code;
      private string m_Description;
      private string m_Condition;

      public DefinitionClass(string code, string description, string condition) {
         this.m_Code = code;
         this.m_Description = description;
         this.m_Condition = condition;
      }

      public string Code {
         get { return this.m_Code; }
      }
      public string Description {
         get { return this.m_Description; }
      }
      public string Condition {
         get { return this.m_Condition; }
      }
   }
}
