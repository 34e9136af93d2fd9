/*
 * Fills a combo box with theme class names for pattern attributes. GetComboValues first resolves a
 * theme: it tries the enclosing level's theme attribute, then the model's Theme property. It then
 * picks a base class for known settings attributes and adds that theme's matching class names,
 * without duplicates and sorted. GetDependencies makes this editor depend on the controlType and
 * inGrid attributes.
 */
using System;
using System.Collections.Generic;

using SyriVia.Patterns.PXOAV;
using SyriVia.Patterns.PXOAV.CustomType;
using Artech.Architecture.Common.Objects;
using Artech.Architecture.UI.Framework.Services;
using Artech.Genexus.Common.Objects;
using Artech.Genexus.Common.Properties;
using Artech.Genexus.Common.CustomTypes;
using Artech.Packages.Patterns;
using Artech.Packages.Patterns.Objects;
using Artech.Packages.Patterns.Specification;
using Artech.Packages.Patterns.Custom;

namespace SyriVia.Patterns.PXOAV.CustomType
{
	class ThemeClassCustomTypeEditor : PatternCustomTypeEditor
	{
		/// <summary>
		/// These are the base class names passed to ClassTypeConverter to narrow the theme's
		/// classes. GetBaseClass never returns Image, Grid, Attribute or Group.
		/// </summary>
		private static class BaseClass
		{
			public const string Button = "Button";
			public const string Image = "Image";
			public const string TextBlock = "TextBlock";
			public const string Grid = "Grid";
			public const string Table = "Table";
			public const string Attribute = "Attribute";
			public const string Group = "Group";
		}


		public override CustomTypeEditorKind EditorKind
		{
			get { return CustomTypeEditorKind.ComboBox; }
		}

		public override void GetComboValues(
			PatternInstanceElement element,
			SpecificationAttribute attribute,
			List<object> values)
		{
			Theme theme = this.GetDefaultTheme(element, attribute);
			string baseClass = this.GetBaseClass(element, attribute) ;
			foreach (string item in ClassTypeConverter.GetThemeClasses(theme, baseClass))
				if (!values.Contains(item))
					values.Add(item);

			// The sort runs after merging, so values that were already in the list are reordered
			// along with the new ones.
			values.Sort();
		}

		public override void GetDependencies(SpecificationType elementType, SpecificationAttribute attribute, List<SpecificationAttribute> dependsOn)
		{
			try
			{
				// If either lookup throws, the exception is discarded and only what was added
				// before it remains.
				dependsOn.Add(elementType.FindAttribute("controlType"));
				dependsOn.Add(elementType.FindAttribute("inGrid"));
			}
			catch { }
		}

		private Theme GetDefaultTheme(
			PatternInstanceElement element,
			SpecificationAttribute specAttribute)
		{
         PXOAVSettings settings = PXOAVSettings.Get(element.Instance.Model);
         // Passes the model's settings XML to the shared PXTools global configuration before the
         // theme is looked up.
         SyriVia.Patterns.PXTools.Helper.GlobalConfigGeneral.FromXml(settings.ToXmlDocument());

			Theme result = null;
			if (specAttribute.Specification == PXOAVPattern.Definition.InstanceSpecification)
			{
				PatternInstanceElement level = SyriVia.Patterns.PXTools.Helper.Global.ParentInstanceElement(element, "level");
            
               // If the theme attribute is missing or holds the "<default>" marker, result stays
               // null and the model's Theme property is used instead.
               if (level.Attributes["theme"] != null && (string)level.Attributes["theme"] != "<default>")
					result = Theme.Get(element.Instance.Model, (string)level.Attributes["theme"]);
            
			}
			
			if (result == null)
			{
				KBObjectReference themeRef = element.Instance.Model.GetPropertyValue<KBObjectReference>("Theme");
				if (themeRef != null)
					result = (Theme)themeRef.GetKBObject(element.Instance.Model);
			}
			return result;
		}

		private string GetBaseClass(
			PatternInstanceElement element,
			SpecificationAttribute attribute)
		{

			if (attribute.Specification == PXOAVPattern.Definition.SettingsSpecification &&
				 attribute.ParentType.Name == "ThemeClasses")
			{
				switch (attribute.Name)
				{
					case "BigButton":
					case "Button":
						return BaseClass.Button;
					case "DataCategoryText":
					case "PgmName":
					case "TabDataCategoryText":
						return BaseClass.TextBlock;
					case "DataFormCellAttribute":
					case "DataFormCellCategory":
					case "DataFormCellLabel":
					case "ViewTable":
					case "ButtonsTable":
					case "ButtonsCell":
						return BaseClass.Table;
				}
			}
			// Returns null for instance attributes and for any other settings attribute, and the
			// converter then receives null as the base class.
			return null;
		}
	}
}
