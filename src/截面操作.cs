/*
 * Normalizes and splits section specification strings. A spec is read as three parts: a prefix
 * (the leading run of characters other than digits and parentheses), a middle size part, and a
 * suffix (the trailing run of such characters). 格式化 removes spaces and line breaks, maps '*' to
 * 'x' and full-width parentheses to ASCII ones, upper-cases the prefix, lower-cases the suffix and
 * turns 'X' into 'x' in the size. 取前缀 and 取后缀 apply the same scans to the raw text. Example: "h
 * 200*100（5）" formats to "H200x100(5)".
 */
using System;

namespace ZENRERIX
{
    public sealed class 截面操作
    {
        /// <summary>
        /// 格式化截面
        /// </summary>
        /// <param name="截面"></param>
        /// <returns></returns>
        public static string 格式化(string 截面)
        {
            // Returns null when Program.allow is false, before the input is touched.
            if (!Program.allow)
                return null;

            string text = 截面.Replace(" ", "");
            text = text.Replace("\r", "");
            text = text.Replace("\n", "");
            text = text.Replace("*", "x");
            text = text.Replace("（", "(");
            text = text.Replace("）", ")");
            string 前缀 = "";
            // The prefix scan stops at the first digit or parenthesis, so a spec starting with "("
            // has an empty prefix.
            for (int i = 1; i <= text.Length; i++)
            {
                if ("0123456789()".IndexOf(text[i - 1]) == -1)
                {
                    前缀 += text[i - 1].ToString();
                    continue;
                }
                else
                {
                    break;
                }
            }

            前缀 = 前缀.ToUpper();
            string 后缀 = "";
            // The suffix scan walks back from the end and stops at the first digit or parenthesis,
            // so a spec ending in ")" has an empty suffix.
            for (int i = text.Length; i > 0; i--)
            {
                if ("0123456789()".IndexOf(text[i - 1]) == -1)
                {
                    // A string with no digits or parentheses gets an empty suffix, so everything
                    // stays in the prefix. The length check below then returns just the prefix.
                    if (i == 1)
                        后缀 = "";
                    else
                        后缀 = text[i - 1].ToString() + 后缀;
                    continue;
                }
                else
                {
                    break;
                }
            }
            后缀 = 后缀.ToLower();

            // Reached when prefix and suffix cover the whole text, which includes an empty input
            // returning "".
            if (text.Length - 前缀.Length - 后缀.Length == 0)
                return 前缀 + 后缀;

            // Example: "H200X100mm" has prefix "H" and suffix "mm", leaving the size "200X100",
            // which becomes "200x100" for "H200x100mm".
            string 尺寸 = text.Substring(前缀.Length,
                text.Length - 前缀.Length - 后缀.Length);
            尺寸 = 尺寸.Replace("X", "x");
            return 前缀 + 尺寸 + 后缀;
        }
        /// <summary>
        /// 获取截面前缀
        /// </summary>
        /// <param name="截面规格"></param>
        /// <returns></returns>
        public static string 取截面字符(string 截面规格)
        {
            // Example: "H200x100(5)mm" has suffix "mm"; dropping it leaves "H200x100(5)", and
            // removing digits and dots gives "Hx()".
            if (截面规格 == "")
                return "";
            string 后缀 = 取后缀(截面规格);
            string text = 截面规格.Substring(0, 截面规格.Length - 后缀.Length);
            for (int i = 0; i <= 9; i++)
            {
                text = text.Replace(i.ToString(), "");
            }
            text = text.Replace(".", "");

            return text;
        }
        /// <summary>
        /// 截面参数
        /// </summary>
        /// <param name="截面规格"></param>
        /// <returns></returns>
        public static double[] 取参数(string 截面规格)
        {
            return 文本操作.ToDoubleArray正(截面规格);

        }
        /// <summary>
        /// 获取截面前缀
        /// </summary>
        /// <param name="截面规格"></param>
        /// <returns></returns>
        public static string 取前缀(string 截面规格)
        {
            // Same scan as in 格式化 but on raw text, so case and spaces are kept; an empty input
            // gives "".
            string 前缀 = "";
            for (int i = 1; i <= 截面规格.Length; i++)
            {
                if ("0123456789()".IndexOf(截面规格[i - 1]) == -1)
                {
                    前缀 += 截面规格[i - 1].ToString();
                    continue;
                }
                else
                {
                    break;
                }
            }
            return 前缀;
        }
        /// <summary>
        /// 获取截面后缀
        /// </summary>
        /// <param name="截面规格"></param>
        /// <returns></returns>
        public static string 取后缀(string 截面规格)
        {
            // Same end scan as in 格式化, without lower-casing; text made only of non-digit
            // characters gives "", because the i == 1 step clears what was gathered.
            string 后缀 = "";
            for (int i = 截面规格.Length; i > 0; i--)
            {
                if ("0123456789()".IndexOf(截面规格[i - 1]) == -1)
                {
                    if (i == 1)
                        后缀 = "";
                    else
                        后缀 = 截面规格[i - 1].ToString() + 后缀;
                    continue;
                }
                else
                {
                    break;
                }
            }
            return 后缀;
        }
    }
}
