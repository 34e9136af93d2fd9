namespace SyriVia.Patterns.PXOAV
{
	/// <summary>
	/// The two marker lines that wrap a generated block, and where the block goes relative to the
	/// user's own code.
	/// </summary>
	public class UpdateObjectParameters
	{
		readonly string						m_StartMarker;
		readonly string						m_EndMarker;
		readonly UpdateObject.CodePosition	m_Position;

		public UpdateObjectParameters(string start, string end, UpdateObject.CodePosition position)
		{
			m_StartMarker = start;
			m_EndMarker = end;
			m_Position = position;
		}

		/// <summary>
		/// The line that opens a generated block.
		/// </summary>
		public string StartMarker
		{
			get { return m_StartMarker; }
		}

		/// <summary>
		/// The line that closes a generated block.
		/// </summary>
		public string EndMarker
		{
			get { return m_EndMarker; }
		}

		/// <summary>
		/// Whether the block goes before or after the user's own code.
		/// </summary>
		public UpdateObject.CodePosition Position
		{
			get { return m_Position; }
		}
	}
}
