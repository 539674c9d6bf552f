/*
 * Conversions between text and numbers. The single-value parsers wrap double.TryParse and
 * int.TryParse, and the sign checks are built on them. The regex checks demand a strict canonical
 * spelling. The array extractors scan free text with a regex, and can expand an "n*value" prefix
 * into n copies. Also included are WinForms helpers that measure text in a control's font and
 * hard-wrap it to a width, plus general regex match and extract helpers. The class holds no state.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ZENRERIX
{
	/// <summary>此类是关于文本与数值转换的各种操作方法的封装。</summary>
	public sealed class 文本操作
	{
		/// <summary>
		/// 将文本转换为双精度浮点数。
		/// </summary>
		/// <param name="文本">待转换的文本</param>
		/// <param name="是否成功">转换成功则为true；否则为false</param>
		/// <returns>转换成功则返回对应的double值；否则返回0</returns>
		public static double ToDouble (string 文本, out bool 是否成功)
		{ 
			double result;
			// TryParse uses the current culture and accepts surrounding whitespace and group
			// separators. It fails on null. On failure it sets result to 0, which is what is
			// returned.
			是否成功 = double.TryParse (文本, out result);
            return result;
		}

		/// <summary>
		/// 将文本转换为双精度浮点数。
		/// </summary>
		/// <param name="文本">待转换的文本</param>
		/// <returns>转换成功则返回对应的double值；否则返回0</returns>
		public static double ToDouble (string 文本)
		{
			// The success flag is discarded, so "abc" and "0" both return 0; use IsDouble to tell
			// them apart.
			return ToDouble(文本, out _);
		}

		/// <summary>
		/// 判断文本能否被转换为双精度浮点数
		/// </summary>
		/// <param name="文本">待测试的文本</param>
		/// <returns>可以转换则返回true；否则返回false</returns>
		public static bool IsDouble (string 文本)
		{
            ToDouble(文本,out bool 是否成功);
            return 是否成功;
        }

		/// <summary>
		/// 判断是否是数字文本的方法 - 正则表达式方法，仅限于计算规范文本形式的0及浮点型数字
		/// </summary>
		/// <param name="文本">待测试文本</param>
		/// <returns>规范文本形式的数则返回true；否则返回false</returns>
		public static bool IsDouble标准 (string 文本)
		{
			// In the alternation, ^ binds only to the first branch and $ only to the last, so the
			// match can be partial. The Value == 文本 test enforces a whole-string match: "12a"
			// matches "12", which differs from the text, so the result is false. "0.5" and "-0.5"
			// pass through the second branch.
			Match 匹配项 = Regex.Match(文本, @"^(-?[1-9]\d*(\.\d+)?)|(-?0(\.\d+))|0$"); 
			
			return 匹配项.Success && 匹配项.Value == 文本;
		}

		/// <summary>
		/// 将文本转换为整型数。
		/// </summary>
		/// <param name="文本">待转换的文本</param>
		/// <param name="是否成功">转换成功则为true；否则为false</param>
		/// <returns>转换后的整型数；若无法转换则为0</returns>
		public static int ToInt (string 文本, out bool 是否成功)
		{
            int result;
			是否成功 = int.TryParse (文本, out result);
            return result;
		}

		/// <summary>
		/// 将文本转换为整型数。
		/// </summary>
		/// <param name="文本">待转换的文本</param>
		/// <returns>若无法成功转换为int对象则为0</returns>
		public static int ToInt (string 文本)
		{
			return ToInt (文本, out _);
		}

		/// <summary>
		/// 判断文本是否为整数形文本
		/// </summary>
		/// <param name="文本">文本形式的整数</param>
		/// <returns>若文本是合法的整数形文本则返回true</returns>
		public static bool IsInt (string 文本)
		{
			ToInt(文本, out bool 是否成功);
			return 是否成功;
		}

		/// <summary>
		/// 判断文本是否符合整数标准
		/// </summary>
		/// <param name="文本">待判断的文本</param>
		/// <returns>文本完全符合整数标准则返回true；否则返回false</returns>
		public static bool IsInt标准 (string 文本)
		{
            // The pattern is anchored, so the whole string must be canonical: "+5", "05", "-0" and
            // " 5" are rejected, even though IsInt accepts " 5" and "+5". The int range is not
            // checked, so "99999999999" passes here but fails IsInt.
            return Regex.Match(文本, @"^(0|(-?[1-9]\d*))$").Success;
        }

		/// <summary>
		/// 确认一个文本是否是不等于0的数？
		/// </summary>
		/// <param name="文本">待测试的文本</param>
		public static bool IsDouble非零 (string 文本)
		{
			// On a failed parse the flag is false, so returning it yields false. The sibling sign
			// checks below follow the same pattern.
			double result = ZENRERIX.文本操作.ToDouble(文本, out bool 是否成功);
			if (是否成功)
			{
				return result != 0;
			}
			return 是否成功;
		}

		/// <summary>
		/// 确认一个文本是否是大于0的数？
		/// </summary>
		/// <param name="文本">待测试的文本</param>
		public static bool IsDouble正 (string 文本)
		{
            double result = ZENRERIX.文本操作.ToDouble(文本, out bool 是否成功);
            if (是否成功)
			{
				return result > 0;
			}
            return 是否成功;
		}

		/// <summary>
		/// 确认一个文本是否是大于等于0的非负数？
		/// </summary>
		/// <param name="文本">待测试的文本</param>
		public static bool IsDouble非负 (string 文本)
		{
            double result = ZENRERIX.文本操作.ToDouble(文本, out bool 是否成功);
            if (是否成功)
			{
				return result >= 0;
			}
            return 是否成功;
		}

		/// <summary>
		/// 确认一个文本是否是小于0的数？
		/// </summary>
		/// <param name="文本">待测试的文本</param>
		public static bool IsDouble负 (string 文本)
		{
            double result = ZENRERIX.文本操作.ToDouble(文本, out bool 是否成功);
            if (是否成功)
			{
				return result < 0;
			}
            return 是否成功;
		}

		/// <summary>
		/// 确认一个文本是否是小于等于0的非正数？
		/// </summary>
		/// <param name="文本">待测试的文本</param>
		public static bool IsDouble非正 (string 文本)
		{
            double result = ZENRERIX.文本操作.ToDouble(文本, out bool 是否成功);
            if (是否成功)
			{
				return result <= 0;
			}
            return 是否成功;
		}

		/// <summary>
		/// 确认一个文本是否是不等于0的数？
		/// </summary>
		/// <param name="文本">待测试的文本</param>
		public static bool IsInt非零 (string 文本)
		{
            // The int result is widened to double, which does not change any of the comparisons.
            double result = ZENRERIX.文本操作.ToInt(文本, out bool 是否成功);
            if (是否成功)
			{
				return result != 0;
			}
            return false;
		}

		/// <summary>
		/// 确认一个文本是否是大于0的数？
		/// </summary>
		/// <param name="文本">待测试的文本</param>
		public static bool IsInt正 (string 文本)
		{
            double result = ZENRERIX.文本操作.ToInt(文本, out bool 是否成功);
            if (是否成功)
			{
				return result > 0;
			}
            return 是否成功;
		}

		/// <summary>
		/// 确认一个文本是否是大于等于0的非负数？
		/// </summary>
		/// <param name="文本">待测试的文本</param>
		public static bool IsInt非负 (string 文本)
		{
            double result = ZENRERIX.文本操作.ToInt(文本, out bool 是否成功);
            if (是否成功)
			{
				return result >= 0;
			}
            return 是否成功;
		}

		/// <summary>
		/// 确认一个文本是否是小于0的数？
		/// </summary>
		/// <param name="文本">待测试的文本</param>
		public static bool IsInt负 (string 文本)
		{
            double result = ZENRERIX.文本操作.ToInt(文本, out bool 是否成功);
            if (是否成功)
			{
				return result < 0;
			}
            return 是否成功;
		}

		/// <summary>
		/// 确认一个文本是否是小于等于0的非正数？
		/// </summary>
		/// <param name="文本">待测试的文本</param>
		public static bool IsInt非正 (string 文本)
		{
            double result = ZENRERIX.文本操作.ToInt(文本, out bool 是否成功);
            if (是否成功)
			{
				return result <= 0;
			}
            return false;
		}

		/// <summary>
		/// 将文本转换为double数组 - 正则表达式方法
		/// </summary>
		/// <param name="文本">如：3.6 2*5.2 4.3</param>
		/// <param name="支持星号">若为true，如“2*5.2”的文本将被转换为2个5.2</param>
		/// <returns>将文本支持的转换为double数组；若转换失败则是个空数组</returns>
		public static double[] ToDoubleArray (string 文本, bool 支持星号 = false)
		{
			List<double> result = new List<double>();
			if (string.IsNullOrWhiteSpace (文本))
            {
				return result.ToArray ();
			}

			MatchCollection 匹配项集;
			if (支持星号)
			{
			// The optional prefix is a count with no leading zero, followed by "*". The pattern is
			// unanchored, so numbers embedded in other text are also picked up. "3.6 2*5.2 4.3"
			// gives [3.6, 5.2, 5.2, 4.3], while "0*5" gives [0, 5] because a count of 0 cannot
			// match the prefix.
			匹配项集 = Regex.Matches (文本, @"([1-9]\d*\*)?((-?[1-9]\d*(\.\d+)?)|(-?0(\.\d+))|0)");
				for (int i = 1; i <= 匹配项集.Count; i++)
				{
				string 匹配项 = 匹配项集 [i - 1].Value;
					if (匹配项.Contains ("*"))
					{
						int 索引 = 匹配项.IndexOf ("*");
						// A count beyond the int range makes int.Parse throw OverflowException;
						// the same applies to every count and to every int value parsed in the
						// methods below.
						int 数量 = int.Parse (匹配项.Substring (0, 索引));
						double 值 = double.Parse (匹配项.Substring (索引 + 1, 匹配项.Length - 索引 - 1));
						for (int j = 1; j <= 数量; j++)
						{
							result.Add (值);
						}
					}
					else
					{
						result.Add (double.Parse (匹配项集 [i - 1].Value));
					}
				}
			}
			else
			{
				匹配项集 = Regex.Matches (文本, @"(-?[1-9]\d*(\.\d+)?)|(-?0(\.\d+))|0");
				for (int i = 1; i <= 匹配项集.Count; i++)
				{
					result.Add (double.Parse (匹配项集 [i - 1].Value));
				}
			}
			return result.ToArray ();
		}

		public static double[] ToDoubleArray正 (string 文本, bool 支持星号 = false)
		{
			List<double> result = new List<double>();
			if (string.IsNullOrWhiteSpace (文本))
            {
				return result.ToArray ();
			}

			MatchCollection 匹配项集;
			if (支持星号)
			{
				匹配项集 = Regex.Matches (文本, @"([1-9]\d*\*)?([1-9]\d*|0)(\.\d+)?");
				for (int i = 1; i <= 匹配项集.Count; i++)
				{
				string 匹配项 = 匹配项集 [i - 1].Value;
					if (匹配项.Contains ("*"))
					{
						int 索引 = 匹配项.IndexOf ("*");
						int 数量 = int.Parse (匹配项.Substring (0, 索引));
						double 值 = double.Parse (匹配项.Substring (索引 + 1, 匹配项.Length - 索引 - 1));
						// A repeated zero such as "3*0" adds nothing, because the test covers the
						// whole group.
						if (值 > 0)
						{
							for (int j = 1; j <= 数量; j++)
							{
								result.Add (值);
							}
						}
					}
					else
					{
						double 值 = double.Parse (匹配项集 [i - 1].Value);
						if (值 > 0)
						{
							result.Add (值);
						}
					}
				}
			}
			else
			{
				匹配项集 = Regex.Matches (文本, @"([1-9]\d*|0)(\.\d+)?");
				for (int i = 1; i <= 匹配项集.Count; i++)
				{
					double 值 = double.Parse (匹配项集 [i - 1].Value);
					if (值 > 0)
					{
						result.Add (值);
					}
				}
			}
			return result.ToArray ();
		}

		/// <summary>
		/// 将仅由合法文本组成的文本转换为int数组 - 正则表达式方法
		/// </summary>
		/// <param name="文本">如“3 2*5 300 -3”（所有合法的整型数形文本）</param>
		/// <param name="支持星号">若为true，如“2*5”则会被转换为2个5插入到数组当中</param>
		/// <returns>若转换失败则是个空数组</returns>
		public static int[] ToIntArray (string 文本,bool 支持星号=false)
		{
			List<int> result = new List<int>();
			if (string.IsNullOrWhiteSpace (文本))
            {
				return result.ToArray ();
			}

			MatchCollection 匹配项集;
			if (支持星号)
			{
			// Without a lookbehind, "2-3" yields 2 and -3, and "2*-5" yields five copies of... no:
			// it yields -5 twice, because "2*" is taken as the count.
			匹配项集 = Regex.Matches (文本, @"([1-9]\d*\*)?(0|(-?[1-9]\d*))");//将所有合法的整型数形文本，或者 重复项*合法的整型数形文本 匹配，如“3 2*5 300 2-3”
				for (int i = 1; i <= 匹配项集.Count; i++)
				{
				string 匹配项 = 匹配项集 [i - 1].Value;
					if (匹配项.Contains ("*"))
					{
						int 索引 = 匹配项.IndexOf ("*");
						int 数量 = int.Parse (匹配项.Substring (0, 索引));
						int 值 = int.Parse (匹配项.Substring (索引 + 1, 匹配项.Length - 索引 - 1));
						for (int j = 1; j <= 数量; j++)
						{
							result.Add (值);
						}
					}
					else
					{
						result.Add (int.Parse (匹配项集 [i - 1].Value));
					}
				}
			}
			else
			{
				匹配项集 = Regex.Matches (文本, @"(0|(-?[1-9]\d*))");
				for (int i = 1; i <= 匹配项集.Count; i++)
				{
					result.Add (int.Parse (匹配项集 [i - 1].Value));
				}
			}
			return result.ToArray ();
		}

		/// <summary>
		/// 将仅由合法文本组成的文本转换为int数组 - 正则表达式方法
		/// </summary>
		/// <param name="文本">如“3 5*5 300”（所有合法的正整形文本）</param>
		/// <param name="支持星号">若为true，如“2*5”则会被转换为2个5插入到数组当中</param>
		/// <returns>若转换失败则是个空数组</returns>
		public static int[] ToIntArray正(string 文本, bool 支持星号 = false)
		{
			List<int> result = new List<int>();
			if (string.IsNullOrWhiteSpace (文本))
			{
				return result.ToArray ();
			}

			MatchCollection 匹配项集;
			if (支持星号)
			{
			// The lookbehind (?<![-\d]) stops a match from starting after a minus sign or a digit,
			// so "-35" yields nothing and "2-3" yields only 2. In "2*-5" the prefix branch fails
			// on "-", so the engine drops the prefix and returns [2].
			匹配项集 = Regex.Matches (文本, @"([1-9]\d*\*)?((?<![-\d])[1-9]\d*)");//将所有合法的正整数形文本，或者 重复项*合法的正整数形文本 匹配，如“3 2*5 300 2-3”
				for (int i = 1; i <= 匹配项集.Count; i++)
				{
				string 匹配项 = 匹配项集 [i - 1].Value;
					if (匹配项.Contains ("*"))
					{
						int 索引 = 匹配项.IndexOf ("*");
						int 数量 = int.Parse (匹配项.Substring (0, 索引));
						int 值 = int.Parse (匹配项.Substring (索引 + 1, 匹配项.Length - 索引 - 1));
						for (int j = 1; j <= 数量; j++)
						{
							result.Add (值);
						}
					}
					else
					{
						result.Add (int.Parse (匹配项集 [i - 1].Value));
					}
				}
			}
			else
			{
				匹配项集 = Regex.Matches (文本, @"((?<![-\d])[1-9]\d*)");
				for (int i = 1; i <= 匹配项集.Count; i++)
				{
					result.Add (int.Parse (匹配项集 [i - 1].Value));
				}
			}
			return result.ToArray ();
		}

		/// <summary>
		/// 将仅由合法文本组成的文本转换为int数组 - 正则表达式方法
		/// </summary>
		/// <param name="文本">如“3 2*5 300 0”（查找所有合法的非负整数）</param>
		/// <param name="支持星号">若为true，如“2*5”则会被转换为2个5插入到数组当中</param>
		/// <returns>若转换失败则是个空数组</returns>
		public static int[] ToIntArray非负 (string 文本,bool 支持星号=false)
		{
			List<int> result = new List<int>();
			if (string.IsNullOrWhiteSpace (文本))
			{
				return result.ToArray ();
			}

			MatchCollection 匹配项集;
			if (支持星号)
			{
			// The lookbehind sits after the optional prefix, so "2*5" still expands to two 5s.
			// "05" gives only [0], because the 5 follows a digit, and "-0" is skipped.
			匹配项集 = Regex.Matches (文本, @"([1-9]\d*\*)?(?<![-\d])(0|([1-9]\d*))");
				for (int i = 1; i <= 匹配项集.Count; i++)
				{
				string 匹配项 = 匹配项集 [i - 1].Value;
					if (匹配项.Contains ("*"))
					{
						int 索引 = 匹配项.IndexOf ("*");
						int 数量 = int.Parse (匹配项.Substring (0, 索引));
						int 值 = int.Parse (匹配项.Substring (索引 + 1, 匹配项.Length - 索引 - 1));
						for (int j = 1; j <= 数量; j++)
						{
							result.Add (值);
						}
					}
					else
					{
						result.Add (int.Parse (匹配项集 [i - 1].Value));
					}
				}
			}
			else
			{
				匹配项集 = Regex.Matches (文本, @"(?<![-\d])(0|([1-9]\d*))");
				for (int i = 1; i <= 匹配项集.Count; i++)
				{
					result.Add (int.Parse (匹配项集 [i - 1].Value));
				}
			}
			return result.ToArray ();
		}

		/// <summary>
		/// 将仅由合法文本组成的文本转换为int数组 - 正则表达式方法
		/// </summary>
		/// <param name="文本">如“-3 2*-5 0”（查找所有合法的非正整数）</param>
		/// <param name="支持星号">若为true，如“2*-5”则会被转换为2个-5插入到数组当中</param>
		/// <returns>若转换失败则是个空数组</returns>
		public static int[] ToIntArray非正 (string 文本,bool 支持星号=false)
		{
			List<int> result = new List<int>();
			if (string.IsNullOrWhiteSpace (文本))
			{
				return result.ToArray ();
			}

			MatchCollection 匹配项集;
			if (支持星号)
			{
			// A bare 0 must not follow a digit, so the 0 in "10" is ignored. In "-0" the 0 follows
			// "-", which is not a digit, so it is taken as 0. Positive numbers match neither
			// branch, and "2*5" yields nothing.
			匹配项集 = Regex.Matches (文本, @"([1-9]\d*\*)?((?<!\d)0|-([1-9]\d*))");
				for (int i = 1; i <= 匹配项集.Count; i++)
				{
				string 匹配项 = 匹配项集 [i - 1].Value;
					if (匹配项.Contains ("*"))
					{
						int 索引 = 匹配项.IndexOf ("*");
						int 数量 = int.Parse (匹配项.Substring (0, 索引));
						int 值 = int.Parse (匹配项.Substring (索引 + 1, 匹配项.Length - 索引 - 1));
						for (int j = 1; j <= 数量; j++)
						{
							result.Add (值);
						}
					}
					else
					{
						result.Add (int.Parse (匹配项集 [i - 1].Value));
					}
				}
			}
			else
			{
				匹配项集 = Regex.Matches (文本, @"((?<!\d)0|-([1-9]\d*))");
				for (int i = 1; i <= 匹配项集.Count; i++)
				{
					result.Add (int.Parse (匹配项集 [i - 1].Value));
				}
			}
			return result.ToArray ();
		}

		/// <summary>
		/// 将仅由合法文本组成的文本转换为int数组 - 正则表达式方法
		/// </summary>
		/// <param name="文本">如“-3 2*-5 -300”（查找所有合法的负整数）</param>
		/// <param name="支持星号">若为true，如“2*-5”则会被转换为2个-5插入到数组当中</param>
		/// <returns>若转换失败则是个空数组</returns>
		public static int[] ToIntArray负 (string 文本,bool 支持星号=false)
		{
			List<int> result = new List<int>();
			if (string.IsNullOrWhiteSpace (文本))
			{
				return result.ToArray ();
			}

			MatchCollection 匹配项集;
			if (支持星号)
			{
				// Only "-" followed by a digit sequence with no leading zero matches, so "-0" is
				// skipped and "3-5" yields -5.
				匹配项集 = Regex.Matches (文本, @"([1-9]\d*\*)?(-([1-9]\d*))");
				for (int i = 1; i <= 匹配项集.Count; i++)
				{
				string 匹配项 = 匹配项集 [i - 1].Value;
					if (匹配项.Contains ("*"))
					{
						int 索引 = 匹配项.IndexOf ("*");
						int 数量 = int.Parse (匹配项.Substring (0, 索引));
						int 值 = int.Parse (匹配项.Substring (索引 + 1, 匹配项.Length - 索引 - 1));
						for (int j = 1; j <= 数量; j++)
						{
							result.Add (值);
						}
					}
					else
					{
						result.Add (int.Parse (匹配项集 [i - 1].Value));
					}
				}
			}
			else
			{
				匹配项集 = Regex.Matches (文本, @"(-([1-9]\d*))");
				for (int i = 1; i <= 匹配项集.Count; i++)
				{
					result.Add (int.Parse (匹配项集 [i - 1].Value));
				}
			}
			return result.ToArray ();
		}

		/// <summary>
		/// 将仅由合法文本组成的文本转换为int数组 - 正则表达式方法
		/// </summary>
		/// <param name="文本">如“-3 2*5 300”（查找所有合法的非零数）</param>
		/// <param name="支持星号">若为true，如“2*5”则会被转换为2个5插入到数组当中</param>
		/// <returns>若转换失败则是个空数组</returns>
		public static int[] ToIntArray非零 (string 文本,bool 支持星号=false)
		{
			List<int> result = new List<int>();
			if (string.IsNullOrWhiteSpace (文本))
			{
				return result.ToArray ();
			}

			MatchCollection 匹配项集;
			if (支持星号)
			{
			// With no lookbehind, zeros are skipped but a number's tail can still match: "05"
			// yields 5 and "0.5" yields 5.
			匹配项集 = Regex.Matches (文本, @"([1-9]\d*\*)?(-?([1-9]\d*))");
				for (int i = 1; i <= 匹配项集.Count; i++)
				{
				string 匹配项 = 匹配项集 [i - 1].Value;
					if (匹配项.Contains ("*"))
					{
						int 索引 = 匹配项.IndexOf ("*");
						int 数量 = int.Parse (匹配项.Substring (0, 索引));
						int 值 = int.Parse (匹配项.Substring (索引 + 1, 匹配项.Length - 索引 - 1));
						for (int j = 1; j <= 数量; j++)
						{
							result.Add (值);
						}
					}
					else
					{
						result.Add (int.Parse (匹配项集 [i - 1].Value));
					}
				}
			}
			else
			{
				匹配项集 = Regex.Matches (文本, @"(-?([1-9]\d*))");
				for (int i = 1; i <= 匹配项集.Count; i++)
				{
					result.Add (int.Parse (匹配项集 [i - 1].Value));
				}
			}
			return result.ToArray ();
		}

		/// <summary>
		/// 计算文本在指定控件中的渲染尺寸。
		/// </summary>
		/// <param name="控件">提供字体信息的控件引用（如Label、Button等）</param>
		/// <param name="文本">需要测量的文本内容</param>
		/// <returns>文本渲染后的尺寸（宽度和高度）</returns>
		public static System.Drawing.SizeF 取尺寸 (System.Windows.Forms.Control 控件,string 文本)
		{
			// MeasureText returns an integer Size, which converts implicitly to SizeF. The result
			// depends only on the control's Font, not on its size.
			return System.Windows.Forms.TextRenderer.MeasureText (文本, 控件.Font);
		}

        /// <summary>
        /// 按控件字体和指定的单行长度将长文本折成多行
        /// </summary>
        /// <param name="控件">提供字体信息的控件</param>
        /// <param name="文本">待折行的文本</param>
        /// <param name="单行长度">每行允许的宽度</param>
        /// <returns>按长度折行后的文本</returns>
        public static string 自动换行 (Control 控件, string 文本, float 单行长度)
        {
            // The average width of 15 copies of a full-width CJK character is used for every
            // character, so lines of narrower Latin text hold fewer characters than would actually
            // fit.
            float charWidth = 取尺寸(控件, new string('一', 15)).Width/15f;//字符宽度

            // Math.Round uses banker's rounding. A width of 300 with a charWidth of 12 gives 25
            // characters per line.
            int charsPerLine = int.Parse(Math.Round(单行长度 / charWidth).ToString());//每行最大字数
            
            // Returning early when charsPerLine is 0 or less also prevents an endless loop with a
            // zero step.
            if (文本.Length <= charsPerLine || charsPerLine <= 0)
            {
                return 文本;
            }
            else
            {
                // Trace with length 60 and 25 per line: the first 25 characters, then 25 more
                // (已折字数 becomes 50), then the last 10 on a third line. Breaks fall mid-word, and
                // existing line breaks count as characters.
                int 已折字数 = charsPerLine;
                string 结果 = 文本.Substring(0, charsPerLine);
                while (true)
                {
                    // The else branch runs only while more than charsPerLine characters remain, so
                    // the final chunk is never empty and no blank trailing line is added.
                    if (charsPerLine >= (文本.Length - 已折字数))
                    {
                        结果 += "\r\n" + 文本.Substring(已折字数, 文本.Length - 已折字数);
                        break;
                    }
                    else
                    {
                        结果 += "\r\n" + 文本.Substring(已折字数, charsPerLine);
                        已折字数 += charsPerLine;
                    }
                }
                return 结果;
            }
        }

        /// <summary>
        /// 检查文本是否匹配指定的正则表达式模式
        /// </summary>
        /// <param name="正则表达式">用于匹配的正则表达式模式字符串</param>
        /// <param name="文本">需要检查的文本内容</param>
        /// <returns>
        /// 如果文本匹配正则表达式返回true，否则返回false
        /// 如果参数为null也返回false
        /// </returns>
        public static bool 是否匹配 (string 正则表达式, string 文本)
		{
			if (文本 == null || 正则表达式 == null)
			{
				return false;
			}
			// An invalid pattern makes the Regex constructor throw ArgumentException; the null
			// guard above does not cover that.
			Regex 正则表达式对象 = new Regex (正则表达式);
			return 正则表达式对象.IsMatch (文本);
		}

		/// <summary>
		/// 完全匹配
		/// </summary>
		public static bool 是否全文匹配 (string 正则表达式, string 文本)
		{
			// There is no null guard here, so null text or a null pattern throws
			// ArgumentNullException. Only the leftmost match is compared: pattern "a|ab" on "ab"
			// matches "a", so the result is false.
			Match 匹配项 = Regex.Match (文本, 正则表达式);
			if (匹配项.Success)
			{
				return 匹配项.Value == 文本;
			}
			return false;
		}

		/// <summary>
		/// 提取字符串列表
		/// </summary>
		/// <param name="正则表达式">选取模式</param>
		/// <param name="文本">待筛选的文本</param>
		/// <returns>筛选的匹配项结果</returns>
		public static string[] 取匹配项 (string 正则表达式, string 文本)
		{
			if (文本 == null || 正则表达式 == null)
			{
				return new string[0];
			}
			Regex 正则表达式对象 = new Regex (正则表达式);
			MatchCollection 匹配项集 = 正则表达式对象.Matches (文本);
			var result= new List<string>();
			// Zero-width matches are included as empty strings: the pattern "\d*" on "a1" returns
			// "", "1", "".
			foreach (Match 匹配项 in 匹配项集)
			{
				result.Add (匹配项.Value);
			}

			return result.ToArray();
		}
	}
}
