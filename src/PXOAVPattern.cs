/*
 * Connects the pattern's parts to the engine. Each process, generator, adapter, type-support and
 * editor override returns a new instance of its class, so every call yields a fresh object, while
 * GetImportHelper returns null. The fixed Guid in Id is the key used to find the definition.
 */
using System;
using Artech.Packages.Patterns;
using Artech.Packages.Patterns.Definition;
using Artech.Packages.Patterns.Custom;
using SyriVia.Patterns.PXOAV.CustomType;
using SyriVia.Patterns.PXOAV.Custom;

namespace SyriVia.Patterns.PXOAV
{
	public class PXOAVPattern : PatternImplementation
	{
		public static Guid Id
		{
			// A new Guid is parsed from the same string on each read, so the values compare equal
			// across calls.
			get { return new Guid("C122F122-4570-4cb8-9119-90000BBAEF34"); }
		}

		public static PatternDefinition Definition
		{
			// Returns the engine's result as is, with no null check. EditorHelper reads
			// DefinitionBasePath from it to build its icon paths.
			get { return PatternEngine.GetPatternDefinition(Id); }
		}

		public override IPatternBuildProcess GetBuildProcess()
		{
			return new PXOAVBuildProcess();
		}

		public override IPatternDeleteProcess GetDeleteProcess()
		{
			return new PXOAVDeleteProcess();
		}

		public override IDefaultInstanceGenerator GetInstanceGenerator()
		{
			return new PXOAVInstanceGenerator();
		}

		public override IPatternImportHelper GetImportHelper()
		{
			return null;
		}

		public override IPatternVersionAdapter GetInstanceVersionAdapter()
		{
			return new PXOAVInstanceVersionAdapter();
		}

		public override IPatternCustomTypeSupport GetCustomTypeSupport()
		{
			return new PXOAVCustomTypeSupport();
		}

		///<summary>
		/// Objects implementing this interface can be used to define a class that provides helper methods for editors.
		///</summary>
		public override IPatternEditorHelper GetInstanceEditorHelper()
		{
			return new Editor.EditorHelper();
		}
	}
}
