// Test helper: the definition registered as the host does, and a knowledge base holding the
// objects the tests apply the pattern to.
using System;
using System.IO;
using Artech.Architecture.Common.Objects;
using Artech.Genexus.Common.Objects;
using Artech.Genexus.Common.Parts;
using Artech.Packages.Patterns.Definition;
using Artech.Packages.Patterns.Objects;
using SyriVia.Patterns.PXOAV;
using SyriVia.Patterns.PXOAV.Helpers;
using SyriVia.Patterns.PXTools.Helper;
using Attribute = Artech.Genexus.Common.Objects.Attribute;

// The plug-in keeps its configuration in static state, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace PXOAV.Tests
{
	class Kb
	{
		static Kb()
		{
			PatternEngine.Register(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Pattern", "PXOAV.xml"));
		}

		public readonly KBModel Model = new KBModel();

		public T Save<T>(T obj, string name) where T : KBObject
		{
			obj.Name = name;
			obj.Description = name + " description";
			obj.Save();
			return obj;
		}

		public Attribute Attribute(string name)
		{
			return Artech.Genexus.Common.Objects.Attribute.Get(Model, name) ?? Save(new Attribute(Model), name);
		}

		/// <summary>
		/// A transaction whose key attributes are the given ones.
		/// </summary>
		public Transaction Transaction(string name, params string[] keys)
		{
			Transaction transaction = Save(new Transaction(Model), name);
			foreach (string key in keys)
				transaction.Structure.Root.PrimaryKey.Add(new TransactionAttribute(transaction.Structure, Attribute(key)));
			return transaction;
		}

		/// <summary>
		/// Both configurations read from the model's settings, as the build does before naming.
		/// </summary>
		public void Configure()
		{
			PXOAVSettings settings = PXOAVSettings.Get(Model);
			GlobalOAVConfig.FromXml(settings);
			GlobalConfigGeneral.FromXml(settings.ToXmlDocument());
		}

		/// <summary>
		/// The pattern applied to the transaction as the host does, instance saved.
		/// </summary>
		public PatternInstance Apply(Transaction transaction)
		{
			PatternInstance instance = new PatternInstance(Model, PXOAVPattern.Id) { Name = transaction.Name, KBObject = transaction };
			new PXOAVInstanceGenerator().Generate(transaction, instance);
			instance.Save();
			return instance;
		}
	}
}
