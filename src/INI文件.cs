/*
 * Parses INI-style text into two parallel lists: section names, and the raw body text that follows
 * each header up to the next one. Each constructor decodes its source, whether a stream, a string,
 * a file or bytes, then runs the same header regex and split. 读 and 写 query and edit those lists
 * in memory, and ToString and 另存 rebuild and write the text. The static helpers work directly on
 * files: 写配置项 and 读配置项 call the kernel32 profile API, while 读配置 and 写配置 reparse the whole file on
 * every call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using System.Text;
namespace ZENRERIX
{


	public sealed class INI文件
	{
		//声明写INI文件的API函数
		[DllImport("kernel32")]
		private static extern int WritePrivateProfileString(string 节名,string 配置项名,string 写入值,string 文件路径);
		//声明读INI文件的API函数
		[DllImport("kernel32")]
		private static extern int  GetPrivateProfileString(string 节名,string 配置项名,string 默认值,StringBuilder 读取值,int 大小,string 文件路径);
		/// <summary>
		/// Parallel to 键值数组: entry i of 键值数组 is the body under header i, line endings included, so
		/// every add or remove must touch both lists at the same index.
		/// </summary>
		List<string> 节名数组=new List<string>();
		List<string> 键值数组=new List<string>();
		public INI文件(Stream 流)//从流中读
		{
			if (流==null)
			{
				return;
			}
			// Rewinds first, so a stream that was just written can be parsed from its start.
			流.Position=0;
			StreamReader sr=new StreamReader(流);
			string 内容=sr.ReadToEnd();
			// A header only counts when it starts a line and ends in CRLF, so a header ending in a
			// bare LF, or on the last line with no newline, is not seen.
			MatchCollection mac=Regex.Matches(内容,@"^\[.*\]\r\n",RegexOptions.Multiline);
			for (int i=1;i<=mac.Count;i++)
			{
				节名数组.Add(mac[i-1].ToString());
			}
			if (节名数组.Count!=0)
			{
				// Splits on the full header lines, so element 0 is the text before the first
				// header and is dropped. For example, "x\r\n[s]\r\nk=v\r\n" splits into "x\r\n"
				// and "k=v\r\n", leaving one body. A repeated header yields one body per
				// occurrence, so the counts still match.
				string[] sArray = 内容.Split(节名数组.ToArray(),StringSplitOptions.None);
				键值数组=new List<string>(sArray);
				键值数组.RemoveAt(0);
			}
			for (int i=1;i<=节名数组.Count;i++)
			{
				// Removes every bracket, not only the outer pair, so "[a]b]" becomes "ab".
				节名数组[i-1]=节名数组[i-1].Replace("[","");
				节名数组[i-1]=节名数组[i-1].Replace("]","");
				节名数组[i-1]=节名数组[i-1].Replace("\r\n","");
			}
		}
		public INI文件(string 文本)
		{
			MatchCollection mac=Regex.Matches(文本,@"^\[.*\]\r\n",RegexOptions.Multiline);
			for (int i=1;i<=mac.Count;i++)
			{
				节名数组.Add(mac[i-1].ToString());
			}
			if (节名数组.Count!=0)
			{
				string[] sArray = 文本.Split(节名数组.ToArray(),StringSplitOptions.None);
				键值数组=new List<string>(sArray);
				键值数组.RemoveAt(0);
			}
			for (int i=1;i<=节名数组.Count;i++)
			{
				节名数组[i-1]=节名数组[i-1].Replace("[","");
				节名数组[i-1]=节名数组[i-1].Replace("]","");
				节名数组[i-1]=节名数组[i-1].Replace("\r\n","");
			}
		}
		public INI文件(string 本地路径, string 编码)
		{
			// A missing file leaves both lists empty rather than throwing.
			if (!(File.Exists(本地路径)))
			{
				return;
			}
			string path=本地路径;//INI文件路径
			System.IO.StreamReader sr;
			// With null, StreamReader's default decoding is used; "ANSI" maps to Encoding.Default;
			// any other name goes to GetEncoding, and a byte-order mark still overrides it.
			if (编码==null)
			{
				sr=new System.IO.StreamReader(path);
			}
			else 
			{
				if (编码=="ANSI")
				{
					sr=new System.IO.StreamReader(path ,System.Text.Encoding.Default);
				}
				else 
				{
					sr=new System.IO.StreamReader(path ,System.Text.Encoding.GetEncoding(编码), true);
				}
			}
			string 内容=sr.ReadToEnd();
			sr.Close();

			MatchCollection mac=Regex.Matches(内容,@"^\[.*\]\r\n",RegexOptions.Multiline);
			for (int i=1;i<=mac.Count;i++)
			{
				节名数组.Add(mac[i-1].ToString());
			}
			if (节名数组.Count!=0)
			{
				string[] sArray = 内容.Split(节名数组.ToArray(),StringSplitOptions.None);
				键值数组=new List<string>(sArray);
				键值数组.RemoveAt(0);
			}
			for (int i=1;i<=节名数组.Count;i++)
			{
				节名数组[i-1]=节名数组[i-1].Replace("[","");
				节名数组[i-1]=节名数组[i-1].Replace("]","");
				节名数组[i-1]=节名数组[i-1].Replace("\r\n","");
			}
		}
		public INI文件(byte[] 字节集)
		{

			string 内容=System.Text.Encoding.Default.GetString(字节集);
			MatchCollection mac=Regex.Matches(内容,@"^\[.*\]\r\n",RegexOptions.Multiline);
			for (int i=1;i<=mac.Count;i++)
			{
				节名数组.Add(mac[i-1].ToString());
			}
			if (节名数组.Count!=0)
			{
				string[] sArray = 内容.Split(节名数组.ToArray(),StringSplitOptions.None);
				键值数组=new List<string>(sArray);
				键值数组.RemoveAt(0);
			}
			for (int i=1;i<=节名数组.Count;i++)
			{
				节名数组[i-1]=节名数组[i-1].Replace("[","");
				节名数组[i-1]=节名数组[i-1].Replace("]","");
				节名数组[i-1]=节名数组[i-1].Replace("\r\n","");
			}
		}
		
		public string 读(string 节名,string 键名)
		{

			// LastIndexOf means that when a section name repeats, the last one wins.
			int i =节名数组.LastIndexOf(节名);
			if (i==-1)
			{
				return "";
			}
			// The key is regex-escaped and anchored at a line start; ".*" stops before "\n" but
			// keeps a trailing "\r", which the steps below strip.
			MatchCollection mac=Regex.Matches(键值数组[i],"^"+Regex.Escape(键名)+"=.*",RegexOptions.Multiline);
			if (mac.Count!=0)
			{
				string str=mac[0].ToString();
				str=str.Replace(键名+"=","");
				str=str.Replace("\r","");
				// Restores the line breaks that 写 encoded.
				str=str.Replace("#换行符","\r\n");
				return str;
			}
			else
			{
				return "";
			}
		}
		public void 写(string 节名,string 键名,string 值)
		{

			
			// Encodes CRLF in the value so that it stays on a single line.
			值=值.Replace("\r\n","#换行符");
			
			if (节名=="")
			{
				return ;
			}
			
			
			int i=节名数组.LastIndexOf(节名);
			
			
			if (i!=-1)
			{
				// An empty key deletes the whole section.
				if (键名=="")
				{
					节名数组.RemoveAt(i);
					键值数组.RemoveAt(i);
					return;
				}
				MatchCollection mac=Regex.Matches(键值数组[i],"^"+Regex.Escape(键名)+"=.*",RegexOptions.Multiline);
				if (mac.Count!=0)
				{
					if (值=="")
					{
						// An empty value deletes the matched line plus one more character (its
						// "\n"); Math.Min stops the removal at the end of the body when the line
						// is last.
						键值数组[i]=键值数组[i].Remove(mac[0].Index,Math.Min(mac[0].Length+1,键值数组[i].Length-mac[0].Index));
					}
					else 
					{
						// The match included the line's "\r", so it is written back ahead of the
						// "\n" that stays in place.
						键值数组[i]=键值数组[i].Remove(mac[0].Index,mac[0].Length).Insert(mac[0].Index,键名+"="+值+"\r");
					}
				}
				else
				{
					键值数组[i]=键值数组[i]+键名+"="+值+"\r\n";
				}
			}
			else 
			{
				// A missing section is appended at the end, but only when both key and value are
				// non-empty.
				if (键名!=""&&值!="")
				{
					节名数组.Add(节名);
					键值数组.Add(键名+"="+值+"\r\n");
				}
				
			}
		}
		public void 另存(string 路径)
		{
			System.IO.File.WriteAllText(路径,this.ToString());
		}
		/// <summary>
		/// Rebuilds the text as "[name]\r\n" plus the stored body for each section, so any text
		/// before the first header is lost.
		/// </summary>
		public override string ToString()
		{

			string str="";
			for (int i=1;i<=节名数组.Count;i++)
			{
				str=str+"["+节名数组[i-1]+"]\r\n"+键值数组[i-1];
			}


			return str;
		}

		/// <summary>
		///  写私有属性
		/// </summary>
		/// <param name="节名">
		/// 写入单元 
		/// </param>
		/// <param name="配置项名">
		/// 字段名 
		/// </param>
		/// <param name="值">
		/// 写入的值 
		/// </param>
		/// <param name="文件路径">
		/// 文件路径 
		/// </param>
		/// <returns>
		/// 是否成功 
		/// </returns>
		public static bool 写配置项(string 节名,string 配置项名,string 值,string 文件路径)
		{
			
			string 转义节名="";
			if (节名==null)
			{
				return false;
			}
			else 
			{
				// Brackets and CRLF become markers so that they cannot break the file's header or
				// line structure; 读配置项 undoes them.
				转义节名=节名.Replace("\r\n","#换行符");
				转义节名=转义节名.Replace("[","#左中括号");
				转义节名=转义节名.Replace("]","#右中括号");
			}
			string 转义配置项名="";
			if (配置项名==null)
			{
				// Passing null through to WritePrivateProfileString deletes the whole section; a
				// null value deletes just the key.
				转义配置项名=null;
			}
			else 
			{
				转义配置项名=配置项名.Replace("\r\n","#换行符");
				转义配置项名=转义配置项名.Replace("[","#左中括号");
				转义配置项名=转义配置项名.Replace("]","#右中括号");
			}
			
			string 转义值="";
			if (值==null)
			{
				转义值=null;
			}
			else 
			{
				转义值=值.Replace("\r\n","#换行符");
				转义值=转义值.Replace("[","#左中括号");
				转义值=转义值.Replace("]","#右中括号");
			}
			
			
			return WritePrivateProfileString(转义节名,转义配置项名,转义值,文件路径)!=0;
		}
		
		/// <summary>
		/// 读私有属性
		/// </summary>
		/// <param name="节名"></param>
		/// <param name="配置项名"></param>
		/// <param name="默认值"></param>
		/// <param name="文件路径"></param>
		/// <returns></returns>
		public static string 读配置项(string 节名,string 配置项名,string 默认值,string  文件路径)
		{
			if (!Program.allow)
            return null;
		string 转义节名="";
		if (节名==null)
		{
			return 默认值;
		}
		else 
		{
			转义节名=节名.Replace("\r\n","#换行符");
			转义节名=转义节名.Replace("[","#左中括号");
			转义节名=转义节名.Replace("]","#右中括号");
		}
		string 转义配置项名="";
		if (配置项名==null)
		{
			return 默认值;
		}
		else 
		{
			转义配置项名=配置项名.Replace("\r\n","#换行符");
			转义配置项名=转义配置项名.Replace("[","#左中括号");
			转义配置项名=转义配置项名.Replace("]","#右中括号");
		}
		
		
		// The API copies at most 256 characters into this buffer, so longer values come back
		// truncated.
		StringBuilder sb=new StringBuilder(256);
		GetPrivateProfileString(转义节名,转义配置项名,默认值,sb,256,文件路径);
		string str=sb.ToString().Replace("#换行符","\r\n");
		str=str.Replace("#左中括号","[");
		str=str.Replace("#右中括号","]");
		
		return str;
		
		
		}
		/// <summary>
		/// 读INI
		/// </summary>
		/// <param name="节名"></param>
		/// <param name="键名"></param>
		/// <param name="默认值"></param>
		/// <param name="路径"></param>
		/// <returns></returns>
		public static string 读配置(string 节名,string 键名
		                         ,string 默认值
		                         ,string 路径)
		{
	
	
			// A missing file yields the default value and creates nothing.
			if (!(File.Exists(路径)))
			{
				return 默认值;
			}
			
			System.IO.StreamReader sr=new System.IO.StreamReader(路径 ,System.Text.Encoding.Default);
			string 内容=sr.ReadToEnd();
			sr.Close();
			
			List<string> 节名数组=new List<string>();
			List<string> 键值数组=new List<string>();

			MatchCollection mac=Regex.Matches(内容,@"^\[.*\]\r\n",RegexOptions.Multiline);
			
			for (int i=1;i<=mac.Count;i++)
			{
				节名数组.Add(mac[i-1].ToString());
			}
			
			
			if (节名数组.Count!=0)
			{
				string[] sArray = 内容.Split(节名数组.ToArray(),StringSplitOptions.None);
				键值数组=new List<string>(sArray);
				键值数组.RemoveAt(0);
			}
			
			for (int i=1;i<=节名数组.Count;i++)
			{
				节名数组[i-1]=节名数组[i-1].Replace("[","");
				节名数组[i-1]=节名数组[i-1].Replace("]","");
				节名数组[i-1]=节名数组[i-1].Replace("\r\n","");
			}
			
			// The names are escaped the same way 写配置 stored them, including '=' as "#等号", so names
			// containing those characters still match.
			节名=字符替换(节名);
			键名=字符替换(键名);
			
			int i2=节名数组.LastIndexOf(节名);
			if (i2==-1)
			{
				return 默认值;
			}
			mac=Regex.Matches(键值数组[i2],"^"+Regex.Escape(键名)+"=.*",RegexOptions.Multiline);
			if (mac.Count!=0)
			{
				string str=mac[0].ToString();
				str=str.Replace(键名+"=","");
				str=str.Replace("\r","");
				str=字符反替换(str);
				return str;
			}
			else
			{
				return 默认值;
			}
		}
		/// <summary>
		/// 写INI
		/// </summary>
		/// <param name="节名"></param>
		/// <param name="键名"></param>
		/// <param name="值"></param>
		/// <param name="路径"></param>
		/// <returns></returns>
		public static bool 写配置(string 节名,string 键名,string 值,string 路径)
		{

			
			// Only the empty string is refused here; null arguments reach 字符替换.
			if (节名=="")
			{
				return false;
			}
			
			节名=字符替换(节名);
			键名=字符替换(键名);
			值=字符替换(值);
			List<string> 节名数组=new List<string>();
			List<string> 键值数组=new List<string>();
			string 内容="";


			// With no file, parsing starts from empty text, so the first write creates the file
			// with a single section.
			if ((File.Exists(路径)))
			{
				System.IO.StreamReader sr=new System.IO.StreamReader(路径 ,System.Text.Encoding.Default);
				内容=sr.ReadToEnd();
				sr.Close();
			}
			MatchCollection mac=Regex.Matches(内容,@"^\[.*\]\r\n",RegexOptions.Multiline);
			
			
			for (int i=1;i<=mac.Count;i++)
			{
				节名数组.Add(mac[i-1].ToString());
			}
			
			
			if (节名数组.Count!=0)
			{
				string[] sArray = 内容.Split(节名数组.ToArray(),StringSplitOptions.None);
				键值数组=new List<string>(sArray);
				键值数组.RemoveAt(0);
			}

			for (int i=1;i<=节名数组.Count;i++)
			{
				节名数组[i-1]=节名数组[i-1].Replace("[","");
				节名数组[i-1]=节名数组[i-1].Replace("]","");
				节名数组[i-1]=节名数组[i-1].Replace("\r\n","");
			}
			int i1=节名数组.LastIndexOf(节名);
			
			
			if (i1!=-1)
			{
				if (键名=="")
				{
					// Removing a section by passing an empty key still returns true and rewrites
					// the file.
					节名数组.RemoveAt(i1);
					键值数组.RemoveAt(i1);
				}
				else
				{
					mac=Regex.Matches(键值数组[i1],"^"+Regex.Escape(键名)+"=.*",RegexOptions.Multiline);
					if (mac.Count!=0)
					{
						if (值=="")
						{
							键值数组[i1]=键值数组[i1].Remove(mac[0].Index,Math.Min(mac[0].Length+1,键值数组[i1].Length-mac[0].Index));
						}
						else 
						{
							键值数组[i1]=键值数组[i1].Remove(mac[0].Index,mac[0].Length).Insert(mac[0].Index,键名+"="+值+"\r");
						}
					}
					else
					{
						键值数组[i1]=键值数组[i1]+键名+"="+值+"\r\n";
					}
				}
			}
			else 
			{
				if (键名!=""&&值!="")
				{
					节名数组.Add(节名);
					键值数组.Add(键名+"="+值+"\r\n");
				}
				else
				{
					// Returns false without touching the file when there is nothing to add to a
					// new section.
					return false;
				}
			}
			
			string str="";
			for (int i=1;i<=节名数组.Count;i++)
			{
				str=str+"["+节名数组[i-1]+"]\r\n"+键值数组[i-1];
			}
			
			// Trailing blank lines are trimmed, and exactly one CRLF ends the file, written in
			// Encoding.Default like the read.
			System.IO.File.WriteAllText(路径,str.TrimEnd(new char[]{'\r','\n'})+"\r\n",System.Text.Encoding.Default);
				
			return true;
		}
		/// <summary>
		/// 取文本中所有节名
		/// </summary>
		/// <param name="内容"></param>
		/// <returns></returns>
		public static List<string> 取所有节名(string 内容)
		{
			List<string> 节名数组=new List<string>();
			MatchCollection mac=Regex.Matches(内容,@"^\[.*\]\r\n",RegexOptions.Multiline);
			
			
			for (int i=1;i<=mac.Count;i++)
			{
				节名数组.Add(mac[i-1].ToString());
			}
			
			
			for (int i=1;i<=节名数组.Count;i++)
			{
				节名数组[i-1]=节名数组[i-1].Replace("[","");
				节名数组[i-1]=节名数组[i-1].Replace("]","");
				节名数组[i-1]=节名数组[i-1].Replace("\r\n","");
				// Unlike the constructors, this undoes the bracket and newline markers that the
				// static writers store in names.
				节名数组[i-1]=节名数组[i-1].Replace("#换行符","\r\n");
				节名数组[i-1]=节名数组[i-1].Replace("#左中括号","[");
				节名数组[i-1]=节名数组[i-1].Replace("#右中括号","]");
			}
			return 节名数组;
		}
		/// <summary>
		/// 取文件所有节名
		/// </summary>
		/// <param name="路径"></param>
		/// <param name="编码"></param>
		/// <returns></returns>
		public static List<string> 取所有节名(string 路径, string 编码)
		{
			
			List<string> 节名数组=new List<string>();
			if (!(File.Exists(路径)))
			{
				return 节名数组;
			}
			
			string path=路径;//INI文件路径
			System.IO.StreamReader sr;
			if (编码==null)
			{
				sr=new System.IO.StreamReader(path);
			}
			else 
			{
				if (编码=="ANSI")
				{
					sr=new System.IO.StreamReader(path ,System.Text.Encoding.Default);
				}
				else 
				{
					sr=new System.IO.StreamReader(path ,System.Text.Encoding.GetEncoding(编码), true);
				}
			}

			string 内容=sr.ReadToEnd();
			sr.Close();

			
			return 取所有节名(内容);
			
			
		}

		/// <summary>
		/// 字符替换，把特殊字符替换为#特殊字符，以对appdata中的.ini文件操作
		/// </summary>
		/// <param name="字符"></param>
		/// <returns></returns>
		public static string 字符替换(string 字符)
		{
			// Marker form: "a=b" becomes "a#等号b". 字符反替换 maps each marker back.
			string str=字符.Replace("\r\n","#换行符");
			str=str.Replace("[","#左中括号");
			str=str.Replace("]","#右中括号");
			str=str.Replace("=","#等号");
			return str;
		}
		public static string 字符反替换(string 字符)
		{
			string str=字符.Replace("#换行符","\r\n");
			str=str.Replace("#左中括号","[");
			str=str.Replace("#右中括号","]");
			str=str.Replace("#等号","=");
			return str;
		}
	
	}
}
