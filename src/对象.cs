/*
 * Turns any object into text with its own ToString, giving an empty string for null.
 */
namespace ZENRERIX
{
    public sealed class 对象
    {
        /// <summary>
        /// 对象转文本，空对象返回空文本
        /// </summary>
        /// <param name="对象"></param>
        /// <returns></returns>
        public static string ToString(object 对象)
        {
            if (对象 == null)
                return "";
            return 对象.ToString();
        }
    }
}
