/*
 * Provides string and digit helpers. SetAt edits a string through a ref parameter. Remove and
 * Count strip or tally a substring. The digit helpers convert between character positions and
 * digit ordinals, skipping any non-digit characters.
 */
using System;
using System.Windows.Forms;
namespace Cyrodor.Grid
{
	/// <summary>
	/// Utilities.
	/// </summary>
	public class OGUtilities
	{
		public OGUtilities()
		{}

		/// <summary>
		/// Swaps sCount characters at iIndex for pat, whatever its length; "abcde",1,2,"X" gives
		/// "aXde".
		/// </summary>
		public static void SetAt(ref string s, int iIndex, int sCount, string pat)
		{
			s = s.Remove(iIndex,sCount);
			s = s.Insert(iIndex,pat);
		}

		public static void SetAt(ref string s, int iIndex, char pat)
		{
			SetAt(ref s,iIndex,1,pat.ToString());
		}

		/// <summary>
		/// Repeats until no match remains, so matches formed by a removal also go: "aabb" minus
		/// "ab" gives "".
		/// </summary>
		public static String Remove(String s, String pattern)
		{
			// IndexOf of an empty pattern returns 0 and removes nothing, so the loop would never
			// end.
			if(string.IsNullOrEmpty(pattern))
				return s;
			for(;;)
			{
				int iIndex = s.IndexOf(pattern);
				if(iIndex == -1)
					break;
				// Remove first occurrance.
				s = s.Remove(iIndex,pattern.Length); 
			}
			return s;
		}

		public static int Count(String s, char pat)
		{
			int count = 0;
			foreach(char c in s)
			{
				count += (c==pat)?1:0;
			}

			return count;
		}

		/// <summary>
		/// Searching resumes after each match, so overlaps are skipped: "aa" in "aaa" counts once.
		/// </summary>
		public static int Count(String s, string pat)
		{
			int count = 0;
			int iIndex = 0;

			if(string.IsNullOrEmpty(pat))
				return count;

			for(;;)
			{
				iIndex = s.IndexOf(pat,iIndex);
				if(iIndex==-1)
					break;
				count++;
				iIndex += pat.Length;
			}
			return count;
		}
		
		/// <summary>
		/// Digits before iPos give the ordinal of the next digit; "a1b2",3 gives 1.
		/// </summary>
		static public int GetDigitAfterIndex(int iPos, string p)
		{
			if(iPos <= 0)
				return 0;
			return CountDigits(p.Substring(0,iPos));
		}
		

		/// <summary>
		/// Returns the ordinal of the last digit before iPos, or -1 if there is none.
		/// </summary>
		static public int GetDigitBeforeIndex(int iPos, string p)
		{
			if(iPos <= 0)
				return -1;
			return CountDigits(p.Substring(0,iPos)) - 1;
		}
		


		/// <summary>
		/// Inverse of GetDigitAfterIndex: "a1b2",1 returns 3, and too few digits gives -1.
		/// </summary>
		static public int GetDigitIndex(int iDigitNumber, string p)
		{
			if(p != "")
			{
				int iDigitOccurance = 0;
				for(int i=0;  i<p.Length; i++)
				{
					if(char.IsDigit(p[i]))
					{
						if(++iDigitOccurance > iDigitNumber)
							return i;
					}
				}
			}
			return -1;
		}

		static public int CountDigits(string s)
		{
			int  count = 0;
			foreach(char c in s)
			{
				if(char.IsDigit(c))
					count++;
			}
			return count;
		}

		/// <summary>
		/// An empty string yields true.
		/// </summary>
		static public bool IsAllDigits(string s)
		{
			bool fIsAllDigits = true;
			foreach(char c in s)
			{
				if(! char.IsDigit(c) )
				{
					fIsAllDigits = false;
					break;
				}
			}
			return fIsAllDigits;
		}
		
	}
}
