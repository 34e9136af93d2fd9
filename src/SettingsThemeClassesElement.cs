/*
 * Holds the style-class names (27 strings and one integer) for a "ThemeClasses" pattern instance
 * element, each paired with a flag that records whether the value is still the built-in default.
 * LoadFrom resets the object with Initialize and then copies every value and its default flag from
 * the element's attributes. SaveTo writes back only the values whose flag is false and which are
 * non-null, so defaults stay implicit in the stored element. Each property setter clears its
 * field's flag, which is how an edited value becomes eligible for saving. Parent is assigned only
 * from inside the assembly, and Settings is reached through it.
 */
namespace SyriVia.Patterns.PXOAV
{
	using System;
	using System.Collections.Generic;

	using Artech.Common;
	using Artech.Common.Util;
	using Artech.Common.Helpers;
	using Artech.Common.Properties;
	using Artech.Architecture.Common.Descriptors;
	using Artech.Architecture.BL.Framework;
	using Artech.Packages.Patterns;
	using Artech.Packages.Patterns.Objects;

	/// <summary>
	/// Settings element for one "ThemeClasses" node, exposed through IPXOAVSettingsElement so
	/// generic settings code can clone it and walk to its parent.
	/// </summary>
	public class SettingsThemeClassesElement: IPXOAVSettingsElement 
	{
		/// <summary>
		/// Placeholder name until LoadFrom copies element.Name into it. SaveTo never writes it
		/// back, and Clone does not copy it, so a clone reports "&lt;Unknown&gt;".
		/// </summary>
		protected string m_ElementName = "<Unknown>";

		/// <summary>
		/// Each value field below is followed by an Is…Default flag. True means the value came from
		/// the defaults or was loaded as a default. SaveAttribute skips any field whose flag is
		/// true, so the flag, not the value, decides what is persisted.
		/// </summary>
		private string m_TabAttribute = "TabAttribute";
		private bool m_IsTabAttributeDefault = true;
		private string m_Label = "Label";
		private bool m_IsLabelDefault = true;
		private string m_TabLabel = "TabLabel";
		private bool m_IsTabLabelDefault = true;
		private string m_MemoAttribute = "MemoAttribute";
		private bool m_IsMemoAttributeDefault = true;
		private string m_TabMemoAttribute = "TabMemoAttribute";
		private bool m_IsTabMemoAttributeDefault = true;
		private string m_CheckBoxText = "CheckBoxText";
		private bool m_IsCheckBoxTextDefault = true;
		private string m_CheckBox = "CheckBox";
		private bool m_IsCheckBoxDefault = true;
		private string m_TabCheckBox = "TabCheckBox";
		private bool m_IsTabCheckBoxDefault = true;
		/// <summary>
		/// The field is ComboBox, but its default text is "Attribute". Likewise m_TabComboBox
		/// defaults to the same text as m_TabAttribute. They are still separate fields stored under
		/// their own attribute keys.
		/// </summary>
		private string m_ComboBox = "Attribute";
		private bool m_IsComboBoxDefault = true;
		private string m_TabComboBox = "TabAttribute";
		private bool m_IsTabComboBoxDefault = true;
		private string m_RadioButton = "RadioButton";
		private bool m_IsRadioButtonDefault = true;
		private string m_TabRadioButton = "TabRadioButton";
		private bool m_IsTabRadioButtonDefault = true;
		private string m_DataBottomTable = "data_bottom_table";
		private bool m_IsDataBottomTableDefault = true;
		private string m_DataBottomCellLeft = "data_bottom_cell_left";
		private bool m_IsDataBottomCellLeftDefault = true;
		private string m_DataBottomCellRight = "data_bottom_cell_right";
		private bool m_IsDataBottomCellRightDefault = true;
		private string m_DataFormCellCategory = "data_form_cell_category";
		private bool m_IsDataFormCellCategoryDefault = true;
		private string m_DataCategoryText = "data_category_text";
		private bool m_IsDataCategoryTextDefault = true;
		/// <summary>
		/// The default text "TabCategoryText" differs from the attribute key "TabDataCategoryText"
		/// that LoadFrom and SaveTo use for this field.
		/// </summary>
		private string m_TabDataCategoryText = "TabCategoryText";
		private bool m_IsTabDataCategoryTextDefault = true;
		private string m_DataFormCellLabel = "data_form_cell_label";
		private bool m_IsDataFormCellLabelDefault = true;
		private string m_DataFormCellAttribute = "data_form_cell_attribute";
		private bool m_IsDataFormCellAttributeDefault = true;
		private string m_PgmName = "data_pgmname_text";
		private bool m_IsPgmNameDefault = true;
		/// <summary>
		/// This is the only integer setting. When saved it is boxed to object, so the null test in
		/// SaveAttribute never filters it out.
		/// </summary>
		private int m_BigButtonLength = 10;
		private bool m_IsBigButtonLengthDefault = true;
		private string m_Button = "ActionButtons";
		private bool m_IsButtonDefault = true;
		private string m_BigButton = "BigButton";
		private bool m_IsBigButtonDefault = true;
		private string m_ButtonsTable = "buttons_table";
		private bool m_IsButtonsTableDefault = true;
		private string m_ButtonsCell = "buttons_cell_button";
		private bool m_IsButtonsCellDefault = true;
		private string m_ViewTable = "ViewTable";
		private bool m_IsViewTableDefault = true;
		private string m_DataTableCellBottom = "data_table_cell_bottom";
		private bool m_IsDataTableCellBottomDefault = true;

		/// <summary>
		/// Stays null until the internal Parent setter runs. Settings dereferences it, so Parent
		/// must be assigned before Settings is read.
		/// </summary>
		private PXOAVSettings m_Parent = null;

		/// <summary>
		/// The field initializers already hold these values. The call repeats them through
		/// Initialize, so construction and reset share one source of defaults.
		/// </summary>
		public SettingsThemeClassesElement()
		{
			Initialize();
		}

		/// <summary>
		/// Restores every value and flag to the same defaults as the field initializers, including
		/// m_ElementName, but leaves m_Parent untouched. If a default changes, it must change here
		/// and in the initializer, or a new object and a reloaded one would disagree.
		/// </summary>
		public void Initialize()
		{
			m_ElementName = "<Unknown>";
			m_TabAttribute = "TabAttribute";
			m_IsTabAttributeDefault = true;
			m_Label = "Label";
			m_IsLabelDefault = true;
			m_TabLabel = "TabLabel";
			m_IsTabLabelDefault = true;
			m_MemoAttribute = "MemoAttribute";
			m_IsMemoAttributeDefault = true;
			m_TabMemoAttribute = "TabMemoAttribute";
			m_IsTabMemoAttributeDefault = true;
			m_CheckBoxText = "CheckBoxText";
			m_IsCheckBoxTextDefault = true;
			m_CheckBox = "CheckBox";
			m_IsCheckBoxDefault = true;
			m_TabCheckBox = "TabCheckBox";
			m_IsTabCheckBoxDefault = true;
			m_ComboBox = "Attribute";
			m_IsComboBoxDefault = true;
			m_TabComboBox = "TabAttribute";
			m_IsTabComboBoxDefault = true;
			m_RadioButton = "RadioButton";
			m_IsRadioButtonDefault = true;
			m_TabRadioButton = "TabRadioButton";
			m_IsTabRadioButtonDefault = true;
			m_DataBottomTable = "data_bottom_table";
			m_IsDataBottomTableDefault = true;
			m_DataBottomCellLeft = "data_bottom_cell_left";
			m_IsDataBottomCellLeftDefault = true;
			m_DataBottomCellRight = "data_bottom_cell_right";
			m_IsDataBottomCellRightDefault = true;
			m_DataFormCellCategory = "data_form_cell_category";
			m_IsDataFormCellCategoryDefault = true;
			m_DataCategoryText = "data_category_text";
			m_IsDataCategoryTextDefault = true;
			m_TabDataCategoryText = "TabCategoryText";
			m_IsTabDataCategoryTextDefault = true;
			m_DataFormCellLabel = "data_form_cell_label";
			m_IsDataFormCellLabelDefault = true;
			m_DataFormCellAttribute = "data_form_cell_attribute";
			m_IsDataFormCellAttributeDefault = true;
			m_PgmName = "data_pgmname_text";
			m_IsPgmNameDefault = true;
			m_BigButtonLength = 10;
			m_IsBigButtonLengthDefault = true;
			m_Button = "ActionButtons";
			m_IsButtonDefault = true;
			m_BigButton = "BigButton";
			m_IsBigButtonDefault = true;
			m_ButtonsTable = "buttons_table";
			m_IsButtonsTableDefault = true;
			m_ButtonsCell = "buttons_cell_button";
			m_IsButtonsCellDefault = true;
			m_ViewTable = "ViewTable";
			m_IsViewTableDefault = true;
			m_DataTableCellBottom = "data_table_cell_bottom";
			m_IsDataTableCellBottomDefault = true;
		}

		/// <summary>
		/// Reads Settings from the parent through the interface. If Parent was never set, the cast
		/// yields null and the member access throws NullReferenceException.
		/// </summary>
		public PXOAVSettings Settings
		{
			get
			{
				return ((IPXOAVSettingsElement)Parent).Settings;
			}
		}

		/// <summary>
		/// The setter is internal, so only code in this assembly attaches the element to its owning
		/// PXOAVSettings.
		/// </summary>
		public PXOAVSettings Parent
		{
			get
			{
				return m_Parent;
			}
			internal set
			{
				m_Parent = value;
			}
		}

		/// <summary>
		/// Returns the same object as the typed Parent, viewed as the interface. This lets code
		/// that only knows IPXOAVSettingsElement climb the tree.
		/// </summary>
		IPXOAVSettingsElement IPXOAVSettingsElement.Parent
		{
			get
			{
				return Parent;
			}
		}


		/// <summary>
		/// Read-only outside LoadFrom. The value is whatever element.Name held at the last load, or
		/// "&lt;Unknown&gt;".
		/// </summary>
		internal string ElementName
		{
			get
			{
				return m_ElementName;
			}
		}

		/// <summary>
		/// Like every setter below, this one clears the default flag on any assignment, even one
		/// that stores the default text again. Assigning null also clears the flag, but
		/// SaveAttribute then writes nothing, because it skips null values.
		/// </summary>
		public string TabAttribute
		{
			get
			{
				return m_TabAttribute;
			}

			set
			{
				m_TabAttribute = value;
				m_IsTabAttributeDefault = false;
			}
		}

		public string Label
		{
			get
			{
				return m_Label;
			}

			set
			{
				m_Label = value;
				m_IsLabelDefault = false;
			}
		}

		public string TabLabel
		{
			get
			{
				return m_TabLabel;
			}

			set
			{
				m_TabLabel = value;
				m_IsTabLabelDefault = false;
			}
		}

		public string MemoAttribute
		{
			get
			{
				return m_MemoAttribute;
			}

			set
			{
				m_MemoAttribute = value;
				m_IsMemoAttributeDefault = false;
			}
		}

		public string TabMemoAttribute
		{
			get
			{
				return m_TabMemoAttribute;
			}

			set
			{
				m_TabMemoAttribute = value;
				m_IsTabMemoAttributeDefault = false;
			}
		}

		public string CheckBoxText
		{
			get
			{
				return m_CheckBoxText;
			}

			set
			{
				m_CheckBoxText = value;
				m_IsCheckBoxTextDefault = false;
			}
		}

		public string CheckBox
		{
			get
			{
				return m_CheckBox;
			}

			set
			{
				m_CheckBox = value;
				m_IsCheckBoxDefault = false;
			}
		}

		public string TabCheckBox
		{
			get
			{
				return m_TabCheckBox;
			}

			set
			{
				m_TabCheckBox = value;
				m_IsTabCheckBoxDefault = false;
			}
		}

		public string ComboBox
		{
			get
			{
				return m_ComboBox;
			}

			set
			{
				m_ComboBox = value;
				m_IsComboBoxDefault = false;
			}
		}

		public string TabComboBox
		{
			get
			{
				return m_TabComboBox;
			}

			set
			{
				m_TabComboBox = value;
				m_IsTabComboBoxDefault = false;
			}
		}

		public string RadioButton
		{
			get
			{
				return m_RadioButton;
			}

			set
			{
				m_RadioButton = value;
				m_IsRadioButtonDefault = false;
			}
		}

		public string TabRadioButton
		{
			get
			{
				return m_TabRadioButton;
			}

			set
			{
				m_TabRadioButton = value;
				m_IsTabRadioButtonDefault = false;
			}
		}

		public string DataBottomTable
		{
			get
			{
				return m_DataBottomTable;
			}

			set
			{
				m_DataBottomTable = value;
				m_IsDataBottomTableDefault = false;
			}
		}

		public string DataBottomCellLeft
		{
			get
			{
				return m_DataBottomCellLeft;
			}

			set
			{
				m_DataBottomCellLeft = value;
				m_IsDataBottomCellLeftDefault = false;
			}
		}

		public string DataBottomCellRight
		{
			get
			{
				return m_DataBottomCellRight;
			}

			set
			{
				m_DataBottomCellRight = value;
				m_IsDataBottomCellRightDefault = false;
			}
		}

		public string DataFormCellCategory
		{
			get
			{
				return m_DataFormCellCategory;
			}

			set
			{
				m_DataFormCellCategory = value;
				m_IsDataFormCellCategoryDefault = false;
			}
		}

		public string DataCategoryText
		{
			get
			{
				return m_DataCategoryText;
			}

			set
			{
				m_DataCategoryText = value;
				m_IsDataCategoryTextDefault = false;
			}
		}

		public string TabDataCategoryText
		{
			get
			{
				return m_TabDataCategoryText;
			}

			set
			{
				m_TabDataCategoryText = value;
				m_IsTabDataCategoryTextDefault = false;
			}
		}

		public string DataFormCellLabel
		{
			get
			{
				return m_DataFormCellLabel;
			}

			set
			{
				m_DataFormCellLabel = value;
				m_IsDataFormCellLabelDefault = false;
			}
		}

		public string DataFormCellAttribute
		{
			get
			{
				return m_DataFormCellAttribute;
			}

			set
			{
				m_DataFormCellAttribute = value;
				m_IsDataFormCellAttributeDefault = false;
			}
		}

		public string PgmName
		{
			get
			{
				return m_PgmName;
			}

			set
			{
				m_PgmName = value;
				m_IsPgmNameDefault = false;
			}
		}

		/// <summary>
		/// Unlike the other settings, this one holds a number rather than a class name. The setter
		/// accepts any integer, zero or negative included, with no range check.
		/// </summary>
		public int BigButtonLength
		{
			get
			{
				return m_BigButtonLength;
			}

			set
			{
				m_BigButtonLength = value;
				m_IsBigButtonLengthDefault = false;
			}
		}

		public string Button
		{
			get
			{
				return m_Button;
			}

			set
			{
				m_Button = value;
				m_IsButtonDefault = false;
			}
		}

		public string BigButton
		{
			get
			{
				return m_BigButton;
			}

			set
			{
				m_BigButton = value;
				m_IsBigButtonDefault = false;
			}
		}

		public string ButtonsTable
		{
			get
			{
				return m_ButtonsTable;
			}

			set
			{
				m_ButtonsTable = value;
				m_IsButtonsTableDefault = false;
			}
		}

		public string ButtonsCell
		{
			get
			{
				return m_ButtonsCell;
			}

			set
			{
				m_ButtonsCell = value;
				m_IsButtonsCellDefault = false;
			}
		}

		public string ViewTable
		{
			get
			{
				return m_ViewTable;
			}

			set
			{
				m_ViewTable = value;
				m_IsViewTableDefault = false;
			}
		}

		public string DataTableCellBottom
		{
			get
			{
				return m_DataTableCellBottom;
			}

			set
			{
				m_DataTableCellBottom = value;
				m_IsDataTableCellBottomDefault = false;
			}
		}

		/// <summary>
		/// Loading requires a non-null element whose Type is exactly "ThemeClasses". Otherwise it
		/// throws before any field changes.
		/// </summary>
		internal void LoadFrom(PatternInstanceElement element)
		{
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}

			if (element.Type != "ThemeClasses")
			{
				throw new PatternInstanceException(string.Format("Objects of class '{0}' can only be loaded from elements of type '{1}'", this.GetType().FullName, "ThemeClasses"));
			}

			// The reset comes first, so if any GetPropertyValue call below throws partway through,
			// the fields already read keep their loaded values and the rest hold defaults, not
			// stale data from an earlier load.
			Initialize();

			m_ElementName = element.Name;

			// For each setting, the value and its default flag are read as a pair from the same
			// attribute key. The flag reflects the element's own notion of default, not a
			// comparison with this class's default text.
			m_TabAttribute = element.Attributes.GetPropertyValue<string>("TabAttribute");
			m_IsTabAttributeDefault = element.Attributes.IsPropertyDefault("TabAttribute");

			m_Label = element.Attributes.GetPropertyValue<string>("Label");
			m_IsLabelDefault = element.Attributes.IsPropertyDefault("Label");

			m_TabLabel = element.Attributes.GetPropertyValue<string>("TabLabel");
			m_IsTabLabelDefault = element.Attributes.IsPropertyDefault("TabLabel");

			m_MemoAttribute = element.Attributes.GetPropertyValue<string>("MemoAttribute");
			m_IsMemoAttributeDefault = element.Attributes.IsPropertyDefault("MemoAttribute");

			m_TabMemoAttribute = element.Attributes.GetPropertyValue<string>("TabMemoAttribute");
			m_IsTabMemoAttributeDefault = element.Attributes.IsPropertyDefault("TabMemoAttribute");

			m_CheckBoxText = element.Attributes.GetPropertyValue<string>("CheckBoxText");
			m_IsCheckBoxTextDefault = element.Attributes.IsPropertyDefault("CheckBoxText");

			m_CheckBox = element.Attributes.GetPropertyValue<string>("CheckBox");
			m_IsCheckBoxDefault = element.Attributes.IsPropertyDefault("CheckBox");

			m_TabCheckBox = element.Attributes.GetPropertyValue<string>("TabCheckBox");
			m_IsTabCheckBoxDefault = element.Attributes.IsPropertyDefault("TabCheckBox");

			// The attribute key is "ComboBox", even though the field's default text is
			// "Attribute".
			m_ComboBox = element.Attributes.GetPropertyValue<string>("ComboBox");
			m_IsComboBoxDefault = element.Attributes.IsPropertyDefault("ComboBox");

			m_TabComboBox = element.Attributes.GetPropertyValue<string>("TabComboBox");
			m_IsTabComboBoxDefault = element.Attributes.IsPropertyDefault("TabComboBox");

			m_RadioButton = element.Attributes.GetPropertyValue<string>("RadioButton");
			m_IsRadioButtonDefault = element.Attributes.IsPropertyDefault("RadioButton");

			m_TabRadioButton = element.Attributes.GetPropertyValue<string>("TabRadioButton");
			m_IsTabRadioButtonDefault = element.Attributes.IsPropertyDefault("TabRadioButton");

			m_DataBottomTable = element.Attributes.GetPropertyValue<string>("DataBottomTable");
			m_IsDataBottomTableDefault = element.Attributes.IsPropertyDefault("DataBottomTable");

			m_DataBottomCellLeft = element.Attributes.GetPropertyValue<string>("DataBottomCellLeft");
			m_IsDataBottomCellLeftDefault = element.Attributes.IsPropertyDefault("DataBottomCellLeft");

			m_DataBottomCellRight = element.Attributes.GetPropertyValue<string>("DataBottomCellRight");
			m_IsDataBottomCellRightDefault = element.Attributes.IsPropertyDefault("DataBottomCellRight");

			m_DataFormCellCategory = element.Attributes.GetPropertyValue<string>("DataFormCellCategory");
			m_IsDataFormCellCategoryDefault = element.Attributes.IsPropertyDefault("DataFormCellCategory");

			m_DataCategoryText = element.Attributes.GetPropertyValue<string>("DataCategoryText");
			m_IsDataCategoryTextDefault = element.Attributes.IsPropertyDefault("DataCategoryText");

			m_TabDataCategoryText = element.Attributes.GetPropertyValue<string>("TabDataCategoryText");
			m_IsTabDataCategoryTextDefault = element.Attributes.IsPropertyDefault("TabDataCategoryText");

			m_DataFormCellLabel = element.Attributes.GetPropertyValue<string>("DataFormCellLabel");
			m_IsDataFormCellLabelDefault = element.Attributes.IsPropertyDefault("DataFormCellLabel");

			m_DataFormCellAttribute = element.Attributes.GetPropertyValue<string>("DataFormCellAttribute");
			m_IsDataFormCellAttributeDefault = element.Attributes.IsPropertyDefault("DataFormCellAttribute");

			m_PgmName = element.Attributes.GetPropertyValue<string>("PgmName");
			m_IsPgmNameDefault = element.Attributes.IsPropertyDefault("PgmName");

			// Read as int. The key must therefore hold a value convertible to int.
			m_BigButtonLength = element.Attributes.GetPropertyValue<int>("BigButtonLength");
			m_IsBigButtonLengthDefault = element.Attributes.IsPropertyDefault("BigButtonLength");

			m_Button = element.Attributes.GetPropertyValue<string>("Button");
			m_IsButtonDefault = element.Attributes.IsPropertyDefault("Button");

			m_BigButton = element.Attributes.GetPropertyValue<string>("BigButton");
			m_IsBigButtonDefault = element.Attributes.IsPropertyDefault("BigButton");

			m_ButtonsTable = element.Attributes.GetPropertyValue<string>("ButtonsTable");
			m_IsButtonsTableDefault = element.Attributes.IsPropertyDefault("ButtonsTable");

			m_ButtonsCell = element.Attributes.GetPropertyValue<string>("ButtonsCell");
			m_IsButtonsCellDefault = element.Attributes.IsPropertyDefault("ButtonsCell");

			m_ViewTable = element.Attributes.GetPropertyValue<string>("ViewTable");
			m_IsViewTableDefault = element.Attributes.IsPropertyDefault("ViewTable");

			m_DataTableCellBottom = element.Attributes.GetPropertyValue<string>("DataTableCellBottom");
			m_IsDataTableCellBottomDefault = element.Attributes.IsPropertyDefault("DataTableCellBottom");

		}

		/// <summary>
		/// Saving uses the same null and Type checks as LoadFrom, with "saved to" in the message
		/// instead of "loaded from".
		/// </summary>
		internal void SaveTo(PatternInstanceElement element)
		{
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}

			if (element.Type != "ThemeClasses")
			{
				throw new PatternInstanceException(string.Format("Objects of class '{0}' can only be saved to elements of type '{1}'", this.GetType().FullName, "ThemeClasses"));
			}

			// element.Initialize() runs before any attribute is written, so whatever it resets
			// happens first and the writes below land on the reset element. Settings still at
			// default get no write here.
			element.Initialize();

			// Each call passes the attribute key, the current value and its default flag. The keys
			// match those read in LoadFrom, so a save followed by a load round-trips the
			// non-default values.
			SaveAttribute(element, "TabAttribute", m_TabAttribute, m_IsTabAttributeDefault);

			SaveAttribute(element, "Label", m_Label, m_IsLabelDefault);

			SaveAttribute(element, "TabLabel", m_TabLabel, m_IsTabLabelDefault);

			SaveAttribute(element, "MemoAttribute", m_MemoAttribute, m_IsMemoAttributeDefault);

			SaveAttribute(element, "TabMemoAttribute", m_TabMemoAttribute, m_IsTabMemoAttributeDefault);

			SaveAttribute(element, "CheckBoxText", m_CheckBoxText, m_IsCheckBoxTextDefault);

			SaveAttribute(element, "CheckBox", m_CheckBox, m_IsCheckBoxDefault);

			SaveAttribute(element, "TabCheckBox", m_TabCheckBox, m_IsTabCheckBoxDefault);

			SaveAttribute(element, "ComboBox", m_ComboBox, m_IsComboBoxDefault);

			SaveAttribute(element, "TabComboBox", m_TabComboBox, m_IsTabComboBoxDefault);

			SaveAttribute(element, "RadioButton", m_RadioButton, m_IsRadioButtonDefault);

			SaveAttribute(element, "TabRadioButton", m_TabRadioButton, m_IsTabRadioButtonDefault);

			SaveAttribute(element, "DataBottomTable", m_DataBottomTable, m_IsDataBottomTableDefault);

			SaveAttribute(element, "DataBottomCellLeft", m_DataBottomCellLeft, m_IsDataBottomCellLeftDefault);

			SaveAttribute(element, "DataBottomCellRight", m_DataBottomCellRight, m_IsDataBottomCellRightDefault);

			SaveAttribute(element, "DataFormCellCategory", m_DataFormCellCategory, m_IsDataFormCellCategoryDefault);

			SaveAttribute(element, "DataCategoryText", m_DataCategoryText, m_IsDataCategoryTextDefault);

			SaveAttribute(element, "TabDataCategoryText", m_TabDataCategoryText, m_IsTabDataCategoryTextDefault);

			SaveAttribute(element, "DataFormCellLabel", m_DataFormCellLabel, m_IsDataFormCellLabelDefault);

			SaveAttribute(element, "DataFormCellAttribute", m_DataFormCellAttribute, m_IsDataFormCellAttributeDefault);

			SaveAttribute(element, "PgmName", m_PgmName, m_IsPgmNameDefault);

			// The int is boxed to object here. Because it can never be null, it is written
			// whenever its flag is false.
			SaveAttribute(element, "BigButtonLength", m_BigButtonLength, m_IsBigButtonLengthDefault);

			SaveAttribute(element, "Button", m_Button, m_IsButtonDefault);

			SaveAttribute(element, "BigButton", m_BigButton, m_IsBigButtonDefault);

			SaveAttribute(element, "ButtonsTable", m_ButtonsTable, m_IsButtonsTableDefault);

			SaveAttribute(element, "ButtonsCell", m_ButtonsCell, m_IsButtonsCellDefault);

			SaveAttribute(element, "ViewTable", m_ViewTable, m_IsViewTableDefault);

			SaveAttribute(element, "DataTableCellBottom", m_DataTableCellBottom, m_IsDataTableCellBottomDefault);

		}

		/// <summary>
		/// Writes one attribute only when the value was changed or loaded as non-default, and is
		/// not null. For example, after Label = "Title" the flag is false, so
		/// element.Attributes["Label"] becomes "Title". An untouched Label, or Label = null, writes
		/// nothing.
		/// </summary>
		private void SaveAttribute(PatternInstanceElement element, string attName, object attValue, bool isAttDefault)
		{
			if((!isAttDefault) && (attValue != null))
			{
				element.Attributes[attName] = attValue;
			}
		}

		/// <summary>
		/// Builds a fresh default instance and copies the 28 values through the public setters.
		/// Because the setters clear the flags, every copied setting in the clone is marked
		/// non-default, even those still at default in the source. Saving the clone therefore
		/// writes every non-null value, while saving the source may write fewer. Parent and
		/// ElementName are not copied.
		/// </summary>
		public SettingsThemeClassesElement Clone()
		{
			SettingsThemeClassesElement clone = new SettingsThemeClassesElement();

			clone.TabAttribute = this.TabAttribute;
			clone.Label = this.Label;
			clone.TabLabel = this.TabLabel;
			clone.MemoAttribute = this.MemoAttribute;
			clone.TabMemoAttribute = this.TabMemoAttribute;
			clone.CheckBoxText = this.CheckBoxText;
			clone.CheckBox = this.CheckBox;
			clone.TabCheckBox = this.TabCheckBox;
			clone.ComboBox = this.ComboBox;
			clone.TabComboBox = this.TabComboBox;
			clone.RadioButton = this.RadioButton;
			clone.TabRadioButton = this.TabRadioButton;
			clone.DataBottomTable = this.DataBottomTable;
			clone.DataBottomCellLeft = this.DataBottomCellLeft;
			clone.DataBottomCellRight = this.DataBottomCellRight;
			clone.DataFormCellCategory = this.DataFormCellCategory;
			clone.DataCategoryText = this.DataCategoryText;
			clone.TabDataCategoryText = this.TabDataCategoryText;
			clone.DataFormCellLabel = this.DataFormCellLabel;
			clone.DataFormCellAttribute = this.DataFormCellAttribute;
			clone.PgmName = this.PgmName;
			clone.BigButtonLength = this.BigButtonLength;
			clone.Button = this.Button;
			clone.BigButton = this.BigButton;
			clone.ButtonsTable = this.ButtonsTable;
			clone.ButtonsCell = this.ButtonsCell;
			clone.ViewTable = this.ViewTable;
			clone.DataTableCellBottom = this.DataTableCellBottom;

			return clone;
		}


		/// <summary>
		/// Explicit interface implementation. It returns the typed Clone, so generic callers get
		/// the same copy rules.
		/// </summary>
		IPXOAVSettingsElement IPXOAVSettingsElement.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Resolves a child path relative to this element. An empty list returns the element
		/// itself. Any non-empty path throws, naming its first segment, because this element holds
		/// no child elements; for example ["Foo"] fails with "Child 'Foo' not found".
		/// </summary>
		internal object GetElement(List<string> path)
		{
			if(path.Count == 0)
			{
				return this;
			}
			else
			{
				string childName = path[0];

				throw new PatternInstanceException(string.Format("Child '{0}' not found in '{1}'.", childName, this.GetType()));
			}
		}

		/// <summary>
		/// Always returns the element type name, not the loaded ElementName.
		/// </summary>
		public override string ToString()
		{
			return "ThemeClasses";
		}

	}
}
