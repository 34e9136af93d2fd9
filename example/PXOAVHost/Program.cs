// The host's part, and no more: what the IDE does around the plug-in when a user applies the
// pattern to a transaction and starts a build. Usage: PXOAVHost Transaction KeyAttribute [Attribute ...]
using System;
using System.IO;
using System.Xml;
using Artech.Architecture.Common.Objects;
using Artech.Genexus.Common.Objects;
using Artech.Genexus.Common.Parts;
using Artech.Packages.Patterns;
using Artech.Packages.Patterns.Custom;
using Artech.Packages.Patterns.Definition;
using Artech.Packages.Patterns.Objects;
using SyriVia.Patterns.PXOAV;
using Attribute = Artech.Genexus.Common.Objects.Attribute;

namespace PXOAVHost
{
	static class Program
	{
		static void Main(string[] args)
		{
			string[] names = args.Length > 0 ? args : new[] { "Customer", "CustomerId", "CustomerName" };
			PatternEngine.Register(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Pattern", "PXOAV.xml"));

			// The knowledge base: one transaction, its first attribute the key.
			KBModel model = new KBModel();
			Transaction transaction = new Transaction(model) { Name = names[0], Description = names[0] };
			for (int i = 1; i < names.Length; i++)
			{
				Attribute attribute = new Attribute(model) { Name = names[i], Description = names[i] };
				attribute.Save();
				if (i == 1)
					transaction.Structure.Root.PrimaryKey.Add(new TransactionAttribute(transaction.Structure, attribute));
			}
			transaction.Save();

			// Apply the pattern.
			PXOAVPattern pattern = new PXOAVPattern();
			PatternInstance instance = new PatternInstance(model, PXOAVPattern.Id) { Name = transaction.Name, KBObject = transaction };
			((DefaultInstanceGenerator)pattern.GetInstanceGenerator()).Generate(transaction, instance);
			instance.Save();
			XmlWriterSettings settings = new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true };
			using (XmlWriter writer = XmlWriter.Create(Console.Out, settings))
				instance.PatternPart.ToXmlDocument().Save(writer);
			Console.WriteLine();

			// Build.
			PatternBuildProcess build = (PatternBuildProcess)pattern.GetBuildProcess();
			build.AfterImportResources(instance);
			try
			{
				build.BeforeStartBuild(instance);
			}
			catch (PatternApplicationException e)
			{
				Console.WriteLine("Build stopped: " + e.Message);
			}
		}
	}
}
