/*
 * Keeps a settings group of fourteen string templates, each paired with a flag that records
 * whether the value is still the built-in default. Initialize sets every template to its default
 * and every flag to true, and each public setter clears the matching flag. LoadFrom fills values
 * and flags from a pattern instance element of type "Prefixs". SaveTo writes back only values
 * whose flag is false and that are not null, so defaults stay implicit in the stored element.
 * Parent links the group to its owning PXOAVSettings, and Settings is reached through that parent.
 */
using System;
using System.Collections.Generic;

namespace SyriVia.Patterns.PXOAV {
	public class SettingsPrefixsElement : IPXOAVSettingsElement {

		/// <summary>
		/// Stays "&lt;Unknown&gt;" until LoadFrom copies the element's name; neither SaveTo nor
		/// Clone carries it, so a clone reports "&lt;Unknown&gt;".
		/// </summary>
		protected string m_ElementName;

		/// <summary>
		/// Every template field below has an Is...Default companion that starts true, becomes false
		/// through the setter or LoadFrom, and makes SaveTo skip the value while it is true.
		/// </summary>
		private string m_WebPanel;
		private bool m_IsWebPanelDefault;

		private string m_Component;
		private bool m_IsComponentDefault;

		private string m_Add;
		private bool m_IsAddDefault;

		private string m_Update;
		private bool m_IsUpdateDefault;

		private string m_Delete;
		private bool m_IsDeleteDefault;

		private string m_Move;
		private bool m_IsMoveDefault;

		private string m_Return;
		private bool m_IsReturnDefault;

		private string m_Validate;
		private bool m_IsValidateDefault;

		private string m_Process;
		private bool m_IsProcessDefault;

		private string m_PXWorkWith;
		private bool m_IsPXWorkWithDefault;

		private string m_PXParameterRequest;
		private bool m_IsPXParameterRequestDefault;

		private string m_PXFlowController;
		private bool m_IsPXFlowControllerDefault;

		private string m_PXPRSmartDevice;
		private bool m_IsPXPRSmartDeviceDefault;

		private string m_PXFCSmartDevice;
		private bool m_IsPXFCSmartDeviceDefault;

		/// <summary>
		/// Set only through the internal Parent setter, so it is null for a freshly constructed or
		/// cloned object.
		/// </summary>
		private PXOAVSettings m_Parent;

		public SettingsPrefixsElement()
		{
			Initialize();
		}

		/// <summary>
		/// Public, so callers can use it too, but any edited values and the loaded ElementName are
		/// lost when it runs; LoadFrom calls it before reading so that no earlier state survives.
		/// </summary>
		public void Initialize()
		{
			m_ElementName = "<Unknown>";

			m_WebPanel = "Wb<Object>";
			m_IsWebPanelDefault = true;

			m_Component = "Cm<Object>";
			m_IsComponentDefault = true;

			m_Add = "Add<Object>";
			m_IsAddDefault = true;

			m_Update = "Upd<Object>";
			m_IsUpdateDefault = true;

			m_Delete = "Dlt<Object>";
			m_IsDeleteDefault = true;

			m_Move = "Mov<Object>";
			m_IsMoveDefault = true;

			m_Return = "Ret<Object>";
			m_IsReturnDefault = true;

			m_Validate = "Val<Object>";
			m_IsValidateDefault = true;

			m_Process = "Prc<Object>";
			m_IsProcessDefault = true;

			m_PXWorkWith = "PXWorkWith<Object>";
			m_IsPXWorkWithDefault = true;

			m_PXParameterRequest = "PXParameterRequest<Object>";
			m_IsPXParameterRequestDefault = true;

			m_PXFlowController = "PXFlowController<Object>";
			m_IsPXFlowControllerDefault = true;

			m_PXPRSmartDevice = "SDPanel<Object>";
			m_IsPXPRSmartDeviceDefault = true;

			m_PXFCSmartDevice = "SDCtl<Object>";
			m_IsPXFCSmartDeviceDefault = true;

		}

		public SyriVia.Patterns.PXOAV.PXOAVSettings Settings
		{
			get
			{
				// Requires Parent to have been attached first; with a null parent the cast
				// succeeds but the member access throws a NullReferenceException.
				return ((IPXOAVSettingsElement)this.Parent).Settings;
			}			
		}

		public PXOAVSettings Parent {
			get {
				return m_Parent;
			}
			// Internal, so only code in this assembly can attach the group to its owner.
			internal set {
				m_Parent = value;
			}
		}
		/// <summary>
		/// Explicit interface member that returns the same parent, typed as the interface, for code
		/// working through IPXOAVSettingsElement.
		/// </summary>
		IPXOAVSettingsElement IPXOAVSettingsElement.Parent {
			get {
				return this.Parent;
			}
		}
		internal string ElementName {
			get {
				return m_ElementName;
			}
		}
		public string WebPanel {
			get {
				return m_WebPanel;
			}
			// The flag is cleared even when the assigned value equals the default, so explicitly
			// setting "Wb<Object>" still makes SaveTo write it; the other setters follow the same
			// rule.
			set {
				m_WebPanel = value;
				m_IsWebPanelDefault = false;
			}
		}
		public string Component {
			get {
				return m_Component;
			}
			set {
				m_Component = value;
				m_IsComponentDefault = false;
			}
		}
		public string Add {
			get {
				return m_Add;
			}
			set {
				m_Add = value;
				m_IsAddDefault = false;
			}
		}
		public string Update {
			get {
				return m_Update;
			}
			set {
				m_Update = value;
				m_IsUpdateDefault = false;
			}
		}
		public string Delete {
			get {
				return m_Delete;
			}
			set {
				m_Delete = value;
				m_IsDeleteDefault = false;
			}
		}
		public string Move {
			get {
				return m_Move;
			}
			set {
				m_Move = value;
				m_IsMoveDefault = false;
			}
		}
		public string Return {
			get {
				return m_Return;
			}
			set {
				m_Return = value;
				m_IsReturnDefault = false;
			}
		}
		public string Validate {
			get {
				return m_Validate;
			}
			set {
				m_Validate = value;
				m_IsValidateDefault = false;
			}
		}
		public string Process {
			get {
				return m_Process;
			}
			set {
				m_Process = value;
				m_IsProcessDefault = false;
			}
		}

		public string PXWorkWith {
			get {
				return m_PXWorkWith;
			}
			set {
				m_PXWorkWith = value;
				m_IsPXWorkWithDefault = false;
			}
		}

		public string PXParameterRequest {
			get {
				return m_PXParameterRequest;
			}
			set {
				m_PXParameterRequest = value;
				m_IsPXParameterRequestDefault = false;
			}
		}
		public string PXFlowController {
			get {
				return m_PXFlowController;
			}
			set {
				m_PXFlowController = value;
				m_IsPXFlowControllerDefault = false;
			}
		}
		public string PXPRSmartDevice {
			get {
				return m_PXPRSmartDevice;
			}
			set {
				m_PXPRSmartDevice = value;
				m_IsPXPRSmartDeviceDefault = false;
			}
		}
		public string PXFCSmartDevice {
			get {
				return m_PXFCSmartDevice;
			}
			set {
				m_PXFCSmartDevice = value;
				m_IsPXFCSmartDeviceDefault = false;
			}
		}

		/// <summary>
		/// Rejects null input and any element whose Type differs from "Prefixs", then replaces
		/// every field with what the element holds.
		/// </summary>
		internal void LoadFrom(Artech.Packages.Patterns.Objects.PatternInstanceElement element)
		{
			if (element == null) {
				throw new ArgumentNullException("element");
			}
			// An exact, case-sensitive string comparison; "prefixs" would be rejected.
			if (element.Type != "Prefixs") {
				throw new Artech.Packages.Patterns.PatternInstanceException(string.Format("Objects of class '{0}' can only be loaded from elements of type '{1}'", this.GetType().FullName, "Prefixs"));
			}

			// All fields are reset first, so after a successful load the object holds only what
			// this element supplied.
			this.Initialize();

			m_ElementName = element.Name;

			// The value and its default flag are read independently for each attribute, so a value
			// present in the element can still be marked as default if the attributes report it
			// so.
			m_WebPanel = element.Attributes.GetPropertyValue<string>("WebPanel");
			m_IsWebPanelDefault = element.Attributes.IsPropertyDefault("WebPanel");
			m_Component = element.Attributes.GetPropertyValue<string>("Component");
			m_IsComponentDefault = element.Attributes.IsPropertyDefault("Component");
			m_Add = element.Attributes.GetPropertyValue<string>("Add");
			m_IsAddDefault = element.Attributes.IsPropertyDefault("Add");
			m_Update = element.Attributes.GetPropertyValue<string>("Update");
			m_IsUpdateDefault = element.Attributes.IsPropertyDefault("Update");
			m_Delete = element.Attributes.GetPropertyValue<string>("Delete");
			m_IsDeleteDefault = element.Attributes.IsPropertyDefault("Delete");
			m_Move = element.Attributes.GetPropertyValue<string>("Move");
			m_IsMoveDefault = element.Attributes.IsPropertyDefault("Move");
			m_Return = element.Attributes.GetPropertyValue<string>("Return");
			m_IsReturnDefault = element.Attributes.IsPropertyDefault("Return");
			m_Validate = element.Attributes.GetPropertyValue<string>("Validate");
			m_IsValidateDefault = element.Attributes.IsPropertyDefault("Validate");
			m_Process = element.Attributes.GetPropertyValue<string>("Process");
			m_IsProcessDefault = element.Attributes.IsPropertyDefault("Process");

			m_PXWorkWith = element.Attributes.GetPropertyValue<string>("PXWorkWith");
			m_IsPXWorkWithDefault = element.Attributes.IsPropertyDefault("PXWorkWith");
			m_PXParameterRequest = element.Attributes.GetPropertyValue<string>("PXParameterRequest");
			m_IsPXParameterRequestDefault = element.Attributes.IsPropertyDefault("PXParameterRequest");
			m_PXFlowController = element.Attributes.GetPropertyValue<string>("PXFlowController");
			m_IsPXFlowControllerDefault = element.Attributes.IsPropertyDefault("PXFlowController");
			m_PXPRSmartDevice = element.Attributes.GetPropertyValue<string>("PXPRSmartDevice");
			m_IsPXPRSmartDeviceDefault = element.Attributes.IsPropertyDefault("PXPRSmartDevice");
			m_PXFCSmartDevice = element.Attributes.GetPropertyValue<string>("PXFCSmartDevice");
			m_IsPXFCSmartDeviceDefault = element.Attributes.IsPropertyDefault("PXFCSmartDevice");

		}

		/// <summary>
		/// Mirrors LoadFrom's null and type checks. ElementName and Parent are not written, only
		/// the fourteen templates.
		/// </summary>
		internal void SaveTo(Artech.Packages.Patterns.Objects.PatternInstanceElement element)
		{
			if (element == null) {
				throw new ArgumentNullException("element");
			}
			if (element.Type != "Prefixs") {
				throw new Artech.Packages.Patterns.PatternInstanceException(string.Format("Objects of class '{0}' can only be saved to elements of type '{1}'", this.GetType().FullName, "Prefixs"));
			}

			// Initializing comes before the writes; SaveAttribute only assigns and never removes,
			// so what a skipped setting leaves on the element is decided by this call, not by this
			// object.
			element.Initialize();

			SaveAttribute(element, "WebPanel", m_WebPanel, m_IsWebPanelDefault);
			SaveAttribute(element, "Component", m_Component, m_IsComponentDefault);
			SaveAttribute(element, "Add", m_Add, m_IsAddDefault);
			SaveAttribute(element, "Update", m_Update, m_IsUpdateDefault);
			SaveAttribute(element, "Delete", m_Delete, m_IsDeleteDefault);
			SaveAttribute(element, "Move", m_Move, m_IsMoveDefault);
			SaveAttribute(element, "Return", m_Return, m_IsReturnDefault);
			SaveAttribute(element, "Validate", m_Validate, m_IsValidateDefault);
			SaveAttribute(element, "Process", m_Process, m_IsProcessDefault);

			SaveAttribute(element, "PXWorkWith", m_PXWorkWith, m_IsPXWorkWithDefault);
			SaveAttribute(element, "PXParameterRequest", m_PXParameterRequest, m_IsPXParameterRequestDefault);
			SaveAttribute(element, "PXFlowController", m_PXFlowController, m_IsPXFlowControllerDefault);
			SaveAttribute(element, "PXPRSmartDevice", m_PXPRSmartDevice, m_IsPXPRSmartDeviceDefault);
			SaveAttribute(element, "PXFCSmartDevice", m_PXFCSmartDevice, m_IsPXFCSmartDeviceDefault);


		}

		/// <summary>
		/// Writes one attribute only when it is not marked default and is non-null. Example: a
		/// fresh object saves nothing for WebPanel; after WebPanel = "Web" it writes "Web"; after
		/// WebPanel = null the flag is false but nothing is written.
		/// </summary>
		private void SaveAttribute(Artech.Packages.Patterns.Objects.PatternInstanceElement element, string attName, object attValue, bool isAttDefault)
		{
			if (!isAttDefault && (attValue != null)) {
				element.Attributes[attName] = attValue;
			}
		}

		/// <summary>
		/// Copies through the public setters, so every flag in the clone becomes false even where
		/// the original still held defaults; saving the clone therefore writes all fourteen
		/// non-null values. Parent and ElementName are not copied.
		/// </summary>
		public SettingsPrefixsElement Clone()
		{
			SettingsPrefixsElement clone = new SettingsPrefixsElement();
			clone.WebPanel = this.WebPanel;
			clone.Component = this.Component;
			clone.Add = this.Add;
			clone.Update = this.Update;
			clone.Delete = this.Delete;
			clone.Move = this.Move;
			clone.Return = this.Return;
			clone.Validate = this.Validate;
			clone.Process = this.Process;
			clone.PXWorkWith = this.PXWorkWith;
			clone.PXParameterRequest = this.PXParameterRequest;
			clone.PXFlowController = this.PXFlowController;
			clone.PXPRSmartDevice = this.PXPRSmartDevice;
			clone.PXFCSmartDevice = this.PXFCSmartDevice;
			return clone;
		}

		/// <summary>
		/// Explicit interface member that forwards to the typed Clone above.
		/// </summary>
		IPXOAVSettingsElement IPXOAVSettingsElement.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Resolves a child path inside this group. An empty path names the group itself; the group
		/// has no children, so any non-empty path throws, quoting the first name in the message.
		/// </summary>
		internal object GetElement(List<string> path)
		{
			if (path.Count == 0) {
				return this;
			}

			string childName = path[0];
			throw new Artech.Packages.Patterns.PatternInstanceException(string.Format("Child '{0}' not found in '{1}'.", childName, this.GetType()));
		}

		/// <summary>
		/// Returns the fixed element type rather than ElementName, so every instance prints the
		/// same text.
		/// </summary>
		public override string ToString()
		{
			return "Prefixs";
		}
	}
}
