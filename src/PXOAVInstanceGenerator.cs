/*
 * Fills the default settings of a new instance. It wraps the instance, sets the parent
 * transaction, uses the parent object's name as both prefixes, and then writes the wrapper back
 * with SaveTo.
 */
using Artech.Packages.Patterns.Custom;
using Artech.Packages.Patterns.Objects;
using Artech.Packages.Patterns.Resources;
using Artech.Udm.Framework;
using Artech.Architecture.Common.Objects;


namespace SyriVia.Patterns.PXOAV
{
	class PXOAVInstanceGenerator : DefaultInstanceGenerator
	{
		public override void Generate(Artech.Architecture.Common.Objects.KBObject baseObject, PatternInstance instance)
		{
			PXOAVInstance instanceUtility = new PXOAVInstance(instance);

			Generate(instanceUtility);

			instanceUtility.SaveTo(instance);
		}

		private void Generate(PXOAVInstance instance)
		{
			// first level of initialization
			AddFirstLevel(instance);
		}

		private void AddFirstLevel(PXOAVInstance instance)
		{
			instance.Values.ParentTransaction = instance.ParentObject;
			// Both prefixes start as the parent's name, so a parent named Car gives Car for each.
			instance.Values.TransactionPrefix = instance.ParentObject.Name;
			instance.Values.AttributesPrefix = instance.ParentObject.Name;
		}
	}
}
