/*
 * Reads the configured numeric edit-box lengths, parses each "length" or "length.decimals" entry
 * into a NumericLength, and serves them sorted by one of two orders. The entry strings and the
 * parsed list are cached in static fields on first access and kept until Reload clears them.
 * Sorting is done by NumericLengthComparer, which delegates to NumericLength.CompareTo with the
 * chosen ComparisonType.
 */
using System;
using Artech.Architecture.Common.Objects;
using Artech.Genexus.Common.Objects;
using Artech.Genexus.Common.Parts;
using Artech.Architecture.Common.Services;
using Artech.Udm.Framework;
using Artech.Common.Helpers;
using Artech.Genexus.Common;
using Artech.Architecture.Common.Diagnostics;
using Artech.Packages.Patterns;
using Artech.Architecture.Common.Descriptors;
using Artech.Common.Diagnostics;
using SyriVia.Patterns.PXTools.Helper;

namespace SyriVia.Patterns.PXOAV.Helpers
{
	public class NumericLengths
	{
		/// <summary>
		/// Static caches shared by all callers; both stay null until first use or after Reload.
		/// </summary>
		private static string[] m_ConfigLengths;
		private static System.Collections.ArrayList m_List;

		private NumericLengths() { }

		/// <summary>
		/// Clears both caches, so the next access reads the configuration again and reparses it.
		/// </summary>
		public static void Reload()
		{
			m_ConfigLengths = null;
			m_List = null;
		}

		private static string[] ConfigLengths
		{
			get
			{
				if (m_ConfigLengths == null)
				{
					string strConfigLengths = GlobalOAVConfig.Config.EditBoxLengths("Numeric");
					// Entries are separated by ';'. Empty entries, such as one caused by a
					// trailing ';', are skipped.
					m_ConfigLengths = strConfigLengths.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
				}

				return m_ConfigLengths;
			}
		}

		private static System.Collections.ArrayList List
		{
			get
			{
				// Built once from ConfigLengths; an entry that is not numeric makes int.Parse
				// throw here.
				if (m_List == null)
				{
					m_List = new System.Collections.ArrayList();

					foreach (string configLength in ConfigLengths)
					{
						NumericLength nLength = new NumericLength(configLength);

						m_List.Add(nLength);
					}
				}

				return m_List;
			}
		}

		public static System.Collections.ArrayList LengthDecimalAscending()
		{
			NumericLengthComparer nComparer = new NumericLengthComparer();

			nComparer.ComparisonMethod = NumericLengthComparer.ComparisonType.LengthDecimalAscending;

			// Sorts the cached list in place and returns that same instance, so a list obtained
			// earlier is reordered by any later call to either sorting method.
			List.Sort(nComparer);

			return List;
		}

		/// <summary>
		/// With entries 5.2 and 8 this returns 8 first, then 5.2 (decimals 0 before 2), whereas
		/// LengthDecimalAscending returns 5.2 first.
		/// </summary>
		public static System.Collections.ArrayList DecimalLengthAscending()
		{
			NumericLengthComparer nComparer = new NumericLengthComparer();

			nComparer.ComparisonMethod = NumericLengthComparer.ComparisonType.DecimalLengthAscending;

			List.Sort(nComparer);

			return List;
		}
	}

	public class NumericLength
	{
		private int m_Length;
		private int m_Decimal;

		/// <summary>
		/// "12.2" gives Length 12 and Decimal 2, and "10" gives Length 10 with Decimal left at 0.
		/// Only the first two dot-separated parts are read.
		/// </summary>
		public NumericLength(string stringLength)
		{
			if (stringLength.IndexOf(".") != -1)
			{
				m_Length = int.Parse(stringLength.Split('.')[0]);
				m_Decimal = int.Parse(stringLength.Split('.')[1]);
			}
			else
			{
				m_Length = int.Parse(stringLength);
			}
		}

		public int Length
		{
			get { return m_Length; }
		}

		public int Decimal
		{
			get { return m_Decimal; }
		}

		public string Suffix
		{
			get
			{
				// Zero decimals drop the part after the underscore, so "10" and "10.0" both give
				// "10", while 12.2 gives "12_2".
				if (m_Decimal == 0)
				{
					return m_Length.ToString();
				}
				else
				{
					return m_Length.ToString() + "_" + m_Decimal.ToString();
				}
			}
		}

		/// <summary>
		/// Compares by the first field and falls back to the second on ties, returning -1, 0 or +1.
		/// </summary>
		public int CompareTo(NumericLength n2, NumericLengthComparer.ComparisonType comparisonMethod)
		{
			switch (comparisonMethod)
			{
				case NumericLengthComparer.ComparisonType.LengthDecimalAscending:

					if (m_Length < n2.Length)
					{
						return -1;
					}
					else
					if (m_Length == n2.Length)
					{
						if (m_Decimal < n2.Decimal)
						{
							return -1;
						}
						else
						if (m_Decimal == n2.Decimal)
						{
							return 0;
						}
						else
						{
							return +1;
						}
					}
					else
					{
						return +1;
					}

				case NumericLengthComparer.ComparisonType.DecimalLengthAscending:

					if (m_Decimal < n2.Decimal)
					{
						return -1;
					}
					else
					if (m_Decimal == n2.Decimal)
					{
						if (m_Length < n2.Length)
						{
							return -1;
						}
						else
						if (m_Length == n2.Length)
						{
							return 0;
						}
						else
						{
							return +1;
						}
					}
					else
					{
						return +1;
					}

				// An unrecognised comparison type treats every pair as equal.
				default:

					return 0;
			}
		}
	}

	/// <summary>
	/// NumericLengthComparer class used to compare numeric lengths
	/// </summary>
	public class NumericLengthComparer : System.Collections.IComparer
	{
		/// <summary>
		/// enumerates the comparison types
		/// </summary>
		public enum ComparisonType
		{
			/// <summary>
			/// Compare the length first, then the decimals
			/// </summary>
			LengthDecimalAscending,
			/// <summary>
			/// Compare the decimals first, then the length
			/// </summary>
			DecimalLengthAscending
		}
		/// <summary>
		/// Unset, it holds the enum's first member, LengthDecimalAscending.
		/// </summary>
		private ComparisonType m_ComparisonType;

		/// <summary>
		/// Compare to Numeric objects
		/// </summary>
		/// <returns>returns a -1 if the first is smaller, 0 if they are the same and a 1 if the first is greater than the second</returns>
		public int Compare(Object o1, Object o2)
		{
			NumericLength _Length1;
			NumericLength _Length2;

			// Both arguments must be NumericLength; anything else, null included, throws
			// ArgumentException.
			if (o1 is NumericLength)
			{
				_Length1 = o1 as NumericLength;
			}
			else
			{
				throw new System.ArgumentException("Object is not of type NumericLength.");
			}

			if (o2 is NumericLength)
			{
				_Length2 = o2 as NumericLength;
			}
			else
			{
				throw new System.ArgumentException("Object is not of type NumericLength.");
			}
			return (_Length1.CompareTo(_Length2, m_ComparisonType));
		}

		/// <summary>
		/// This property sets the type of the comparison
		/// </summary>
		public ComparisonType ComparisonMethod
		{
			get { return m_ComparisonType; }
			set { m_ComparisonType = value; }
		}
	}
}
