/*
 * For instance elements of type Attribute, shows an icon loaded from the pattern definition's
 * icons folder: key.ico when the element's key property is true, attribute.ico otherwise.
 */
using Artech.Packages.Patterns.Custom;
using Artech.Packages.Patterns.Objects;
using Artech.Common.Properties;
using System;
using System.Drawing;

namespace SyriVia.Patterns.PXOAV.Editor
{
	class EditorHelper : PatternEditorHelper
	{
		public override bool CustomShowElement(PatternInstanceElement element, ref string caption, ref Icon icon)
		{
			if (element.Type == "Attribute")
			{
				string definitionPath = PXOAVPattern.Definition.DefinitionBasePath;
				if (element.Attributes.GetPropertyValue<bool>("key"))
					icon = new Icon(definitionPath + "/icons/key.ico");
				else
					icon = new Icon(definitionPath + "/icons/attribute.ico");
				// This branch returns true without calling the base method, so caption is passed
				// back unchanged.
				return true;
			}
			return base.CustomShowElement(element, ref caption, ref icon);
		}
	}
}
