/*
 * Checks that PXWorkWithUpdater and PXParameterRequestUpdater create, reuse and delete the linked
 * pattern instance of an applied OAV instance, print its XML only when the debug setting is on,
 * and turn a refused save into a PatternInstanceException. The constructor builds a Customer
 * transaction in module Sales, applies the pattern, loads the result with FastLoad and then calls
 * Configure. Each test receives the kind string, and Apply, Delete and Linked choose the updater
 * or pattern from it.
 */
using System;
using System.IO;
using Artech.Packages.Patterns;
using Artech.Packages.Patterns.Objects;
using SyriVia.Patterns.PXOAV;
using SyriVia.Patterns.PXOAV.Helpers;
using SyriVia.Patterns.PXTools.Helper;
using Xunit;

namespace PXOAV.Tests
{
	/// <summary>
	/// The work-with and parameter-request instances, each test run for both ("PXWorkWith",
	/// "PXParameterRequest": the kind is the pattern, name prefix and debug setting).
	/// </summary>
	public class LinkedInstanceTests
	{
		/// <summary>
		/// xUnit builds a new class instance per test, so each test gets its own model and
		/// instance.
		/// </summary>
		readonly Kb m_Kb = new Kb();
		readonly PatternInstance m_Instance;
		readonly PXOAVInstance m_Oav;

		public LinkedInstanceTests()
		{
			Artech.Genexus.Common.Objects.Transaction transaction = m_Kb.Transaction("Customer", "CustomerId");
			// The module supplies the "Sales." qualifier that Linked puts in front of the linked
			// instance name.
			transaction.Module = new Artech.Architecture.Common.Objects.Module("Sales");
			m_Instance = m_Kb.Apply(transaction);
			m_Oav = PXOAVInstance.FastLoad(m_Instance);
			// The updaters build names from the global configuration, so it has to be read from
			// the model's settings before any test calls Apply.
			m_Kb.Configure();
		}

		void Apply(string kind)
		{
			// Any kind other than "PXWorkWith" goes to the parameter-request updater.
			if (kind == "PXWorkWith")
				PXWorkWithUpdater.Apply(m_Oav, m_Instance);
			else
				PXParameterRequestUpdater.Apply(m_Oav, m_Instance);
		}

		void Delete(string kind)
		{
			if (kind == "PXWorkWith")
				PXWorkWithUpdater.Delete(m_Oav);
			else
				PXParameterRequestUpdater.Delete(m_Oav);
		}

		PatternInstance Linked(string kind)
		{
			Guid pattern = kind == "PXWorkWith" ? Global.GXType.PXWorkWith : Global.GXType.PXParameterRequest;
			// The name is the kind plus transaction prefix plus "Editor", e.g.
			// "Sales.PXWorkWithCustomerEditor", and Get returns null when no such instance exists.
			return PatternInstance.Get(m_Kb.Model, pattern, "Sales." + kind + "CustomerEditor");
		}

		[Theory]
		[InlineData("PXWorkWith")]
		[InlineData("PXParameterRequest")]
		public void ApplyCreatesThenReusesTheLinkedInstanceAndDeleteRemovesIt(string kind)
		{
			Apply(kind);
			PatternInstance linked = Linked(kind);
			Assert.NotNull(linked);
			Assert.Same(m_Instance, linked.Parent);
			// The extra child lets the second Apply show that existing content is rebuilt rather
			// than kept.
			linked.PatternPart.RootElement.Children.AddNewElement("stale");

			Apply(kind);

			// The second Apply reuses the same object, and its root comes back as a bare
			// "instance" element with no children.
			Assert.Same(linked, Linked(kind));
			Assert.Equal("instance", linked.PatternPart.RootElement.Name);
			Assert.Empty(linked.PatternPart.RootElement.Children);

			Delete(kind);
			Assert.Null(Linked(kind));
			// Deleting when no linked instance exists must not throw.
			Delete(kind);
		}

		[Theory]
		[InlineData("PXWorkWith")]
		[InlineData("PXParameterRequest")]
		public void TheDebugSettingEchoesTheTemplateOutput(string kind)
		{
			// Console output is captured in two writers and the real writer is restored in
			// finally, so a failure cannot leave later tests writing into a StringWriter.
			TextWriter console = Console.Out;
			StringWriter off = new StringWriter();
			StringWriter on = new StringWriter();
			try
			{
				Console.SetOut(off);
				Apply(kind);
				PatternSettings.Get(m_Kb.Model, PXOAVPattern.Definition).PatternPart.RootElement.Children["Template"].Attributes["Show" + kind + "InstanceForDebug"] = true;
				Console.SetOut(on);
				Apply(kind);
			}
			finally
			{
				Console.SetOut(console);
			}

			// With the setting off only the save message is printed; once "Show" + kind +
			// "InstanceForDebug" is true, the saved XML "<instance />" is printed too.
			Assert.Contains("Saving " + kind + " '" + kind + "CustomerEditor'... succeeded.", off.ToString());
			Assert.DoesNotContain("<instance />", off.ToString());
			Assert.Contains("<instance />", on.ToString());
		}

		[Theory]
		[InlineData("PXWorkWith")]
		[InlineData("PXParameterRequest")]
		public void ASaveTheKnowledgeBaseRefusesBecomesAPatternInstanceException(string kind)
		{
			// The space makes the linked name "PXWorkWithCust omerEditor", which the knowledge
			// base rejects as an identifier.
			m_Oav.Values.TransactionPrefix = "Cust omer";

			PatternInstanceException error = Assert.Throws<PatternInstanceException>(() => Apply(kind));

			Assert.Contains("Error saving '" + kind + "Cust omerEditor'.", error.Message);
			Assert.Contains("The name is not a valid identifier.", error.Message);
		}
	}
}
