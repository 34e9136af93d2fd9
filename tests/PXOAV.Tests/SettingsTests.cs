// The settings — per-model cache, load/save round trip, element paths, the XML form.
using System.Xml;
using Artech.Genexus.Common.Objects;
using Artech.Packages.Patterns;
using Artech.Packages.Patterns.Objects;
using SyriVia.Patterns.PXOAV;
using Xunit;

namespace PXOAV.Tests
{
	/// <summary>
	/// Tests PXOAVSettings against the pattern settings stored in each test's fresh model.
	/// </summary>
	public class SettingsTests
	{
		readonly Kb m_Kb = new Kb();

		PatternSettings Stored
		{
			// Fetched again on each use, so the asserts read what the model holds at that moment.
			get { return PatternSettings.Get(m_Kb.Model, PXOAVPattern.Definition); }
		}

		[Fact]
		public void GetIsCachedUntilTheSettingsChangeOrTheCacheIsReset()
		{
			PXOAVSettings first = PXOAVSettings.Get(m_Kb.Model);
			// Repeated calls with no change in between return the one cached object.
			Assert.Same(first, PXOAVSettings.Get(m_Kb.Model));
			Assert.Same(first, PXOAVSettings.Get(m_Kb.Model));

			int version = Stored.VersionId;
			// Writing into the stored element raises VersionId, so Get builds a new object holding
			// "Def". The old object keeps the default "OAVA", which shows cached objects are
			// replaced, not updated.
			Stored.PatternPart.RootElement.Children["Suffixs"].Attributes["DefinitionAttributes"] = "Def";
			Assert.NotEqual(version, Stored.VersionId);
			PXOAVSettings changed = PXOAVSettings.Get(m_Kb.Model);
			Assert.NotSame(first, changed);
			Assert.Equal("Def", changed.Suffixs.DefinitionAttributes);
			Assert.Equal("OAVA", first.Suffixs.DefinitionAttributes);
			Assert.Same(changed, PXOAVSettings.Get(m_Kb.Model));

			// ResetCache forces a new object even though the version has not changed.
			PXOAVSettings.ResetCache(m_Kb.Model);
			Assert.NotSame(changed, PXOAVSettings.Get(m_Kb.Model));
		}

		[Fact]
		public void ChangedValuesSurviveSaveAndLoadWhileOthersKeepTheirDefaults()
		{
			WebPanel master = m_Kb.Save(new WebPanel(m_Kb.Model), "MasterPanel");
			PXOAVSettings settings = PXOAVSettings.Get(m_Kb.Model);
			settings.Suffixs.DefinitionAttributes = "Def";
			settings.MasterPages.WebPanel = master;
			settings.StandardActions.Enter.Caption = "Confirm";
			// Only changed values are written; the asserts below show untouched ones still marked
			// as default in the stored element.
			settings.SaveTo(Stored);

			PXOAVSettings loaded = PXOAVSettings.Get(m_Kb.Model);
			Assert.NotSame(settings, loaded);
			Assert.Equal("Def", loaded.Suffixs.DefinitionAttributes);
			Assert.Same(master, loaded.MasterPages.WebPanel);
			Assert.Equal("Confirm", loaded.StandardActions.Enter.Caption);
			// Values that were not changed load as their defaults: "Id", "Add<Object>", an empty
			// Cancel caption and Enter in default mode.
			Assert.Equal("Id", loaded.Suffixs.DefinitionId);
			Assert.Equal("Add<Object>", loaded.Prefixs.Add);
			Assert.Equal("", loaded.StandardActions.Cancel.Caption);
			Assert.True(loaded.StandardActions.Enter.DefaultMode);
			PatternInstanceElement suffixs = Stored.PatternPart.RootElement.Children["Suffixs"];
			Assert.False(suffixs.Attributes.IsPropertyDefault("DefinitionAttributes"));
			Assert.True(suffixs.Attributes.IsPropertyDefault("DefinitionId"));

			// The clone keeps the changed values, gives the master page by name, and its child
			// elements point back to the clone as parent.
			PXOAVSettings clone = loaded.Clone();
			Assert.Equal("Def", clone.Suffixs.DefinitionAttributes);
			Assert.Equal("MasterPanel", clone.MasterPages.WebPanelName);
			Assert.Same(clone, clone.StandardActions.Parent);

			XmlDocument document = loaded.ToXmlDocument();
			// The XML holds twelve groups under config and includes default values too, with
			// booleans as "True" and the master page by its name.
			Assert.Equal(12, document.SelectNodes("/config/*").Count);
			Assert.Equal("Def", document.SelectSingleNode("/config/Suffixs/DefinitionAttributes").InnerText);
			Assert.Equal("Id", document.SelectSingleNode("/config/Suffixs/DefinitionId").InnerText);
			Assert.Equal("MasterPanel", document.SelectSingleNode("/config/MasterPages/WebPanel").InnerText);
			Assert.Equal("Confirm", document.SelectSingleNode("/config/StandardActions/Enter/Caption").InnerText);
			Assert.Equal("True", document.SelectSingleNode("/config/StandardActions/Blob/PreProgrammed").InnerText);
			Assert.Equal("Add<Object>", document.SelectSingleNode("/config/Prefixs/Add").InnerText);
			Assert.Equal("10", document.SelectSingleNode("/config/ThemeClasses/BigButtonLength").InnerText);
			Assert.Equal("GeneXus", document.SelectSingleNode("/config/Form/BorderProgrammingStyle").InnerText);
		}

		[Fact]
		public void GetElementResolvesSettingsPathsAndRejectsOthers()
		{
			PXOAVSettings settings = PXOAVSettings.Get(m_Kb.Model);
			PatternInstanceElement root = Stored.PatternPart.RootElement;
			PatternInstanceElement enter = root.Children["StandardActions"].Children["Enter"];

			// GetElement maps a stored element, by a path such as "config/StandardActions/Enter",
			// to the matching object of this settings instance.
			Assert.Same(settings.Suffixs, settings.GetElement<SettingsSuffixsElement>(root.Children["Suffixs"]));
			Assert.Equal("config/StandardActions/Enter", enter.InternalPath);
			Assert.Same(settings.StandardActions.Enter, settings.GetElement<SettingsActionElement>(enter));

			// It throws for an instance root, for unknown children, and for a path whose object is
			// not of the requested type.
			PatternInstanceElement instanceRoot = new PatternInstance(m_Kb.Model, PXOAVPattern.Id).PatternPart.RootElement;
			Assert.Throws<PatternInstanceException>(() => settings.GetElement<object>(instanceRoot));
			Assert.Throws<PatternInstanceException>(() => settings.GetElement<object>(root.Children["Unknown"]));
			Assert.Throws<PatternInstanceException>(() => settings.GetElement<object>(root.Children["StandardActions"].Children["Submit"]));
			Assert.Throws<PatternInstanceException>(() => settings.GetElement<SettingsPrefixsElement>(root.Children["Suffixs"]));
		}
	}
}
