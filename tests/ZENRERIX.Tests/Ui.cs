using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ZENRERIX.Tests
{
    /// <summary>Reaches a form's designer fields and handlers, as a click on them would.</summary>
    static class Ui
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Get<T>(object form, string field) => (T)form.GetType().GetField(field, All).GetValue(form);

        /// <summary>
        /// The test host is not the program's executable: point the main window's paths at the test output,
        /// where the program's 配置 folder is copied, as Application.StartupPath would for ZENRERIX.exe.
        /// </summary>
        public static void 运行目录()
        {
            string dir = System.AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/');
            var t = typeof(Form_节点列表);
            BindingFlags s = BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
            t.GetField("运行目录", s).SetValue(null, dir);
            t.GetField("配置路径", s).SetValue(null, dir + "\\配置\\节点列表\\配置.ini");
            t.GetField("列表路径", s).SetValue(null, dir + "\\配置\\节点列表\\列表.ini");
            t.GetField("图片目录", s).SetValue(null, dir + "\\配置\\节点列表\\图片");
        }

        public static void Call(object form, string handler) =>
            form.GetType().GetMethod(handler, All).Invoke(form, new object[] { null, System.EventArgs.Empty });

        /// <summary>
        /// Answers the next Interaction.InputBox with the text, as the user would: start it before the click; a timer finds
        /// the box (under Mono a Form with one TextBox and OK as its AcceptButton), fills it and clicks OK.
        /// </summary>
        public static void 答输入框(string text)
        {
            var t = new Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                foreach (var f in Application.OpenForms.Cast<Form>().ToList())
                {
                    var box = f.Controls.OfType<TextBox>().FirstOrDefault();
                    if (box == null || f.AcceptButton == null) continue;
                    t.Dispose();
                    box.Text = text;
                    f.AcceptButton.PerformClick();
                    return;
                }
            };
            t.Start();
        }
    }
}
