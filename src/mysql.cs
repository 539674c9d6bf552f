/*
 * Reads user records from a MySQL server through static helpers. 数据库 builds queries against the
 * user tables, with values escaped by MySqlHelper.EscapeString. It runs them through MYSQL.查询 and
 * reads the first row with MYSQL.取文本 or MYSQL.取字节集, whose row numbers start at 1. Query errors
 * become an empty DataTable, and missing rows or columns become "" or null, so lookups report
 * absence instead of throwing. MYSQL.连接 returns null when 杂类.是否联网 reports no network, and 查询
 * accepts that null and returns an empty table.
 */
using MySql.Data.MySqlClient;
using System;
using System.Linq;
using System.Data;

namespace ZENRERIX
{
    public class 数据库
    {
        /// <summary>
        /// 取账号密码
        /// </summary>
        /// <param name="sql句柄"></param>
        /// <param name="账号"></param>
        /// <returns></returns>
        public static string 取密码(MySqlConnection sql句柄, string 账号)
        {
            // A null account is queried as an empty string; no matching row yields "", the same
            // result as an empty stored password.
            DataTable table = MYSQL.查询(sql句柄,
                $"select password from t_user where email='{MySqlHelper.EscapeString(账号 ?? "")}'");
            return MYSQL.取文本(table, 1, "password");
        }


        /// <summary>
        /// 取 账号 的头像
        /// 如没有头像，返回默认图标
        /// </summary>
        /// <param name="sql句柄"></param>
        /// <param name="账号"></param>
        /// <returns></returns>
        public static System.Drawing.Image 取头像(
            MySqlConnection sql句柄,
            string 账号)
        {

            DataTable table;
            table = MYSQL.查询(sql句柄,
                $"select 头像 from 用户 where 账号='{MySqlHelper.EscapeString(账号 ?? "")}'");

            // A NULL 头像, no matching row or a failed query all give null here, which falls back to
            // the image built from the bundled resource.
            byte[] 头像图片 = MYSQL.取字节集(table, 1, "头像");
            if (头像图片 == null)
            {
                return 字节集.到位图(ZENRERIX.Properties.Resources.头像);
            }
            else
                return 字节集.到位图(头像图片);
        }

        /// <summary>
        /// 是否绑定账号
        /// </summary>
        /// <param name="sql句柄"></param>
        /// <param name="账号"></param>
        /// <returns></returns>
        public static bool 是否绑定账号(MySqlConnection sql句柄, string 账号)
        {
            // An empty account returns false at once; a null account passes this check and is
            // queried as an empty string.
            if (账号 == "")
                return false;

            string 名称 = 杂类.取网卡名称();
            string 地址 = 杂类.取网卡地址();

            // An empty adapter name or address also returns false without querying.
            if (名称 == "" || 地址 == "")
                return false;

            DataTable table = MYSQL.查询(sql句柄, $"select * from 用户 where 网卡地址='{MySqlHelper.EscapeString(地址 ?? "")}' and 网卡名称='{MySqlHelper.EscapeString(名称 ?? "")}' and 账号='{MySqlHelper.EscapeString(账号 ?? "")}'");
            // One row matching address, adapter name and account together is enough; more than one
            // also counts as bound.
            if (table.Rows.Count > 0)
                return true;
            else
                return false;
        }
    }
    public class MYSQL
    {
        /// <summary>
        /// 连接服务器
        /// </summary>
        /// <param name="服务器"></param>
        /// <param name="账号"></param>
        /// <param name="密码"></param>
        /// <param name="数据库"></param>
        /// <returns></returns>
        public static MySqlConnection 连接(
            string 服务器 = "db.example",
            string 账号 = "db_user",
            string 密码 = "YOUR_PASSWORD",
            string 数据库 = "db_name")
        {

            // Without network no connection is tried and null is returned; otherwise Open runs
            // outside any try, so connection errors reach the caller.
            if (杂类.是否联网() == false)
                return null;

            MySqlConnection sql句柄 = new MySqlConnection(
                 $@"data source={服务器};port=3306;" +
                 $@"user id={账号};" +
                 $@"password={密码}; " +
                 $@"database={数据库};charset=utf8;");
            sql句柄.Open();
            return sql句柄;
        }

        //关闭与服务器的连接
        public static void 关闭连接(MySqlConnection sql句柄)
        {
            // Dispose closes the connection; a null handle throws here.
            sql句柄.Dispose();
        }

        // 查询
        public static DataTable 查询(MySqlConnection sql句柄, string sql语句)
        {
            if (sql句柄 == null)
                return new DataTable();

            DataSet ds_Return = new DataSet();
            MySqlDataAdapter MyDataAdapter = new MySqlDataAdapter(sql语句, sql句柄);

            try
            {
                // The adapter is disposed on both paths; a failed query gives an empty table, the
                // same as a query with no result.
                MyDataAdapter.Fill(ds_Return);
                MyDataAdapter.Dispose();
            }
            catch
            {
                MyDataAdapter.Dispose();
                return new DataTable();
            }

            if (ds_Return.Tables.Count == 0)
                return new DataTable();

            // Only the first table is returned when a statement produces several result sets.
            return ds_Return.Tables[0];//获取读取的表
        }

        /// <summary>
        /// 取字节集
        /// </summary>
        /// <param name="数据表"></param>
        /// <param name="行号"></param>
        /// <param name="列名称"></param>
        /// <returns></returns>
        public static byte[] 取字节集(DataTable 数据表, int 行号, string 列名称)
        {
            // 行号 counts from 1, so 1 reads Rows[0]. A number above the row count returns null up
            // front; 0 or less makes the index throw, which the catch turns into null, as it does
            // for an unknown column.
            if (行号 > 数据表.Rows.Count)
            {
                return null;
            }

            object value;
            try
            {
                value = 数据表.Rows[行号 - 1][列名称];
            }
            catch
            {
                return null;
            }

            // A non-null value is cast straight to byte[], so a column of another type throws
            // here, outside the try.
            if (value == DBNull.Value)
                return null;
            else
                return (byte[])value;
        }

        /// <summary>
        /// 取文本
        /// </summary>
        /// <param name="数据表"></param>
        /// <param name="行号"></param>
        /// <param name="列名称"></param>
        /// <returns></returns>
        public static string 取文本(DataTable 数据表, int 行号, string 列名称)
        {
            // Same 1-based row rules as 取字节集, with "" in place of null; any non-null value is
            // returned through ToString.
            if (行号 > 数据表.Rows.Count)
            {
                return "";
            }

            object value;
            try
            {
                value = 数据表.Rows[行号 - 1][列名称];
            }
            catch
            {
                return "";
            }

            if (value == DBNull.Value)
                return "";
            else
                return value.ToString();
        }
    }
}
