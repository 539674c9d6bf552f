/*
 * Static helpers for numeric arrays: formatting them as text, summing, packing a flat list of
 * coordinates into Tekla Point objects, testing whether a value is present, taking a number's sign
 * and reading the minimum or maximum. The two double-array formatters check the Program.allow flag
 * first and return null when it is false; every other method runs without that check. No method
 * keeps state between calls.
 */
using System;
using System.Collections;

using Tekla.Structures.Geometry3d;

namespace ZENRERIX
{
	/// <summary>此类存储将单维数组转换为3D点集等将值转换为另一个值的方法，包括数组中值的提取。</summary>
	public sealed class 数值转换
	{

        /// <summary>
        /// 将数字数组转换为数字文本
        /// </summary>
        /// <param name="数值数组">如{1 ,2, 3}</param>
        /// <returns>数字文本数组,如{"1","2","3"}</returns>
        public static string[] 到文本数组(double[] 数值数组)
        {
            // When Program.allow is false the caller gets null, not an empty array, so callers
            // must check for null before indexing.
            if(!Program.allow)
            {
                return null;
            }
            else
            {
                System.Collections.Generic.List<String> result = new System.Collections.Generic.List<string>();
                foreach (double 值 in 数值数组)
                {
                    // ToString uses the current culture, so 2.5 may become "2,5" on some systems.
                    result.Add(值.ToString());
                }
                return result.ToArray();
            }
            
        }

        /// <summary>
        /// 将数字数组转换为文本 - 将double形式的数组转换为数字数组，如将“{1,2,3}”转换为“1 2 3”
        /// </summary>
        /// <param name="数值数组">待转换的double形式数组</param>
        /// <returns>转换后的文本</returns>
        public static string 数组到文本 (double[] 数值数组)
		{
            if(!Program.allow)
            {
                return null;
            }
            else
            {
                string txt = "";
                foreach (double 值 in 数值数组)
                {
                    // Every value is prefixed with a space and the first space is removed
                    // afterwards: {1, 2.5} builds " 1 2.5", which becomes "1 2.5". An empty array
                    // stays "" and skips the Remove.
                    txt = txt + " " + 值.ToString();
                }
                //去掉开头的空格
                if (txt.Length > 0)
                {
                    txt = txt.Remove(0, 1);
                }
                return txt;
            }
			
		}

		/// <summary>
		/// 将数字数组转换为文本 - 将int形式的数组转换为数字数组，如将“{1,2,3}”转换为“1 2 3”
		/// </summary>
		/// <param name="数值数组">待转换的int形式数组</param>
		/// <returns>转换后的文本</returns>
		public static string 数组到文本 (int[] 数值数组)
		{
			string txt = "";
			foreach (int 值 in 数值数组)
			{
				txt = txt + " " + 值.ToString();
			}
			//去掉开头的空格
			if (txt.Length > 0)
			{
				txt = txt.Remove(0, 1);
			}
			return txt;
		}

		/// <summary>
		/// 提取数值数组总和
		/// </summary>
		/// <param name="数值数组">包含值的数组</param>
		/// <returns>数组中所有值的和；空数组则是0</returns>
		public static double 取数组和 (double[] 数值数组)
		{
			double result = 0;
			foreach(double 值 in 数值数组)
			{
				result += 值;
			}
			return result;
		}

		/// <summary>
		/// 将单维数组转换为3D点集
		/// </summary>
		/// <param name="数值数组">单维数组，如{1,2,1}）</param>
		/// <returns>3D点集（如{ 【X=1 Y=2 Z=1】 }）；若转换失败则是个数量为0的点集</returns>
		public static ArrayList 数组到3D点集 (double[] 数值数组)
		{
			ArrayList result = new ArrayList ();

			// Integer division drops a trailing partial triple: a length of 7 gives 2 points, and
			// the seventh value is ignored. Fewer than 3 values gives an empty list.
			int 数量 = 数值数组.Length / 3;
			for (int i = 1; i <= 数量; i++)
			{
				Point item = new Point();
				// Point i reads indices (i-1)*3 to (i-1)*3+2, so for i = 2 that is indices 3, 4
				// and 5.
				item.X = 数值数组[(i-1) * 3];
				item.Y = 数值数组[(i-1) * 3 + 1];
				item.Z = 数值数组[(i-1) * 3 + 2];
				result.Add (item);
			}
			return result;
		}

		/// <summary>
		/// 检查数值数组中是否已经包含与判断值相同的值
		/// </summary>
		/// <param name="数值数组">待查找的数值数组</param>
		/// <param name="判断值">搜寻值</param>
		/// <returns>若发现了判断值则返回true；否则返回false</returns>
		public static bool 是否包含 (double[] 数值数组, double 判断值)
		{
			for (int i = 1; i <= 数值数组.Length; i++)
			{
				// The comparison is exact equality on doubles, so 0.1+0.2 does not match 0.3, and
				// NaN never matches anything, not even NaN.
				if (判断值 == 数值数组[i-1])
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 检查数值数组中是否已经包含与判断值相同的值
		/// </summary>
		/// <param name="数值数组">待查找的数值数组</param>
		/// <param name="判断值">搜寻值</param>
		/// <returns>若发现了判断值则返回true；否则返回false</returns>
		public static bool 是否包含 (int[] 数值数组, int 判断值)
		{
			for (int i = 1; i <= 数值数组.Length; i++)
			{
				if (判断值 == 数值数组[i-1])
				{
					return true;
				}
			}
			return false;
		}

        /// <summary>
        /// 取整数的符号
        /// </summary>
        /// <param name="判断值"></param>
        /// <returns>正返回1；负返回-1；否则返回0</returns>
        public static int 取符号 (int 判断值)
		{
			if (判断值 > 0)
			{
				return 1;
			}
			else if (判断值 < 0)
			{
				return -1;
			}
			else
			{
				return 0;
			}
		}

		/// <summary>
		/// 取小数的符号
		/// </summary>
		/// <param name="判断值"></param>
		/// <returns>大于0返回1；小于0返回-1；否则返回0</returns>
		public static int 取符号 (double 判断值)
		{
			// NaN fails both comparisons and falls through to 0.
			if (判断值 > 0)
			{
				return 1;
			}
			else if (判断值 < 0)
			{
				return -1;
			}
			else
			{
				return 0;
			}
		}

		/// <summary>
		/// 提取双精度浮点数组中的最小值
		/// </summary>
		/// <param name="数值数组">提供值的单维数组</param>
		public static double 取最小值 (double[] 数值数组)
		{
			// Enumerable.Min throws InvalidOperationException on an empty array; Max below behaves
			// the same.
			return System.Linq.Enumerable.Min(数值数组);
		}

		/// <summary>
		/// 提取双精度浮点数数组最大值
		/// </summary>
		/// <param name="数值数组">提供值的单维数组</param>
		public static double 取最大值 (double[] 数值数组)
		{
			return System.Linq.Enumerable.Max(数值数组);
		}
	}
}
