// Plain stand-in for the host IDE's SDK (Artech.Common.Helpers.Templates): the template generator.
// It renders no template language: the output is the text of the template's source file, which the
// compiled template "<Name>.dll" stands beside as "<Name>.dkt".
using System.Collections.Generic;
using System.IO;

namespace Artech.Common.Helpers.Templates
{
	public static class Generator
	{
		public class GeneratorParameters
		{
			public GeneratorParameters()
			{
				Properties = new Dictionary<string, object>();
			}

			public Dictionary<string, object> Properties { get; private set; }
		}

		/// <summary>
		/// A missing template gives one error and no output.
		/// </summary>
		public static string GenerateToString(string templateFile, GeneratorParameters parameters, out List<string> errors)
		{
			errors = new List<string>();
			string source = Path.ChangeExtension(templateFile, ".dkt");
			if (!File.Exists(source))
			{
				errors.Add(string.Format("Template '{0}' not found.", source));
				return "";
			}
			return File.ReadAllText(source);
		}
	}
}
