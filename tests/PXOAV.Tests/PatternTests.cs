/*
 * Checks that PXOAVPattern returns its build, delete and generator objects and its helpers, with
 * no import helper. It also checks that applying the pattern through Kb stores "Customer" as both
 * prefixes and as the parent transaction name, while leaving generateWeb at its default. Finally,
 * a build start and a full Load throw PatternApplicationException, and AfterImportResources drops
 * the cached settings.
 */
using Artech.Packages.Patterns;
using Artech.Packages.Patterns.Objects;
using SyriVia.Patterns.PXOAV;
using Xunit;

namespace PXOAV.Tests
{
	public class PatternTests
	{
		[Fact]
		public void PatternHandsOutItsProcesses()
		{
			PXOAVPattern pattern = new PXOAVPattern();
			Assert.IsType<PXOAVBuildProcess>(pattern.GetBuildProcess());
			Assert.IsType<PXOAVDeleteProcess>(pattern.GetDeleteProcess());
			Assert.IsType<PXOAVInstanceGenerator>(pattern.GetInstanceGenerator());
			Assert.Null(pattern.GetImportHelper());
			Assert.IsType<SyriVia.Patterns.PXOAV.Custom.PXOAVInstanceVersionAdapter>(pattern.GetInstanceVersionAdapter());
			Assert.IsType<SyriVia.Patterns.PXOAV.CustomType.PXOAVCustomTypeSupport>(pattern.GetCustomTypeSupport());
			Assert.IsType<SyriVia.Patterns.PXOAV.Editor.EditorHelper>(pattern.GetInstanceEditorHelper());
		}

		[Fact]
		public void ApplyingThePatternSavesParentAndPrefixes()
		{
			Kb kb = new Kb();
			PatternInstance instance = kb.Apply(kb.Transaction("Customer", "CustomerId"));

			PatternInstanceElement values = instance.PatternPart.RootElement.Children["values"];
			Assert.Equal("Customer", values.Attributes.GetPropertyValue<string>("transactionPrefix"));
			Assert.Equal("Customer", values.Attributes.GetPropertyValue<string>("attributesPrefix"));
			Assert.Equal("Customer", PXOAVInstance.FastLoad(instance).Values.ParentTransactionName);
			// Applying the pattern leaves generateWeb unset rather than writing its default value.
			Assert.True(instance.PatternPart.RootElement.Attributes.IsPropertyDefault("generateWeb"));
		}

		[Fact]
		public void BuildStartIsRefusedByTheLicence()
		{
			Kb kb = new Kb();
			PatternInstance instance = kb.Apply(kb.Transaction("Customer", "CustomerId"));
			PXOAVBuildProcess build = new PXOAVBuildProcess();

			Assert.Throws<PatternApplicationException>(() => build.BeforeStartBuild(instance));
			// Load throws in this setup, where FastLoad, used by the other tests, succeeds.
			Assert.Throws<PatternApplicationException>(() => PXOAVInstance.Load(instance));
		}

		[Fact]
		public void AfterImportResourcesReloadsTheSettings()
		{
			Kb kb = new Kb();
			PatternInstance instance = kb.Apply(kb.Transaction("Customer", "CustomerId"));
			PXOAVSettings before = PXOAVSettings.Get(kb.Model);

			new PXOAVBuildProcess().AfterImportResources(instance);

			// A new object from Get shows that the model's cached settings were discarded.
			Assert.NotSame(before, PXOAVSettings.Get(kb.Model));
		}
	}
}
