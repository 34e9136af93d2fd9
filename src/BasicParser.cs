using System.Text.RegularExpressions;

namespace SyriVia.Patterns.PXOAV
{
	/// <summary>
	/// Holds the source of a rules or events part while it is edited: finds and removes marked
	/// blocks and locates events. Lines may end in CRLF or LF; the host's language ignores case.
	/// </summary>
	public class BasicParser
	{
		string		m_Text;

		public BasicParser(string source)
		{
			m_Text = source;
		}

		/// <summary>
		/// The current source, with every edit made so far.
		/// </summary>
		public string Text
		{
			get { return m_Text; }
			internal set { m_Text = value; }
		}

		/// <summary>
		/// Same as <see cref="Text"/>.
		/// </summary>
		public override string ToString()
		{
			return m_Text;
		}

		#region Blocks

		/// <summary>
		/// Removes the first block that runs from one of the start markers through the next end
		/// marker, both included. When the block occupies whole lines, its indentation and the line
		/// break after the end marker go too, so no empty line is left behind.
		/// </summary>
		/// <returns>true when a block was removed, false when there is none.</returns>
		/// <exception cref="BasicParserException">A start marker has no end marker after it.</exception>
		public bool DeleteBlock(string[] startMarkers, string[] endMarkers)
		{
			int startLength;
			int start = IndexOfAny(startMarkers, 0, out startLength);
			if (start < 0)
				return false;

			int endLength;
			int end = IndexOfAny(endMarkers, start + startLength, out endLength);
			if (end < 0)
				throw new BasicParserException(string.Format("The block starting with \"{0}\" has no end marker.", m_Text.Substring(start, startLength)));
			end += endLength;

			int lineStart = SkipBlanksBack(start);
			if (lineStart == 0 || m_Text[lineStart - 1] == '\n')
			{
				start = lineStart;
				end = SkipBlanks(end);
				if (end < m_Text.Length && m_Text[end] == '\r')
					end++;
				if (end < m_Text.Length && m_Text[end] == '\n')
					end++;
			}

			m_Text = m_Text.Remove(start, end - start);
			return true;
		}

		/// <summary>
		/// The first position at or after <paramref name="from"/> where any of the markers occurs
		/// (exact match), or -1.
		/// </summary>
		int IndexOfAny(string[] markers, int from, out int length)
		{
			int found = -1;
			length = 0;
			foreach (string marker in markers)
			{
				int index = m_Text.IndexOf(marker, from, System.StringComparison.Ordinal);
				if (index >= 0 && (found < 0 || index < found))
				{
					found = index;
					length = marker.Length;
				}
			}
			return found;
		}

		int SkipBlanksBack(int index)
		{
			while (index > 0 && (m_Text[index - 1] == ' ' || m_Text[index - 1] == '\t'))
				index--;
			return index;
		}

		int SkipBlanks(int index)
		{
			while (index < m_Text.Length && (m_Text[index] == ' ' || m_Text[index] == '\t'))
				index++;
			return index;
		}

		#endregion

		#region Events

		static readonly Regex s_AnyEventLine = new Regex(@"^[ \t]*Event[ \t]", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
		static readonly Regex s_EndEventLine = new Regex(@"^[ \t]*EndEvent(?!\w)", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

		/// <summary>
		/// Finds the first <c>Event name</c> … <c>EndEvent</c> of the source, the name bare or in
		/// single quotes. Only a line that begins with the keyword counts, so comment lines and
		/// string literals are not taken for an event.
		/// </summary>
		/// <param name="bodyStart">Where the line after the <c>Event</c> line begins.</param>
		/// <param name="endEventStart">Where the <c>EndEvent</c> line begins.</param>
		/// <returns>false when the source has no such event.</returns>
		/// <exception cref="BasicParserException">The event has no EndEvent before the next event or the end of the source.</exception>
		internal bool FindEvent(string name, out int bodyStart, out int endEventStart)
		{
			string quotedName = Regex.Escape(name);
			Regex eventLine = new Regex(@"^[ \t]*Event[ \t]+(" + quotedName + "|'" + quotedName + @"')[ \t]*(//.*|/\*.*)?$",
				RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

			bodyStart = -1;
			endEventStart = -1;
			int lineStart = 0;
			while (lineStart < m_Text.Length)
			{
				int lineBreak = m_Text.IndexOf('\n', lineStart);
				int nextLine = lineBreak < 0 ? m_Text.Length : lineBreak + 1;
				string line = m_Text.Substring(lineStart, nextLine - lineStart).TrimEnd('\r', '\n');

				if (bodyStart < 0)
				{
					if (eventLine.IsMatch(line))
						bodyStart = nextLine;
				}
				else if (s_EndEventLine.IsMatch(line))
				{
					endEventStart = lineStart;
					return true;
				}
				else if (s_AnyEventLine.IsMatch(line))
				{
					break;
				}
				lineStart = nextLine;
			}

			if (bodyStart < 0)
				return false;
			throw new BasicParserException(string.Format("Event {0} has no EndEvent.", name));
		}

		#endregion
	}
}
