/*
 * Lists the base names of files in a folder and derives a new numeric name from them. 取文件 returns
 * names without their extension. 自动命名 uses that list to find the smallest positive whole number
 * not yet taken as a base name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Data.OleDb;

namespace ZENRERIX
{
    public sealed class 目录操作
    {
        /// <summary>
        /// 取目录里的全部文件
        /// </summary>
        /// <param name="目录"></param>
        /// <returns></returns>
        public static string[] 取文件(string 目录, string 匹配名称 = "*")
        {
            List<string> 文件 = new List<string>();
            // A missing directory yields an empty array instead of an exception; only the top
            // folder is searched.
            if (Directory.Exists(目录) == false)
                return 文件.ToArray();

            string[] files = Directory.GetFiles(目录, 匹配名称);

            foreach (var item in files)
            {
                文件.Add(Path.GetFileNameWithoutExtension(item));
            }

            return 文件.ToArray();
        }

        /// <summary>
        /// 根据已有文件，生成整数文件名
        /// </summary>
        /// <param name="目录"></param>
        public static string 自动命名(string 目录)
        {
            string[] 文件 = 取文件(目录, "*.*");
            Int32 结果 = 0;
            bool 存在 = true;

            while (存在)
            {
                // Example: files "1.dwg", "2.txt" and "4.dwg" give base names 1, 2 and 4, so 3 is
                // returned; an empty folder gives "1". Matching is by exact string, so "01" does
                // not block 1.
                结果 = 结果 + 1;
                存在 = false;
                for (int i = 1; i <= 文件.Length; i++)
                {
                    if (文件[i - 1] == 结果.ToString())
                    {
                        存在 = true;
                        break;
                    }
                }
            }
            return 结果.ToString();
        }
    }
}
