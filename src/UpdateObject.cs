using System.Text;

namespace SyriVia.Patterns.PXOAV
{
	/// <summary>
	/// Puts generated code into a rules or events source, wrapped between the start and end
	/// markers of an <see cref="UpdateObjectParameters"/> so a later run can find and remove it.
	/// </summary>
	public static class UpdateObject
	{
		const string	k_NewLine	= "\r\n";

		/// <summary>
		/// Where a generated block goes relative to the user's own code.
		/// </summary>
		public enum CodePosition
		{
			BeforeOriginal,
			AfterOriginal
		}

		#region Rules

		/// <summary>
		/// Replaces any earlier marked block with one holding <paramref name="code"/>, placed
		/// before or after the user's rules.
		/// </summary>
		public static void AppendRules(BasicParser parser, string code, UpdateObjectParameters parameters)
		{
			while (parser.DeleteBlock(new string[] { parameters.StartMarker }, new string[] { parameters.EndMarker }))
			{
			}

			string block = MarkedBlock(code, parameters);
			if (parameters.Position == CodePosition.BeforeOriginal)
				parser.Text = block + parser.Text;
			else
				parser.Text = EndWithLineBreak(parser.Text) + block;
		}

		#endregion

		#region Events

		/// <summary>
		/// Puts a marked block holding <paramref name="code"/> into each of the named events: first
		/// in its body or last before its EndEvent. An event the source lacks is added at the end.
		/// Earlier blocks are not removed here (see <see cref="BasicParser.DeleteBlock"/>).
		/// </summary>
		/// <exception cref="BasicParserException">An event has no EndEvent.</exception>
		public static void UpdateEventCode(BasicParser parser, string[] events, string code, UpdateObjectParameters parameters)
		{
			string block = MarkedBlock(code, parameters);
			foreach (string name in events)
			{
				int bodyStart;
				int endEventStart;
				if (parser.FindEvent(name, out bodyStart, out endEventStart))
				{
					int index = parameters.Position == CodePosition.BeforeOriginal ? bodyStart : endEventStart;
					parser.Text = parser.Text.Insert(index, block);
				}
				else
				{
					parser.Text = EndWithLineBreak(parser.Text) + "Event " + name + k_NewLine + block + "EndEvent" + k_NewLine;
				}
			}
		}

		#endregion

		/// <summary>
		/// The start marker, the code and the end marker, each on its own CRLF-ended line(s).
		/// </summary>
		static string MarkedBlock(string code, UpdateObjectParameters parameters)
		{
			string body = code.Replace("\r\n", "\n").Replace("\n", k_NewLine);

			StringBuilder sb = new StringBuilder();
			sb.Append(parameters.StartMarker).Append(k_NewLine);
			sb.Append(body);
			if (body.Length > 0 && !body.EndsWith(k_NewLine))
				sb.Append(k_NewLine);
			sb.Append(parameters.EndMarker).Append(k_NewLine);
			return sb.ToString();
		}

		static string EndWithLineBreak(string text)
		{
			return text.Length == 0 || text.EndsWith("\n") ? text : text + k_NewLine;
		}
	}
}
