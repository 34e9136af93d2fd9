/*
 * Maps a custom type id from the pattern definition to its editor. Only "ThemeClass" is known; any
 * other id throws PatternDefinitionException.
 */
using System;

using SyriVia.Patterns.PXOAV.CustomType;
using Artech.Packages.Patterns;
using Artech.Packages.Patterns.Objects;
using Artech.Packages.Patterns.Specification;
using Artech.Packages.Patterns.Custom;


namespace SyriVia.Patterns.PXOAV.CustomType
{
	class PXOAVCustomTypeSupport : PatternCustomTypeSupport
	{
		public override IPatternCustomTypeEditor GetTypeEditor(string typeId)
		{
			switch (typeId)
			{
				case "ThemeClass":
					return new ThemeClassCustomTypeEditor();
			}

			throw new PatternDefinitionException("Format Unknown Custom Type in PXOAV");
		}
	}
}
