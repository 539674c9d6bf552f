using System.Reflection;
using System.IO;
using System.Windows.Forms;

namespace ZENRERIX
{
/// <summary>
/// 对嵌入资源的操作
/// </summary>
	public sealed class 嵌入资源
	{
		/// <summary>
		/// 取符合特定路径的一份流，（读取项目资源中的流文件） 
		/// </summary>
		/// <param name="资源路径"></param>
		/// <returns></returns>
		public static System.IO.Stream 取流(string 资源路径)
		{
			Assembly exe文件=Assembly.GetExecutingAssembly();
		    // The resource name is this assembly's name plus the given dotted path. The result is
		    // null when no such resource exists.
		    return exe文件.GetManifestResourceStream(exe文件.GetName().Name+"."+资源路径); 
		}
		
	}
	
}
