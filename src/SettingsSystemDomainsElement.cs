/*
 * These classes hold the settings for system domain names, master pages and standard actions. Each
 * class can be read from and written to a PatternInstanceElement node of one fixed Type, and
 * reading or writing any other Type throws. Each value has an "is default" flag. LoadFrom takes
 * the flag from the element, any public setter clears it, and SaveTo writes back only values that
 * are non-default and non-null, so untouched settings keep the element's own defaults. Each object
 * links to its Parent, and Settings is resolved by walking up that chain. GetElement consumes a
 * list of path segments to locate a nested settings object.
 */
using System;
using System.Collections.Generic;

using Artech.Architecture.Common.Objects;
using Artech.Genexus.Common.Objects;
using Artech.Packages.Patterns;
using Artech.Packages.Patterns.Objects;

namespace SyriVia.Patterns.PXOAV
{
  /// <summary>
  /// Holds thirteen string settings, one per name under the SystemDomains element, each paired with
  /// a flag recording whether it still holds the element's default.
  /// </summary>
  public class SettingsSystemDomainsElement : IPXOAVSettingsElement
  {
    /// <summary>
    /// Name of the element the object was loaded from; stays "&lt;Unknown&gt;" until LoadFrom runs,
    /// and Clone does not copy it.
    /// </summary>
    protected string m_ElementName;

    private string m_IdFirstLevel;
    /// <summary>
    /// Each m_Is...Default flag decides in SaveTo whether its value is written: true means skip, so
    /// the saved element keeps its own default for that attribute.
    /// </summary>
    private bool m_IsIdFirstLevelDefault;

    private string m_IdSubLevel;
    private bool m_IsIdSubLevelDefault;

    private string m_ObjectName;
    private bool m_IsObjectNameDefault;

    private string m_ObjectType;
    private bool m_IsObjectTypeDefault;

    private string m_OAVAttributeOrder;
    private bool m_IsOAVAttributeOrderDefault;

    private string m_OAVAttributeCategory;
    private bool m_IsOAVAttributeCategoryDefault;

    private string m_OAVValuesOrdered;
    private bool m_IsOAVValuesOrderedDefault;

    private string m_OAVValueString;
    private bool m_IsOAVValueStringDefault;

    private string m_OAVValueMemo;
    private bool m_IsOAVValueMemoDefault;

    private string m_OAVValueBlob;
    private bool m_IsOAVValueBlobDefault;

    private string m_OAVValueNumeric;
    private bool m_IsOAVValueNumericDefault;

    private string m_OAVAttributeFormula;
    private bool m_IsOAVAttributeFormulaDefault;

    private string m_URLString;
    private bool m_IsURLStringDefault;

    /// <summary>
    /// Owning settings object, assigned through the internal Parent setter; Settings is read
    /// through it, so it must be set before Settings is used.
    /// </summary>
    private PXOAVSettings m_Parent;

    public SettingsSystemDomainsElement()
    {
      Initialize();
    }

    /// <summary>
    /// Resets every value to its own attribute name and marks all of them default; LoadFrom calls
    /// it first so nothing from an earlier load survives.
    /// </summary>
    public void Initialize()
    {
      m_ElementName = "<Unknown>";

      m_IdFirstLevel = "IdFirstLevel";
      m_IsIdFirstLevelDefault = true;
      m_IdSubLevel = "IdSubLevel";
      m_IsIdSubLevelDefault = true;
      m_ObjectName = "ObjectName";
      m_IsObjectNameDefault = true;
      m_ObjectType = "ObjectType";
      m_IsObjectTypeDefault = true;
      m_OAVAttributeOrder = "OAVAttributeOrder";
      m_IsOAVAttributeOrderDefault = true;
      m_OAVAttributeCategory = "OAVAttributeCategory";
      m_IsOAVAttributeCategoryDefault = true;
      m_OAVValuesOrdered = "OAVValuesOrdered";
      m_IsOAVValuesOrderedDefault = true;
      m_OAVValueString = "OAVValueString";
      m_IsOAVValueStringDefault = true;
      m_OAVValueMemo = "OAVValueMemo";
      m_IsOAVValueMemoDefault = true;
      m_OAVValueBlob = "OAVValueBlob";
      m_IsOAVValueBlobDefault = true;
      m_OAVValueNumeric = "OAVValueNumeric";
      m_IsOAVValueNumericDefault = true;
      m_OAVAttributeFormula = "OAVAttributeFormula";
      m_IsOAVAttributeFormulaDefault = true;
      m_URLString = "URLString";
      m_IsURLStringDefault = true;
    }

    #region Construcción (Implementación de interfaz IPXOAVSettingsElement)
    /// <summary>
    /// Delegates to the parent through the IPXOAVSettingsElement interface.
    /// </summary>
    public PXOAVSettings Settings
    {
      get { return ((IPXOAVSettingsElement)Parent).Settings; }
    }

    public PXOAVSettings Parent
    {
      get { return m_Parent; }
      internal set { m_Parent = value; }
    }

    /// <summary>
    /// Explicit interface form that exposes the typed parent as the general settings-element type.
    /// </summary>
    IPXOAVSettingsElement IPXOAVSettingsElement.Parent
    {
      get { return Parent; }
    }
    #endregion

    /// <summary>
    /// Internal only; GetElement callers and ToString overrides elsewhere may read it.
    /// </summary>
    internal string ElementName
    {
      get { return m_ElementName; }
    }

    #region Propiedades (Implementación de interfaz IPXOAVSettingsElement)
    public string IdFirstLevel
    {
      get { return m_IdFirstLevel; }
      // Any assignment clears the default flag, even one that stores the same value, so the value
      // will be written by SaveTo.
      set { m_IdFirstLevel = value;  m_IsIdFirstLevelDefault = false; }
    }

    public string IdSubLevel
    {
      get { return m_IdSubLevel; }
      set { m_IdSubLevel = value;  m_IsIdSubLevelDefault = false; }
    }

    public string ObjectName
    {
      get { return m_ObjectName; }
      set { m_ObjectName = value;  m_IsObjectNameDefault = false; }
    }

    public string ObjectType
    {
      get { return m_ObjectType; }
      set { m_ObjectType = value;  m_IsObjectTypeDefault = false; }
    }

    public string OAVAttributeOrder
    {
      get { return m_OAVAttributeOrder; }
      set { m_OAVAttributeOrder = value;  m_IsOAVAttributeOrderDefault = false; }
    }

    public string OAVAttributeCategory
    {
      get { return m_OAVAttributeCategory; }
      set { m_OAVAttributeCategory = value;  m_IsOAVAttributeCategoryDefault = false; }
    }

    public string OAVValuesOrdered
    {
      get { return m_OAVValuesOrdered; }
      set { m_OAVValuesOrdered = value;  m_IsOAVValuesOrderedDefault = false; }
    }

    public string OAVValueString
    {
      get { return m_OAVValueString; }
      set { m_OAVValueString = value;  m_IsOAVValueStringDefault = false; }
    }

    public string OAVValueMemo
    {
      get { return m_OAVValueMemo; }
      set { m_OAVValueMemo = value;  m_IsOAVValueMemoDefault = false; }
    }

    public string OAVValueBlob
    {
      get { return m_OAVValueBlob; }
      set { m_OAVValueBlob = value;  m_IsOAVValueBlobDefault = false; }
    }

    public string OAVValueNumeric
    {
      get { return m_OAVValueNumeric; }
      set { m_OAVValueNumeric = value;  m_IsOAVValueNumericDefault = false; }
    }

    public string OAVAttributeFormula
    {
      get { return m_OAVAttributeFormula; }
      set { m_OAVAttributeFormula = value;  m_IsOAVAttributeFormulaDefault = false; }
    }

    public string URLString
    {
      get { return m_URLString; }
      set { m_URLString = value;  m_IsURLStringDefault = false; }
    }
    #endregion

    /// <summary>
    /// Replaces the whole state from a SystemDomains element: both each value and its default flag
    /// come from the element's attributes.
    /// </summary>
    internal void LoadFrom(PatternInstanceElement element)
    {
      if (element == null)
        throw new ArgumentNullException("element");

      // The Type check runs before Initialize, so a wrong element leaves the current values
      // untouched.
      if (element.Type != "SystemDomains")
        throw new PatternInstanceException(String.Format("Objects of class '{0}' can only be loaded from elements of type '{1}'", GetType().FullName, "SystemDomains"));

      Initialize();

      m_ElementName = element.Name;
      // Every field set by Initialize is overwritten here, so the attribute-name defaults from
      // Initialize only survive on objects that are never loaded.
      m_IdFirstLevel = element.Attributes.GetPropertyValue<string>("IdFirstLevel");
      m_IsIdFirstLevelDefault = element.Attributes.IsPropertyDefault("IdFirstLevel");
      m_IdSubLevel = element.Attributes.GetPropertyValue<string>("IdSubLevel");
      m_IsIdSubLevelDefault = element.Attributes.IsPropertyDefault("IdSubLevel");
      m_ObjectName = element.Attributes.GetPropertyValue<string>("ObjectName");
      m_IsObjectNameDefault = element.Attributes.IsPropertyDefault("ObjectName");
      m_ObjectType = element.Attributes.GetPropertyValue<string>("ObjectType");
      m_IsObjectTypeDefault = element.Attributes.IsPropertyDefault("ObjectType");
      m_OAVAttributeOrder = element.Attributes.GetPropertyValue<string>("OAVAttributeOrder");
      m_IsOAVAttributeOrderDefault = element.Attributes.IsPropertyDefault("OAVAttributeOrder");
      m_OAVAttributeCategory = element.Attributes.GetPropertyValue<string>("OAVAttributeCategory");
      m_IsOAVAttributeCategoryDefault = element.Attributes.IsPropertyDefault("OAVAttributeCategory");
      m_OAVValuesOrdered = element.Attributes.GetPropertyValue<string>("OAVValuesOrdered");
      m_IsOAVValuesOrderedDefault = element.Attributes.IsPropertyDefault("OAVValuesOrdered");
      m_OAVValueString = element.Attributes.GetPropertyValue<string>("OAVValueString");
      m_IsOAVValueStringDefault = element.Attributes.IsPropertyDefault("OAVValueString");
      m_OAVValueMemo = element.Attributes.GetPropertyValue<string>("OAVValueMemo");
      m_IsOAVValueMemoDefault = element.Attributes.IsPropertyDefault("OAVValueMemo");
      m_OAVValueBlob = element.Attributes.GetPropertyValue<string>("OAVValueBlob");
      m_IsOAVValueBlobDefault = element.Attributes.IsPropertyDefault("OAVValueBlob");
      m_OAVValueNumeric = element.Attributes.GetPropertyValue<string>("OAVValueNumeric");
      m_IsOAVValueNumericDefault = element.Attributes.IsPropertyDefault("OAVValueNumeric");
      m_OAVAttributeFormula = element.Attributes.GetPropertyValue<string>("OAVAttributeFormula");
      m_IsOAVAttributeFormulaDefault = element.Attributes.IsPropertyDefault("OAVAttributeFormula");
      m_URLString = element.Attributes.GetPropertyValue<string>("URLString");
      m_IsURLStringDefault = element.Attributes.IsPropertyDefault("URLString");
    }

    internal void SaveTo(PatternInstanceElement element)
    {
      if (element == null)
        throw new ArgumentNullException("element");

      if (element.Type != "SystemDomains")
        throw new PatternInstanceException(String.Format("Objects of class '{0}' can only be saved to elements of type '{1}'", GetType().FullName, "SystemDomains"));

      // Resets the target element first, so attributes not written below fall back to the
      // element's defaults rather than keeping older values.
      element.Initialize();

      // Only values changed since load or construction are written; for example, if only
      // ObjectName was assigned, only ObjectName lands in the element.
      SaveAttribute(element, "IdFirstLevel", m_IdFirstLevel, m_IsIdFirstLevelDefault);
      SaveAttribute(element, "IdSubLevel", m_IdSubLevel, m_IsIdSubLevelDefault);
      SaveAttribute(element, "ObjectName", m_ObjectName, m_IsObjectNameDefault);
      SaveAttribute(element, "ObjectType", m_ObjectType, m_IsObjectTypeDefault);
      SaveAttribute(element, "OAVAttributeOrder", m_OAVAttributeOrder, m_IsOAVAttributeOrderDefault);
      SaveAttribute(element, "OAVAttributeCategory", m_OAVAttributeCategory, m_IsOAVAttributeCategoryDefault);
      SaveAttribute(element, "OAVValuesOrdered", m_OAVValuesOrdered, m_IsOAVValuesOrderedDefault);
      SaveAttribute(element, "OAVValueString", m_OAVValueString, m_IsOAVValueStringDefault);
      SaveAttribute(element, "OAVValueMemo", m_OAVValueMemo, m_IsOAVValueMemoDefault);
      SaveAttribute(element, "OAVValueBlob", m_OAVValueBlob, m_IsOAVValueBlobDefault);
      SaveAttribute(element, "OAVValueNumeric", m_OAVValueNumeric, m_IsOAVValueNumericDefault);
      SaveAttribute(element, "OAVAttributeFormula", m_OAVAttributeFormula, m_IsOAVAttributeFormulaDefault);
      SaveAttribute(element, "URLString", m_URLString, m_IsURLStringDefault);
    }

    /// <summary>
    /// Writes one attribute when it is non-default and non-null; a null value is skipped even if
    /// its flag is false, so after element.Initialize that attribute reverts to its default.
    /// </summary>
    private void SaveAttribute(PatternInstanceElement element, string attName, object attValue, bool isAttDefault)
    {
      if (!isAttDefault && attValue != null)
        element.Attributes[attName] = attValue;
    }

    /// <summary>
    /// Copies values through the public setters, which clears every default flag in the clone;
    /// SaveTo on the clone therefore writes all thirteen non-null values. ElementName and Parent
    /// are not copied.
    /// </summary>
    public SettingsSystemDomainsElement Clone()
    {
      SettingsSystemDomainsElement clone;

      clone = new SettingsSystemDomainsElement();
      clone.IdFirstLevel = IdFirstLevel;
      clone.IdSubLevel = IdSubLevel;
      clone.ObjectName = ObjectName;
      clone.ObjectType = ObjectType;
      clone.OAVAttributeOrder = OAVAttributeOrder;
      clone.OAVAttributeCategory = OAVAttributeCategory;
      clone.OAVValuesOrdered = OAVValuesOrdered;
      clone.OAVValueString = OAVValueString;
      clone.OAVValueMemo = OAVValueMemo;
      clone.OAVValueBlob = OAVValueBlob;
      clone.OAVValueNumeric = OAVValueNumeric;
      clone.OAVAttributeFormula = OAVAttributeFormula;
      clone.URLString = URLString;
      return clone;
    }

    IPXOAVSettingsElement IPXOAVSettingsElement.Clone()
    {
      return Clone();
    }

    /// <summary>
    /// Has no children: an empty path returns this object, and any remaining segment throws naming
    /// the first one.
    /// </summary>
    internal object GetElement(List<string> path)
    {
      if (path.Count == 0)
        return this;

      string nodeName;

      nodeName = path[0];

      throw new PatternInstanceException(String.Format("Child '{0}' not found in '{1}'.", nodeName, GetType()));
    }

    /// <summary>
    /// Fixed display text, independent of the loaded element name.
    /// </summary>
    public override string ToString()
    {
      return "System Domain Names";
    }

  }

  /// <summary>
  /// Holds a single web-panel choice under the MasterPages element, stored as a reference that is
  /// resolved to the object and its name only when first read.
  /// </summary>
  public class SettingsMasterPagesElement : IPXOAVSettingsElement
  {
    protected string m_ElementName;

    /// <summary>
    /// Cached resolved object; null until set directly or resolved from m_WebPanelReference.
    /// </summary>
    private WebPanel m_WebPanel;
    /// <summary>
    /// The persisted form of the choice; LoadFrom fills only this, and SaveTo writes only this.
    /// </summary>
    private KBObjectReference m_WebPanelReference;
    /// <summary>
    /// Cached name; null until set with the object or looked up from the reference.
    /// </summary>
    private string m_WebPanelName;
    private bool m_IsWebPanelDefault;
    private PXOAVSettings m_Parent;

    public SettingsMasterPagesElement()
    {
      Initialize();
    }

    /// <summary>
    /// Clears the cached object and name together with the reference so that the lazy getters
    /// re-resolve from whatever LoadFrom reads next.
    /// </summary>
    public void Initialize()
    {
      m_ElementName = "<Unknown>";

      m_WebPanel = null;
      m_WebPanelReference = null;
      m_WebPanelName = null;
      m_IsWebPanelDefault = true;
    }

    #region Construcción (Implementación de interfaz IPXOAVSettingsElement)
    public PXOAVSettings Settings
    {
      get { return ((IPXOAVSettingsElement)Parent).Settings; }
    }

    public PXOAVSettings Parent
    {
      get { return m_Parent; }
      internal set { m_Parent = value; }
    }

    IPXOAVSettingsElement IPXOAVSettingsElement.Parent
    {
      get { return Parent; }
    }
    #endregion

    internal string ElementName
    {
      get { return m_ElementName; }
    }

    #region Propiedades (Implementación de interfaz IPXOAVSettingsElement)
    /// <summary>
    /// Getter resolves the reference against Settings.Model on first read and caches it, so it
    /// needs a Parent. Setter stores the object, builds a new reference and name from it (or nulls
    /// both), and clears the default flag.
    /// </summary>
    public WebPanel WebPanel
    {
      get 
      {
        if (m_WebPanel == null && m_WebPanelReference != null)
          m_WebPanel = (WebPanel)m_WebPanelReference.GetKBObject(this.Settings.Model);

        return m_WebPanel; 
      }
      set
      {
        m_WebPanel = value;
        m_WebPanelReference = (value != null) ? new KBObjectReference(value) : null;
        m_WebPanelName = (value != null) ? value.Name : null;
        m_IsWebPanelDefault = false;
      }
    }

    /// <summary>
    /// Read-only; after a load, the first read asks the reference for the name through
    /// Settings.Model and caches it, without loading the object itself.
    /// </summary>
    public string WebPanelName
    {
      get
      {
        if (m_WebPanelName == null && m_WebPanelReference != null)
          m_WebPanelName = m_WebPanelReference.GetName(this.Settings.Model);

        return m_WebPanelName;
      }
    }
    #endregion

    /// <summary>
    /// Reads the stored reference from a MasterPages element; the object and name stay unresolved
    /// until WebPanel or WebPanelName is read.
    /// </summary>
    internal void LoadFrom(PatternInstanceElement element)
    {
      if (element == null)
        throw new ArgumentNullException("element");

      if (element.Type != "MasterPages")
        throw new PatternInstanceException(String.Format("Objects of class '{0}' can only be loaded from elements of type '{1}'", GetType().FullName, "MasterPages"));

      Initialize();

      m_ElementName = element.Name;
      m_WebPanelReference = element.Attributes.GetPropertyValue<KBObjectReference>("WebPanelReference");
      // The default flag is read from the attribute named WebPanel, while the value comes from
      // WebPanelReference.
      m_IsWebPanelDefault = element.Attributes.IsPropertyDefault("WebPanel");
    }

    internal void SaveTo(PatternInstanceElement element)
    {
      if (element == null)
        throw new ArgumentNullException("element");

      if (element.Type != "MasterPages")
        throw new PatternInstanceException(String.Format("Objects of class '{0}' can only be saved to elements of type '{1}'", GetType().FullName, "MasterPages"));

      // After the reset, only the reference is written, and only when it is non-default and
      // non-null; assigning null to WebPanel therefore leaves the element at its default.
      element.Initialize();

      SaveAttribute(element, "WebPanelReference", m_WebPanelReference, m_IsWebPanelDefault);
    }

    private void SaveAttribute(PatternInstanceElement element, string attName, object attValue, bool isAttDefault)
    {
      if (!isAttDefault && attValue != null)
        element.Attributes[attName] = attValue;
    }

    /// <summary>
    /// Reads WebPanel, which may resolve the reference through Settings, so the source needs a
    /// Parent; the clone's setter then marks the value as non-default.
    /// </summary>
    public SettingsMasterPagesElement Clone()
    {
      SettingsMasterPagesElement clone;

      clone = new SettingsMasterPagesElement();
      clone.WebPanel = this.WebPanel; // Es una referencia, no importa que sea la misma
      return clone;
    }

    IPXOAVSettingsElement IPXOAVSettingsElement.Clone()
    {
      return Clone();
    }

    internal object GetElement(List<string> path)
    {
      if (path.Count == 0)
        return this;

      string nodeName;

      nodeName = path[0];

      throw new PatternInstanceException(String.Format("Child '{0}' not found in '{1}'.", nodeName, GetType()));
    }

    public override string ToString()
    {
      return "MasterPages";
    }

  }

  /// <summary>
  /// Groups three action settings, Enter, Cancel and Blob, each held as its own
  /// SettingsActionElement whose Parent points back here.
  /// </summary>
  public class SettingsStandardActionsElement : IPXOAVSettingsElement
  {
    protected string m_ElementName;

    private SettingsActionElement m_Enter;
    private SettingsActionElement m_Cancel;
    private SettingsActionElement m_Blob;
    private PXOAVSettings m_Parent;

    public SettingsStandardActionsElement()
    {
      Initialize();
    }

    /// <summary>
    /// Creates fresh default actions with Parent set to this object, so after construction or the
    /// start of LoadFrom none of the three is null.
    /// </summary>
    public void Initialize()
    {
      m_ElementName = "<Unknown>";

      m_Enter = new SettingsActionElement();
      m_Enter.Parent = this;
      m_Cancel = new SettingsActionElement();
      m_Cancel.Parent = this;
      m_Blob = new SettingsActionElement();
      m_Blob.Parent = this;
    }

    #region Construcción (Implementación de interfaz IPXOAVSettingsElement)
    public PXOAVSettings Settings
    {
      get { return ((IPXOAVSettingsElement)Parent).Settings; }
    }

    public PXOAVSettings Parent
    {
      get { return m_Parent; }
      internal set { m_Parent = value; }
    }

    IPXOAVSettingsElement IPXOAVSettingsElement.Parent
    {
      get { return Parent; }
    }
    #endregion

    internal string ElementName
    {
      get { return m_ElementName; }
    }

    #region Propiedades (Implementación de interfaz IPXOAVSettingsElement)
    /// <summary>
    /// Setter rejects null and takes over the given action by repointing its Parent here; the
    /// Cancel and Blob setters follow the same rule.
    /// </summary>
    public SettingsActionElement Enter 
    {
      get { return m_Enter; }
      set 
      { 
        if (value == null)
          throw new ArgumentNullException("value");
        m_Enter = value;
        m_Enter.Parent = this; 
      }
    }

    public SettingsActionElement Cancel
    {
      get { return m_Cancel; }
      set
      {
        if (value == null)
          throw new ArgumentNullException("value");
        m_Cancel = value;
        m_Cancel.Parent = this;
      }
    }

    public SettingsActionElement Blob
    {
      get { return m_Blob; }
      set
      {
        if (value == null)
          throw new ArgumentNullException("value");
        m_Blob = value;
        m_Blob.Parent = this;
      }
    }

    #endregion

    /// <summary>
    /// Loads each child element into a new action and installs it through the setter, which also
    /// sets its Parent.
    /// </summary>
    internal void LoadFrom(PatternInstanceElement element)
    {
      if (element == null)
        throw new ArgumentNullException("element");

      if (element.Type != "StandardActions")
        throw new PatternInstanceException(String.Format("Objects of class '{0}' can only be loaded from elements of type '{1}'", GetType().FullName, "StandardActions"));

      Initialize();

      m_ElementName = element.Name;
      // Children are matched by Name; unknown names are ignored, a missing child leaves the
      // default from Initialize, and a repeated name makes the later child win.
      foreach (PatternInstanceElement elementChild in element.Children)
      {
        switch (elementChild.Name)
        {
          case "Enter":
            SettingsActionElement objEnter;
            objEnter = new SettingsActionElement();
            objEnter.LoadFrom(elementChild);
            this.Enter = objEnter;
            break;
          case "Cancel":
            SettingsActionElement objCancel;
            objCancel = new SettingsActionElement();
            objCancel.LoadFrom(elementChild);
            this.Cancel = objCancel;
            break;
          case "Blob":
            SettingsActionElement objBlob;
            objBlob = new SettingsActionElement();
            objBlob.LoadFrom(elementChild);
            this.Blob = objBlob;
            break;
        }
      }
    }

    /// <summary>
    /// Writes each action into the same-named child of the element; each action's SaveTo requires
    /// that child's Type to be Action, or it throws.
    /// </summary>
    internal void SaveTo(PatternInstanceElement element)
    {
      if (element == null)
        throw new ArgumentNullException("element");

      if (element.Type != "StandardActions")
        throw new PatternInstanceException(String.Format("Objects of class '{0}' can only be saved to elements of type '{1}'", GetType().FullName, "StandardActions"));

      element.Initialize();

      if (m_Enter != null)
      {
        // The Children indexer looks the child up by the name "Enter"; Cancel and Blob use their
        // own names the same way.
        PatternInstanceElement objEnter = element.Children["Enter"];
        m_Enter.SaveTo(objEnter);
      }
      if (m_Cancel != null)
      {
        PatternInstanceElement objCancel = element.Children["Cancel"];
        m_Cancel.SaveTo(objCancel);
      }
      if (m_Blob != null)
      {
        PatternInstanceElement objBlob = element.Children["Blob"];
        m_Blob.SaveTo(objBlob);
      }
    }

    private void SaveAttribute(PatternInstanceElement element, string attName, object attValue, bool isAttDefault)
    {
      if (!isAttDefault && attValue != null)
        element.Attributes[attName] = attValue;
    }

    /// <summary>
    /// Deep copy: each action is cloned, so later changes to the clone's actions do not reach this
    /// object's actions.
    /// </summary>
    public SettingsStandardActionsElement Clone()
    {
      SettingsStandardActionsElement clone;

      clone = new SettingsStandardActionsElement();
      clone.Enter = this.Enter.Clone();
      clone.Cancel = this.Cancel.Clone();
      clone.Blob = this.Blob.Clone();
      return clone;
    }

    IPXOAVSettingsElement IPXOAVSettingsElement.Clone()
    {
      return Clone();
    }

    /// <summary>
    /// Walks one level: the first path segment picks Enter, Cancel or Blob, and the rest of the
    /// path is passed to that action; any other name throws.
    /// </summary>
    internal object GetElement(List<string> path)
    {
      if (path.Count == 0)
        return this;

      string nodeName;
      int nodeIndex;

      // Splits the segment into a name and an index; only the name is used here.
      PXOAVSettings.ParseChildPath(path[0], out nodeName, out nodeIndex);

      // Removes the consumed segment from the caller's own list before recursing; e.g. a path
      // whose only segment names Cancel is left empty, so Cancel.GetElement returns the Cancel
      // action itself.
      path.RemoveAt(0);

      switch (nodeName)
      {
        case "Enter":
          if (this.Enter != null)
            return this.Enter.GetElement(path);
          break;
        case "Cancel":
          if (this.Cancel != null)
            return this.Cancel.GetElement(path);
          break;
        case "Blob":
          if (this.Blob != null)
            return this.Blob.GetElement(path);
          break;
        default:
          throw new PatternInstanceException(String.Format("Child '{0}' not found in '{1}'.", nodeName, GetType()));
      }
      return null;
    }

    public override string ToString()
    {
      return "StandardActions";
    }

  }

  /// <summary>
  /// One action's display settings, loaded from and saved to an element of Type Action; its parent
  /// is a SettingsStandardActionsElement, through which Settings is reached.
  /// </summary>
  public class SettingsActionElement : IPXOAVSettingsElement
  {
    protected string m_ElementName;

    private string m_Caption;
    private bool m_IsCaptionDefault;

    private string m_Tooltip;
    private bool m_IsTooltipDefault;

    private string m_Image;
    private bool m_IsImageDefault;

    private string m_DisabledImage;
    private bool m_IsDisabledImageDefault;

    /// <summary>
    /// Boolean settings use the same default-flag scheme as the strings; boxed for saving, they are
    /// never null, so they are written whenever their flag is false.
    /// </summary>
    private bool m_DefaultMode;
    private bool m_IsDefaultModeDefault;

    private string m_ButtonClass;
    private bool m_IsButtonClassDefault;

    private bool m_PreProgrammed;
    private bool m_IsPreProgrammedDefault;
    private SettingsStandardActionsElement m_Parent;

    public SettingsActionElement()
    {
      Initialize();
    }

    /// <summary>
    /// Defaults are empty strings and true for both booleans, all marked default.
    /// </summary>
    public void Initialize()
    {
      m_ElementName = "<Unknown>";

      m_Caption = "";
      m_IsCaptionDefault = true;
      m_Tooltip = "";
      m_IsTooltipDefault = true;
      m_Image = "";
      m_IsImageDefault = true;
      m_DisabledImage = "";
      m_IsDisabledImageDefault = true;
      m_DefaultMode = true;
      m_IsDefaultModeDefault = true;
      m_ButtonClass = "";
      m_IsButtonClassDefault = true;
      m_PreProgrammed = true;
      m_IsPreProgrammedDefault = true;
    }

    #region Construcción (Implementación de interfaz IPXOAVSettingsElement)
    public PXOAVSettings Settings
    {
      get { return ((IPXOAVSettingsElement)Parent).Settings; }
    }

    /// <summary>
    /// Typed parent is the standard-actions group rather than PXOAVSettings, so Settings goes
    /// through the group to the root.
    /// </summary>
    public SettingsStandardActionsElement Parent
    {
      get { return m_Parent; }
      internal set { m_Parent = value; }
    }

    IPXOAVSettingsElement IPXOAVSettingsElement.Parent
    {
      get { return Parent; }
    }
    #endregion

    internal string ElementName
    {
      get { return m_ElementName; }
    }

    #region Propiedades (Implementación de interfaz IPXOAVSettingsElement)
    public string Caption
    {
      get { return m_Caption; }
      set { m_Caption = value;  m_IsCaptionDefault = false; }
    }

    public string Tooltip
    {
      get { return m_Tooltip; }
      set { m_Tooltip = value;  m_IsTooltipDefault = false; }
    }

    public string Image
    {
      get { return m_Image; }
      set { m_Image = value;  m_IsImageDefault = false; }
    }

    public string DisabledImage
    {
      get { return m_DisabledImage; }
      set { m_DisabledImage = value;  m_IsDisabledImageDefault = false; }
    }

    public bool DefaultMode
    {
      get { return m_DefaultMode; }
      set { m_DefaultMode = value;  m_IsDefaultModeDefault = false; }
    }

    public string ButtonClass
    {
      get { return m_ButtonClass; }
      set { m_ButtonClass = value;  m_IsButtonClassDefault = false; }
    }

    public bool PreProgrammed
    {
      get { return m_PreProgrammed; }
      set { m_PreProgrammed = value;  m_IsPreProgrammedDefault = false; }
    }

    #endregion

    /// <summary>
    /// Replaces all seven values and their flags from an Action element; the booleans are read as
    /// bool values.
    /// </summary>
    internal void LoadFrom(PatternInstanceElement element)
    {
      if (element == null)
        throw new ArgumentNullException("element");

      if (element.Type != "Action")
        throw new PatternInstanceException(String.Format("Objects of class '{0}' can only be loaded from elements of type '{1}'", GetType().FullName, "Action"));

      Initialize();

      m_ElementName = element.Name;
      m_Caption = element.Attributes.GetPropertyValue<string>("Caption");
      m_IsCaptionDefault = element.Attributes.IsPropertyDefault("Caption");
      m_Tooltip = element.Attributes.GetPropertyValue<string>("Tooltip");
      m_IsTooltipDefault = element.Attributes.IsPropertyDefault("Tooltip");
      m_Image = element.Attributes.GetPropertyValue<string>("Image");
      m_IsImageDefault = element.Attributes.IsPropertyDefault("Image");
      m_DisabledImage = element.Attributes.GetPropertyValue<string>("DisabledImage");
      m_IsDisabledImageDefault = element.Attributes.IsPropertyDefault("DisabledImage");
      m_DefaultMode = element.Attributes.GetPropertyValue<bool>("DefaultMode");
      m_IsDefaultModeDefault = element.Attributes.IsPropertyDefault("DefaultMode");
      m_ButtonClass = element.Attributes.GetPropertyValue<string>("ButtonClass");
      m_IsButtonClassDefault = element.Attributes.IsPropertyDefault("ButtonClass");
      m_PreProgrammed = element.Attributes.GetPropertyValue<bool>("PreProgrammed");
      m_IsPreProgrammedDefault = element.Attributes.IsPropertyDefault("PreProgrammed");
    }

    /// <summary>
    /// After resetting the element, writes only the values changed since load or construction; e.g.
    /// setting PreProgrammed to false writes PreProgrammed=false and leaves the other six at the
    /// element's defaults.
    /// </summary>
    internal void SaveTo(PatternInstanceElement element)
    {
      if (element == null)
        throw new ArgumentNullException("element");

      if (element.Type != "Action")
        throw new PatternInstanceException(String.Format("Objects of class '{0}' can only be saved to elements of type '{1}'", GetType().FullName, "Action"));

      element.Initialize();

      SaveAttribute(element, "Caption", m_Caption, m_IsCaptionDefault);
      SaveAttribute(element, "Tooltip", m_Tooltip, m_IsTooltipDefault);
      SaveAttribute(element, "Image", m_Image, m_IsImageDefault);
      SaveAttribute(element, "DisabledImage", m_DisabledImage, m_IsDisabledImageDefault);
      SaveAttribute(element, "DefaultMode", m_DefaultMode, m_IsDefaultModeDefault);
      SaveAttribute(element, "ButtonClass", m_ButtonClass, m_IsButtonClassDefault);
      SaveAttribute(element, "PreProgrammed", m_PreProgrammed, m_IsPreProgrammedDefault);
    }

    private void SaveAttribute(PatternInstanceElement element, string attName, object attValue, bool isAttDefault)
    {
      if (!isAttDefault && attValue != null)
        element.Attributes[attName] = attValue;
    }

    /// <summary>
    /// Setters clear every default flag in the copy, so saving the clone writes all seven values;
    /// ElementName and Parent are not copied.
    /// </summary>
    public SettingsActionElement Clone()
    {
      SettingsActionElement clone;

      clone = new SettingsActionElement();
      clone.Caption = Caption;
      clone.Tooltip = Tooltip;
      clone.Image = Image;
      clone.DisabledImage = DisabledImage;
      clone.DefaultMode = DefaultMode;
      clone.ButtonClass = ButtonClass;
      clone.PreProgrammed = PreProgrammed;
      return clone;
    }

    IPXOAVSettingsElement IPXOAVSettingsElement.Clone()
    {
      return Clone();
    }

    /// <summary>
    /// Leaf node: an empty path returns this, and any remaining segment throws.
    /// </summary>
    internal object GetElement(List<string> path)
    {
      if (path.Count == 0)
        return this;

      string nodeName;

      nodeName = path[0];

      throw new PatternInstanceException(String.Format("Child '{0}' not found in '{1}'.", nodeName, GetType()));
    }

    /// <summary>
    /// Shows the loaded element name, for example Enter, or "&lt;Unknown&gt;" before LoadFrom and
    /// on clones.
    /// </summary>
    public override string ToString()
    {
      return String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", ElementName);
    }

  }

}
