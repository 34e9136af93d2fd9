// Editor-side helpers, called as the host does while a user edits the settings or an instance: the
// ThemeClass custom type, the editor helper's icons and the version adapter.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using Artech.Architecture.Common.Objects;
using Artech.Genexus.Common.Objects;
using Artech.Packages.Patterns;
using Artech.Packages.Patterns.Custom;
using Artech.Packages.Patterns.Objects;
using Artech.Packages.Patterns.Specification;
using SyriVia.Patterns.PXOAV;
using Xunit;

namespace PXOAV.Tests
{
	public class ThemeClassTests
	{
		/// <summary>
		/// Each call builds a new PXOAVPattern and asks its custom type support for the
		/// "ThemeClass" editor; the cast expects a PatternCustomTypeEditor, and an unknown id
		/// throws instead (see AnyOtherTypeIdIsADefinitionError).
		/// </summary>
		static PatternCustomTypeEditor Editor()
		{
			PatternCustomTypeSupport support = (PatternCustomTypeSupport)new PXOAVPattern().GetCustomTypeSupport();
			return (PatternCustomTypeEditor)support.GetTypeEditor("ThemeClass");
		}

		/// <summary>
		/// Seeds a list with the given values and passes it to GetComboValues for the named
		/// attribute of the settings type ThemeClasses, which fills and orders it in place. Seeding
		/// "Custom","AButton" under ModelWithTheme returns "AButton","Custom","ZButton": ZButton is
		/// added, AButton is not repeated, and the whole list is sorted.
		/// </summary>
		static List<object> ComboValues(KBModel model, string attributeName, params object[] values)
		{
			SpecificationAttribute attribute = PXOAVPattern.Definition.SettingsSpecification.FindType("ThemeClasses").FindAttribute(attributeName);
			PatternInstanceElement element = PatternSettings.Get(model, PXOAVPattern.Definition).PatternPart.RootElement.Children["ThemeClasses"];
			List<object> list = values.ToList();
			Editor().GetComboValues(element, attribute, list);
			return list;
		}

		/// <summary>
		/// A model whose "Theme" property refers to a saved theme holding these classes.
		/// </summary>
		static KBModel ModelWithTheme()
		{
			Kb kb = new Kb();
			Theme theme = kb.Save(new Theme(kb.Model), "Carmine");
			// ZButton is added before AButton, so the sorted result cannot come from insertion
			// order.
			theme.Classes["ZButton"] = "Button";
			theme.Classes["AButton"] = "Button";
			theme.Classes["Title"] = "TextBlock";
			theme.Classes["Form"] = "Table";
			theme.Classes["Rows"] = "Grid";
			// The theme is reached through the model's "Theme" property; with the property unset,
			// as in WithoutThemeTheListGainsNothing, no class is added.
			kb.Model.SetPropertyValue("Theme", new KBObjectReference(theme));
			return kb.Model;
		}

		[Fact]
		public void ThemeClassComboListsTheThemesButtonClassesOnceAndSorted()
		{
			Assert.Equal(CustomTypeEditorKind.ComboBox, Editor().EditorKind);
			Assert.Equal(new object[] { "AButton", "Custom", "ZButton" }, ComboValues(ModelWithTheme(), "Button", "Custom", "AButton"));
		}

		/// <summary>
		/// Each attribute in a row shares the class list of one base class; the attributes of the
		/// last row get every class in the theme, sorted: AButton, Form, Rows, Title, ZButton.
		/// </summary>
		[Theory]
		[InlineData("Button,BigButton", "AButton,ZButton")]
		[InlineData("DataCategoryText,PgmName,TabDataCategoryText", "Title")]
		[InlineData("DataFormCellAttribute,DataFormCellCategory,DataFormCellLabel,ViewTable,ButtonsTable,ButtonsCell", "Form")]
		[InlineData("Label,TabAttribute,DataTableCellBottom", "AButton,Form,Rows,Title,ZButton")]
		public void EachAttributeGetsTheClassesOfItsBaseClass(string attributes, string classes)
		{
			KBModel model = ModelWithTheme();
			// One model serves every attribute in the row, and each combo starts from an empty
			// list.
			foreach (string attribute in attributes.Split(','))
				Assert.Equal(classes.Split(','), ComboValues(model, attribute));
		}

		[Fact]
		public void WithoutThemeTheListGainsNothing()
		{
			// Without a theme the seeded "b","a" come back as "a","b", so the list is sorted even
			// when nothing is added.
			Assert.Equal(new object[] { "a", "b" }, ComboValues(new Kb().Model, "Button", "b", "a"));
		}

		[Fact]
		public void AnyOtherTypeIdIsADefinitionError()
		{
			PatternCustomTypeSupport support = (PatternCustomTypeSupport)new PXOAVPattern().GetCustomTypeSupport();
			Assert.Throws<PatternDefinitionException>(() => support.GetTypeEditor("Theme"));
		}

		/// <summary>
		/// Types holding both, one or none of controlType and inGrid: what the type has is added
		/// until the first missing one, whose lookup error is swallowed.
		/// </summary>
		[Fact]
		public void DependenciesAreTheTypesControlTypeAndInGrid()
		{
			// PatternDefinition is built from a file path, and the file is deleted straight after
			// the specification is read.
			string file = Path.GetTempFileName();
			// A new Guid gives each written definition its own Id.
			File.WriteAllText(file,
				"<Pattern Id='" + Guid.NewGuid() + "' Name='Dependencies'>" +
				"<Instance Root='instance' Type='Both'>" +
				"<Type Name='Both'><Attribute Name='controlType' /><Attribute Name='inGrid' /><Attribute Name='class' /></Type>" +
				"<Type Name='ControlTypeOnly'><Attribute Name='controlType' /><Attribute Name='class' /></Type>" +
				"</Instance><Settings Root='config' Type='Config' /></Pattern>");
			PatternSpecification specification = new PatternDefinition(file).InstanceSpecification;
			File.Delete(file);

			SpecificationType both = specification.FindType("Both");
			List<SpecificationAttribute> dependsOn = new List<SpecificationAttribute>();
			// Both declares controlType and inGrid, and they come back in that order.
			Editor().GetDependencies(both, both.FindAttribute("class"), dependsOn);
			Assert.Equal(new[] { "controlType", "inGrid" }, dependsOn.Select(a => a.Name));

			SpecificationType controlTypeOnly = specification.FindType("ControlTypeOnly");
			dependsOn.Clear();
			// ControlTypeOnly has no inGrid, so only controlType is added and the failed lookup
			// raises nothing.
			Editor().GetDependencies(controlTypeOnly, controlTypeOnly.FindAttribute("class"), dependsOn);
			Assert.Equal(new[] { "controlType" }, dependsOn.Select(a => a.Name));

			SpecificationType themeClasses = PXOAVPattern.Definition.SettingsSpecification.FindType("ThemeClasses");
			dependsOn.Clear();
			// ThemeClasses has neither attribute, so the list stays empty and no exception
			// escapes.
			Editor().GetDependencies(themeClasses, themeClasses.FindAttribute("Button"), dependsOn);
			Assert.Empty(dependsOn);
		}
	}

	public class EditorHelperTests
	{
		/// <summary>
		/// The two placeholder icons are the same blank file, so which one was loaded cannot be
		/// told from the Icon: the test checks that both key values get a loaded icon.
		/// </summary>
		[Fact]
		public void AttributeElementsGetAnIconOthersKeepTheBaseBehaviour()
		{
			Kb kb = new Kb();
			PatternInstance instance = kb.Apply(kb.Transaction("Customer", "CustomerId"));
			PXOAVInstance oav = new PXOAVInstance(instance);
			oav.Definition = new DefinitionTransactionElement();
			oav.Definition.Attributes = new AttributesElement();
			// This first attribute leaves Key unset; the check below shows it reads as true, while
			// Size sets it to false.
			oav.Definition.Attributes.AddAttribute().Name = kb.Attribute("Color");
			AttributeElement size = oav.Definition.Attributes.AddAttribute();
			size.Name = kb.Attribute("Size");
			size.Key = false;
			oav.SaveTo(instance);
			PatternEditorHelper helper = (PatternEditorHelper)new PXOAVPattern().GetInstanceEditorHelper();

			List<PatternInstanceElement> attributes = instance.PatternPart.SelectElements("instance/definition/Attributes/Attribute");
			// Reads the saved key values back from the element tree, so both key cases are covered
			// before the icons are checked.
			Assert.Equal(new[] { true, false }, attributes.Select(a => a.Attributes.GetPropertyValue<bool>("key")));
			foreach (PatternInstanceElement attribute in attributes)
			{
				string caption = "caption";
				Icon icon = null;
				// For an Attribute element the helper returns true, sets a 16×16 icon and leaves
				// the caption unchanged.
				Assert.True(helper.CustomShowElement(attribute, ref caption, ref icon));
				Assert.Equal(new Size(16, 16), icon.Size);
				Assert.Equal("caption", caption);
			}

			string otherCaption = "Attributes";
			Icon otherIcon = null;
			// The parent Attributes element is not handled: the call returns false and leaves both
			// the icon and the caption as they were.
			Assert.False(helper.CustomShowElement(attributes[0].Parent, ref otherCaption, ref otherIcon));
			Assert.Null(otherIcon);
			Assert.Equal("Attributes", otherCaption);
		}
	}

	public class VersionAdapterTests
	{
		/// <summary>
		/// The host reads an instance document saved by another version: only an upgrade that
		/// crosses 102.20.1 turns attributeReferenceAsSubtype (default True) to False; the rest of
		/// the document is read as saved.
		/// </summary>
		[Theory]
		[InlineData("102.20.0", "102.20.1", false)]
		[InlineData("102.20.1", "102.21.0", true)]
		[InlineData("102.19.0", "102.20.0", true)]
		public void OnlyInstancesFromBefore102_20_1LoadWithoutReferenceAsSubtype(string from, string to, bool expected)
		{
			Kb kb = new Kb();
			PatternInstance instance = kb.Apply(kb.Transaction("Customer", "CustomerId"));
			XmlDocument document = new XmlDocument();
			// The saved document sets generateWeb and a values prefix but has no
			// attributeReferenceAsSubtype, so that value is True unless the adapter changes it.
			document.LoadXml("<instance generateWeb='False'><values transactionPrefix='Old' /></instance>");
			PatternInstanceVersionAdapter adapter = (PatternInstanceVersionAdapter)new PXOAVPattern().GetInstanceVersionAdapter();

			// Only the first row crosses 102.20.1 (102.20.0 to 102.20.1). The second starts at
			// 102.20.1 and the third ends at 102.20.0, so both keep True.
			adapter.ReadInstance(instance, document, new Version(from), new Version(to));

			// FastLoad reads back whatever ReadInstance wrote into the instance.
			PXOAVInstance oav = PXOAVInstance.FastLoad(instance);
			Assert.Equal(expected, oav.AttributeReferenceAsSubtype);
			Assert.False(oav.GenerateWeb);
			Assert.Equal("Old", oav.Values.TransactionPrefix);
		}
	}
}
