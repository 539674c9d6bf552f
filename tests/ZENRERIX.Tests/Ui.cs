using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Picker = Tekla.Structures.Model.UI.Picker;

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

        /// <summary>Answers a dialog as the user would: start it before the click; a timer hands each open form to 处理 until it takes one.</summary>
        static Timer 应答(Func<Form, bool> 处理)
        {
            var t = new Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                foreach (var f in Application.OpenForms.Cast<Form>().ToList())
                    if (处理(f)) { t.Dispose(); return; }
            };
            t.Start();
            return t;
        }

        /// <summary>Answers the next Interaction.InputBox with the text (under Mono a Form with one TextBox and OK as its AcceptButton).</summary>
        public static void 答输入框(string text) => 应答(f =>
        {
            var box = f.Controls.OfType<TextBox>().FirstOrDefault();
            if (box == null || f.AcceptButton == null) return false;
            box.Text = text;
            f.AcceptButton.PerformClick();
            return true;
        });

        /// <summary>Runs the job, reads the text of the message box it shows (Mono's MessageBox form keeps it in msgbox_text) and closes the box.</summary>
        public static string 消息(Action 作业)
        {
            string text = null;
            using (应答(f =>
            {
                var field = f.GetType().GetField("msgbox_text", All);
                if (field == null) return false;
                text = (string)field.GetValue(f);
                f.Close();
                return true;
            }))
                作业();
            return text;
        }
    }

    /// <summary>
    /// A test on the shared stand-in model, behind the expiry check: it starts and ends with the model, the selection,
    /// the picks and the work plane empty (part numbers count every part, lists see only what the test made).
    /// </summary>
    public abstract class 模型测试 : IDisposable
    {
        protected 模型测试() { Program.allow = true; 清空(); }

        public virtual void Dispose() => 清空();

        static void 清空()
        {
            new Model().GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane());
            foreach (ModelObject o in 全部()) o.Delete();
            new Tekla.Structures.Model.UI.ModelObjectSelector().Select(new ArrayList());
            Picker.Queue.Clear();
        }

        protected static List<T> 全部<T>() where T : ModelObject => new Model().GetModelObjectSelector().GetEnumerator().OfType<T>().ToList();
        protected static List<ModelObject> 全部() => 全部<ModelObject>();
        protected static Point P(double x, double y, double z = 0) => new Point(x, y, z);
        /// <summary>Points from x,y pairs.</summary>
        protected static ArrayList 点(params double[] xy) => new ArrayList(Enumerable.Range(0, xy.Length / 2).Select(i => P(xy[2 * i], xy[2 * i + 1])).ToList());
        /// <summary>Queues what the user picks next.</summary>
        protected static void 选(params object[] 拾取) { foreach (object o in 拾取) Picker.Queue.Enqueue(o); }
    }
}
