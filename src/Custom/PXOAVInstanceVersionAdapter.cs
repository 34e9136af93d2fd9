/*
 * Upgrades stored PXOAV pattern instances from one version to another. ConvertBeforeRead edits the
 * raw XML before it is parsed, and ConvertAfterRead edits the loaded instance. Each step runs only
 * when the upgrade crosses that step's threshold version, and each method returns true only if it
 * applied its step.
 */
namespace SyriVia.Patterns.PXOAV.Custom
{
	using System;
	using Artech.Packages.Patterns.Custom;
	using Artech.Packages.Patterns.Objects;
	using System.Xml;
	using Artech.Packages.Patterns;
	using Artech.Common.Helpers;
	
	class PXOAVInstanceVersionAdapter : PatternInstanceVersionAdapter
	{
		protected override bool ConvertBeforeRead(
			PatternBaseData settings,
			XmlDocument document,
			Version fromVersion,
			Version toVersion)
		{
			bool alreadyUpdated = false;
			
			// A step runs only when the upgrade crosses the threshold. From 102.19 to 102.20.1 it
			// runs; from 102.20.1 to 102.21 it is skipped, because the data is already at or past
			// 102.20.1.
			if (fromVersion < new Version(102, 20, 1) && toVersion >= new Version(102, 20, 1))
			{
				AttributeReferenceAsSubtypeToFalse(document);
				alreadyUpdated = true;
			}
			
			return alreadyUpdated;
		}
		
		protected override bool ConvertAfterRead(
			PatternInstance instance,
			XmlDocument rawData,
			Version fromVersion,
			Version toVersion)
		{
			bool alreadyUpdated = false;
			
			if (fromVersion < new Version(0, 5) && toVersion >= new Version(0, 5))
			{
				AssignLevelIds(instance);
				alreadyUpdated = true;
			}
			
			return alreadyUpdated;
		}
		
		private void AttributeReferenceAsSubtypeToFalse(XmlDocument document)
		{
			XmlNode instanceNode = document.SelectSingleNode("//instance");
			// Sets the new attribute to False on the first instance element found anywhere in the
			// document.
			XmlAttribute attribute = instanceNode.OwnerDocument.CreateAttribute("attributeReferenceAsSubtype");
			attribute.Value = "False";
			instanceNode.Attributes.Append(attribute);
		}

		private void AssignLevelIds(PatternInstance instance)
		{
			// Each id is the object Guid plus the level's 1-based position, so two levels become
			// "{guid}:1" and "{guid}:2".
			var levels = instance.PatternPart.SelectElements("instance/level");
			for (int i = 0; i < levels.Count; i++)
				levels[i].Attributes["id"] =
					string.Format("{0}:{1}", instance.KBObject.Guid, i + 1);
		}
	}
}
