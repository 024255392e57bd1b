/*
 * Static helpers for open numeric range checks and for detecting which scripts appear in a string.
 * Each Has* method scans the characters and returns on the first match, and a null string throws
 * on its Length access.
 */
using UnityEngine;
using System;

namespace MELVERIX
{
	public class QRoleBasicSupportFuncs
	{
		// for int and float's range
		public static bool CheckInRange(int i, int min, int max)
		{
			return i > min && i < max;
		}

		public static bool CheckInRange(float f, float min, float max)
		{
			return f > min && f < max;
		}


		// for chinese
		public static bool HasChineseChar(string s)
		{
			for (int i = 0; i < s.Length; ++i)
				if (IsChinese(s[i]))
					return true;
			return false;
		}

		public static bool IsChinese(char ch)
		{
			// Covers only the common CJK ideograph block from 4E00 to 9FA5; extension blocks and
			// CJK punctuation do not match.
			return '\u4e00' <= ch && ch <= '\u9fa5';
		}

		// for english
		public static bool HasEnglishChar(string s)
		{
			for (int i = 0; i < s.Length; ++i)
				if (IsEnglish(s[i]))
					return true;
			return false;
		}

		public static bool IsEnglish(char ch)
		{
			// Only ASCII letters count; a letter such as 'é' is rejected by the below-0x80 test.
			return Char.IsLetter(ch) && ch < '\u0080';
		}

		// for Korean
		public static bool IsKorean(char ch)
		{
			// Matches the Hangul syllable block from AC00 up to D7FF; Hangul jamo in other blocks
			// do not match.
			return ch >= '\uac00' && ch <= '\ud7ff';
		}

		public static bool HasKoreanChar(string s)
		{
			for (int i = 0; i < s.Length; ++i)
				if (IsKorean(s[i]))
					return true;
			return false;
		}

		//for Thailand
		public static bool IsThailand(char ch)
		{
			// Matches the Thai block from 0E00 to 0E7F, which includes Thai digits and marks as
			// well as letters.
			return ch >= '\u0E00' && ch <= '\u0E7F';
		}

		public static bool HasThailandChar(string s)
		{
			for (int i = 0; i < s.Length; ++i)
				if (IsThailand(s[i]))
					return true;
			return false;
		}
	}
}
