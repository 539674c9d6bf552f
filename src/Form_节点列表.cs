/*
 * Lists commands from an INI list file in a grouped, image-bearing ListView and runs the chosen
 * one on double-click, either through the static 执行命令 dispatcher, which drives interactive Tekla
 * model edits, or by creating a form class by name through reflection. The constructor must run
 * InitializeComponent, then listView读列表, then apply the saved view style, description visibility
 * and window size from the config INI, and only then set 保存尺寸. The toolbar handlers, the
 * description label and SizeChanged write their settings back to the same config file, so the next
 * start restores them.
 */
using System;
using System.IO;
using System.Collections;  // ArrayList需要
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Tekla.Structures.Model;
using Tekla.Structures.Geometry3d;
using Microsoft.VisualBasic;   //引用组件
using Point = Tekla.Structures.Geometry3d.Point;

namespace ZENRERIX
{
    public partial class Form_节点列表 : Form
    {
        /// <summary>
        /// Stays false until the constructor has restored the saved size. Without it, the
        /// SizeChanged fired by InitializeComponent's ClientSize assignment would write the
        /// designer size over the saved one before it is read.
        /// </summary>
        private bool 保存尺寸 = false;
        /// <summary>
        /// The last form opened by double-click; the next form opened takes its Location and closes
        /// it.
        /// </summary>
        private Form 当前节点窗口 = null;
        /// <summary>
        /// Built once per process from the embedded resource bytes through 字节集.到位图.
        /// </summary>
        public static Image 头像 = 字节集.到位图(ZENRERIX.Properties.Resources.头像);
        public static MySqlConnection SQL句柄 = null;                   // SQL连接句柄
        /// <summary>
        /// Base folder for every configuration, list and image path below.
        /// </summary>
        public static string 运行目录 = Application.StartupPath;

        // 保存路径
        static string 配置路径 = 运行目录 + "\\配置\\节点列表\\配置.ini";
        /// <summary>
        /// Each section name in this file is a command key; its 组, 标题, 类型 and 描述 values drive
        /// grouping, caption, dispatch and the description box.
        /// </summary>
        static string 列表路径 = 运行目录 + "\\配置\\节点列表\\列表.ini";
        /// <summary>
        /// Image files here are named exactly by section name with no extension, plus one file
        /// named 默认 that must exist.
        /// </summary>
        static string 图片目录 = 运行目录 + "\\配置\\节点列表\\图片";


        public Form_节点列表()
        {
            InitializeComponent();
            // 读列表文件到窗口
            listView读列表();
            // Parses case-insensitively; the stored value is one of the View names written by the
            // four menu handlers, and a value matching no View member makes Enum.Parse throw.
            listView_节点列表.View = (View)Enum.Parse(typeof(View), INI文件.读配置项("显示样式", "样式", "LargeIcon", 配置路径), true);
            // Only the exact stored string 显示描述 shows the panel; the empty default hides it, and
            // 描述 writes the chosen state back.
            描述(INI文件.读配置项("描述", "描述", "", 配置路径) == "显示描述");
            // Falls back to 395 by 830 when no size was saved; the form's MinimumSize of 394 by
            // 363 limits smaller values.
            this.Size = new Size(文本操作.ToInt(INI文件.读配置项("控件尺寸", "窗口宽度", "395", 配置路径)), 文本操作.ToInt(INI文件.读配置项("控件尺寸", "窗口高度", "830", 配置路径)));
            保存尺寸 = true;
            this.Text = "tekla插件 V1.0." + Program.版本号.ToString();
        }

        public void listView读列表()
        {
            // ListView.Clear removes items and columns, so a reload rebuilds the items from
            // scratch; images are cleared too so keys are not added twice.
            listView_节点列表.Clear();
            imageList_节点列表.Images.Clear();
            //先添加图片
            using (Image 默认图 = Image.FromFile(Path.GetFullPath(图片目录 + "\\默认"))) imageList_节点列表.Images.Add("默认", new Bitmap(默认图));

            List<String> 节名列表 = INI文件.取所有节名(列表路径, "ANSI");
            // Counts from 1 and indexes with i - 1; the result is a plain walk over every section
            // in file order.
            for (int i = 1; i <= 节名列表.Count; i++)
            {
                String 节名 = 节名列表[i - 1];
                Image img = null;
                // A section without a matching image file leaves img null and falls back to the 默认
                // key below.
                if (File.Exists(图片目录 + "\\" + 节名))
                {
                    using (Image 文件图 = Image.FromFile(Path.GetFullPath(图片目录 + "\\" + 节名))) img = new Bitmap(文件图);
                    imageList_节点列表.Images.Add(节名, img);
                }

                //添加组，再导入到实例中，并设置组名
                String 组名 = INI文件.读配置项(节名, "组", "", 列表路径);
                // Groups are looked up by key, so every section with the same 组 value, including
                // the empty one, shares a single group.
                ListViewGroup listViewGroup = listView_节点列表.Groups[组名];
                if (listViewGroup == null)
                {
                    listViewGroup = new ListViewGroup(组名, 组名);
                    listView_节点列表.Groups.Add(listViewGroup);
                }

                //再添加ListViewItem
                ListViewItem listViewItem = new ListViewItem();
                // The section name is stored as the item Name because the double-click handler
                // uses it as the command string and as the form class suffix.
                listViewItem.Name = 节名列表[i - 1];
                listViewItem.Text = INI文件.读配置项(节名, "标题", "", 列表路径);
                listView_节点列表.Items.Add(listViewItem);
                // The group is assigned after the item joins the ListView's collection.
                listViewItem.Group = listViewGroup;

                if (img == null)
                {
                    listViewItem.ImageKey = "默认";
                }
                else
                {
                    listViewItem.ImageKey = 节名;
                }
            }
        }

        /// <summary>
        /// Branches that end in return true report the command as handled; Program.allow being
        /// false, or a name that matches no branch, returns false. The interactive branches loop so
        /// the user can apply the command repeatedly, and a cancelled pick (null object or empty
        /// point list) ends the loop.
        /// </summary>
        public static bool 执行命令(String 命令)
        {
            if (Program.allow == false) return false;
            ////
            if (命令 == "测试")
            {
                // Prints the name of each selected view through 杂类.调试输出.
                Tekla.Structures.Model.UI.ModelViewEnumerator mv = Tekla.Structures.Model.UI.ViewHandler.GetSelectedViews();
                while (mv.MoveNext())
                {
                    杂类.调试输出(mv.Current.Name);
                }
            }
            //    板拆分
            else if (命令 == "板拆分")
            {
                while (true)
                {
                    ModelObject obj = TS模型.选择一个对象(new Type[] { typeof(ContourPlate) }, false, "选择欲拆分的板。");
                    if (obj == null) break;
                    // The picked points are converted to an ArrayList of Tekla points; an empty
                    // list ends the loop.
                    ArrayList 点集 = TS模型.选择点(2, "").ToTPointArrayList();   // 转换
                    if (点集.Count == 0) break;
                    TS模型.板拆分(obj as ContourPlate, 点集);
                }
                return true;
            }
            //    板组合
            else if (命令 == "板组合")
            {
                while (true)
                {
                    // Each plate is paired with one picked point, and both pairs go to 板组合
                    // together.
                    ModelObject 板a = TS模型.选择一个对象(new Type[] { typeof(ContourPlate) }, false, "选择第1个板。");
                    if (板a == null) break;
                    ArrayList 点集a = TS模型.选择点(1, "").ToTPointArrayList();
                    if (点集a.Count == 0) break;
                    ModelObject 板b = TS模型.选择一个对象(new Type[] { typeof(ContourPlate) }, false, "选择第2个板。");
                    if (板b == null) break;
                    ArrayList 点集b = TS模型.选择点(1, "").ToTPointArrayList();
                    if (点集b.Count == 0) break;
                    TS模型.板组合(板a as ContourPlate, 点集a, 板b as ContourPlate, 点集b);
                }
                return true;
            }
            //    查询局部坐标
            else if (命令 == "查询局部坐标")
            {
                ModelObject obj = TS模型.选择一个对象(0, null);
                if (obj == null) return true;
                // Sets the work plane to the coordinate system of the picked object.
                TS模型.置工作平面(obj.GetCoordinateSystem());
                return true;
            }
            //    板边定长偏移
            else if (命令 == "板边定长偏移")
            {
                // Math.Abs turns an entry such as -20 into 20; a result of 0 ends the command
                // before any pick.
                double offset = Math.Abs(文本操作.ToDouble(Interaction.InputBox("输入一个大于0的数值。", "输入偏移距离", "", -1, -1)));
                if (offset == 0) return true;
                while (true)
                {
                    // The returned list holds the plate at index 0 and the edge number at index 1,
                    // converted to int through its string form.
                    ArrayList pm板 = TS模型.选择板边(true, "选择一个板。", "选择板的一个边。");
                    if (pm板.Count == 0) break;       // 没有选择就取消循环

                    // 判断偏移方向。
                    ArrayList 点集 = TS模型.选择点(0, "").ToTPointArrayList();
                    if (点集.Count == 0) break;
                    Point 辅助点 = 点集[0] as Point;
                    // 用边创建坐标系
                    ContourPlate 板 = pm板[0] as ContourPlate;
                    CoordinateSystem 局部坐标系 = TS模型.创建点集坐标系(板.Contour.ContourPoints);

                    UPolyLine UPL = new UPolyLine(new UPointList(板.Contour.ContourPoints));
                    // The sign from 取投影内外位置 decides the offset direction: with offset 20 and 方向 -1
                    // the plate edge moves by -20; 方向 0 ends the loop.
                    int 方向 = UPL.取投影内外位置(new UPoint(辅助点));
                    if (方向 == 0) break;

                    TS模型.板边定长偏移(pm板[0] as ContourPlate, 文本操作.ToInt((pm板[1]).ToString()), 方向 * offset);
                }
            }
            //    板边凹凸偏移
            else if (命令 == "板边凹凸偏移")
            {
                // Same input, pick and direction steps as the fixed-length offset, but the result
                // goes to 板边凹凸偏移.
                double offset = Math.Abs(文本操作.ToDouble(Interaction.InputBox("输入一个大于0的数值。", "输入偏移距离", "", -1, -1)));
                if (offset == 0) return true;
                while (true)
                {
                    ArrayList pm板 = TS模型.选择板边(true, "选择一个板。", "选择板的一个边。");
                    if (pm板.Count == 0) break;       // 没有选择就取消循环

                    // 判断偏移方向。
                    ArrayList 点集 = TS模型.选择点(0, "").ToTPointArrayList();
                    if (点集.Count == 0) break;
                    Point 辅助点 = 点集[0] as Point;
                    // 用边创建坐标系
                    ContourPlate 板 = pm板[0] as ContourPlate;
                    CoordinateSystem 局部坐标系 = TS模型.创建点集坐标系(板.Contour.ContourPoints);

                    UPolyLine UPL = new UPolyLine(new UPointList(板.Contour.ContourPoints));
                    int 方向 = UPL.取投影内外位置(new UPoint(辅助点));
                    if (方向 == 0) break;

                    TS模型.板边凹凸偏移(pm板[0] as ContourPlate, 文本操作.ToInt((pm板[1]).ToString()), 方向 * offset);
                }
            }
            //    板边变长偏移
            else if (命令 == "板边变长偏移")
            {
                // Same input, pick and direction steps again, ending in 板边变长偏移.
                double offset = Math.Abs(文本操作.ToDouble(Interaction.InputBox("输入一个大于0的数值。", "输入偏移距离", "", -1, -1)));
                if (offset == 0) return true;
                while (true)
                {
                    ArrayList pm板 = TS模型.选择板边(true, "选择一个板。", "选择板的一个边。");
                    if (pm板.Count == 0) break;       // 没有选择就取消循环

                    // 判断偏移方向。
                    ArrayList 点集 = TS模型.选择点(0, "").ToTPointArrayList();
                    if (点集.Count == 0) break;
                    Point 辅助点 = 点集[0] as Point;
                    // 用边创建坐标系
                    ContourPlate 板 = pm板[0] as ContourPlate;
                    CoordinateSystem 局部坐标系 = TS模型.创建点集坐标系(板.Contour.ContourPoints);

                    UPolyLine UPL = new UPolyLine(new UPointList(板.Contour.ContourPoints));
                    int 方向 = UPL.取投影内外位置(new UPoint(辅助点));
                    if (方向 == 0) break;

                    TS模型.板边变长偏移(pm板[0] as ContourPlate, 文本操作.ToInt((pm板[1]).ToString()), 方向 * offset);
                }
                return true;
            }
            //    板边延长或缩短
            else if (命令 == "板边延长指定距离")
            {
                double offset = Math.Abs(文本操作.ToDouble(Interaction.InputBox("输入一个大于0的数值。", "输入延长长度", "", -1, -1)));
                if (offset == 0) return true;
                while (true)
                {
                    ArrayList pm板 = TS模型.选择板边(true, "选择一个板。", "选择板的一个边。");
                    if (pm板.Count == 0) break;       // 没有选择就取消循环
                    ContourPlate 板 = pm板[0] as ContourPlate;
                    int 边号 = 文本操作.ToInt((pm板[1]).ToString());
                    // 判断偏移方向。
                    ArrayList 点集 = TS模型.选择点(0, "").ToTPointArrayList();
                    if (点集.Count == 0) break;
                    Point 辅助点 = 点集[0] as Point;

                    // A null endpoint pair ends the loop before any line is built.
                    ArrayList 边端点 = TS模型.轮廓点集取边端点(板.Contour.ContourPoints, 边号);
                    if (边端点 == null) break;
                    ULine l = new ULine(new UPoint(边端点[0] as Point), new UPoint(边端点[1] as Point));
                    UPoint p = l.取投影(new UPoint(辅助点));

                    // The endpoint nearer the projected helper point chooses the end (true for the
                    // start, false for the end); when l.是否重合(p) is true the offset is negated. For
                    // an edge from 0 to 100 with the helper projecting at 30, the start end gets
                    // -offset; projecting at -10, it is still the start end but gets +offset.
                    if (l.StartPoint.取距离(p) < l.EndPoint.取距离(p))
                    {
                        if (l.是否重合(p) == true)
                        {
                            TS模型.板边延长指定距离(板, 边号, -offset, true);
                        }
                        else
                        {
                            TS模型.板边延长指定距离(板, 边号, offset, true);
                        }
                    }
                    else
                    {
                        if (l.是否重合(p) == true)
                        {
                            TS模型.板边延长指定距离(板, 边号, -offset, false);
                        }
                        else
                        {
                            TS模型.板边延长指定距离(板, 边号, offset, false);
                        }
                    }
                }
                return true;
            }
            //    板边投影到线上
            else if (命令 == "板边投影到线上")
            {
                while (true)
                {
                    // 板
                    ArrayList pm板 = TS模型.选择板边(true, "选择一个板。", "选择板的一个边。");
                    if (pm板.Count == 0) break;       // 没有选择就取消循环

                    // 线
                    ArrayList 点集 = TS模型.选择点(1, "").ToTPointArrayList();
                    if (点集.Count == 0) break;
                    // 执行命令
                    TS模型.板边投影到线上(pm板[0] as ContourPlate, 文本操作.ToInt((pm板[1]).ToString()), 点集[0] as Point, 点集[1] as Point);
                }
            }
            //    板边移动到线段
            else if (命令 == "板边移动到线段")
            {
                while (true)
                {
                    // 板
                    ArrayList pm板 = TS模型.选择板边(true, "选择一个板。", "选择板的一个边。");
                    if (pm板.Count == 0) break;       // 没有选择就取消循环

                    // 线
                    ArrayList 点集 = TS模型.选择点(1, "").ToTPointArrayList();
                    if (点集.Count == 0) break;
                    // 执行命令
                    TS模型.板边移动到线段(pm板[0] as ContourPlate, 文本操作.ToInt((pm板[1]).ToString()), 点集[0] as Point, 点集[1] as Point);
                }
                return true;
            }
            //    板边倒边
            else if (命令 == "板边倒边")
            {
                // Opens modeless and owned by Program.主窗口, so the command returns at once.
                Form_倒边 f = new Form_倒边();
                f.Owner = Program.主窗口;
                f.Show();
                return true;
            }
            //    板梁转梁
            else if (命令 == "板梁转梁")
            {
                while (true)
                {
                    ModelObject obj = TS模型.选择一个对象(new Type[] { typeof(ContourPlate) }, false, "选择一个矩形板。");
                    if (obj == null) break;
                    // Converts the picked plate with 对象转梁 and selects the result.
                    Part p = TS模型.对象转梁(obj);
                    TS模型.选中对象(p);
                }
                return true;
            }
            else if (命令 == "梁置旋转角度")
            {
                // The angle is read once and reused for every beam picked in the loop.
                double 旋转角度 = 文本操作.ToDouble(Interaction.InputBox("输入一个数值。", "输入旋转角度", "", -1, -1));
                while (true)
                {
                    ArrayList 点集 = TS模型.选择点(4, "").ToTPointArrayList();
                    if (点集.Count == 0) return true;

                    // The four picked points become the local coordinate system that 梁置旋转角度
                    // receives along with the angle.
                    CoordinateSystem 局部坐标系 = TS模型.创建点集坐标系(点集);
                    ModelObject obj = TS模型.选择一个对象(new Type[] { typeof(Beam), typeof(PolyBeam) }, false, "选择一个梁。");
                    if (obj == null) break;
                    TS模型.梁置旋转角度(obj as Part, 局部坐标系, 旋转角度);
                    TS模型.选中对象(obj);
                }
                return true;
            }
            //    查询对象类型
            else if (命令 == "查询对象类型")
            {
                ModelObject obj = TS模型.选择一个对象(0, null);
                if (obj == null) return true;
                MessageBox.Show(obj.ToString());
                return true;
            }
            //    螺栓孔转切割孔
            else if (命令 == "螺栓孔转切割孔")
            {
                ModelObject obj = TS模型.选择一个对象(3, null);
                if (obj == null) return true;
                // The as cast yields null when the picked object is not a BoltGroup.
                TS模型.螺栓孔转切割孔(obj as BoltGroup);
                return true;
            }
            //    螺栓分解
            else if (命令 == "螺栓分解")
            {
                ModelObject obj = TS模型.选择一个对象(3, null);
                if (obj == null) return true;
                TS模型.螺栓分解(obj as BoltGroup);
                return true;
            }
            //    查询焊接零件
            else if (命令 == "查询焊接零件")
            {
                ArrayList al = TS模型.选择多个对象(1, null);
                if (al.Count == 0) return true;
                // Replaces the picked objects with the parts returned by 取被焊零件, then selects
                // those.
                al = TS模型.取被焊零件(al);
                TS模型.选中对象(al);
                return true;
            }
            //    查询焊缝
            else if (命令 == "查询焊缝")
            {
                ModelObject obj = TS模型.选择一个对象(2, null);
                if (obj == null) return true;
                // Selects the objects returned by 查询焊缝 for the picked weld.
                ArrayList al = TS模型.查询焊缝(obj as Weld);
                TS模型.选中对象(al);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sets the label to the opposite action and the box height to 125 or 30, and saves the
        /// state; it does not re-lay out the form, so callers that need the list resized call the
        /// SizeChanged handler afterwards.
        /// </summary>
        public void 描述(bool 显示描述)
        {
            if (显示描述)
            {
                label_描述.Text = "隐藏描述";
                groupBox1.Height = 125;
                INI文件.写配置项("描述", "描述", "显示描述", 配置路径);
            }
            else
            {
                label_描述.Text = "显示描述";
                groupBox1.Height = 30;
                INI文件.写配置项("描述", "描述", "隐藏描述", 配置路径);
            }
        }

        private void listView_节点列表_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            String 节名 = "";
            // An empty selection leaves the description text unchanged.
            if (listView_节点列表.SelectedItems.Count == 0) { }
            // 只允许选择一个
            else
            {
                // Keeps only the first selected item: the selection is cleared and that item
                // reselected by Name.
                if (listView_节点列表.SelectedItems.Count > 1)
                {
                    节名 = listView_节点列表.SelectedItems[0].Name;
                    listView_节点列表.SelectedItems.Clear();
                    listView_节点列表.Items[节名].Selected = true;
                }
                else
                {
                    节名 = listView_节点列表.SelectedItems[0].Name;
                }
                // Shows the section name followed by its 描述 value from the list file.
                textBox_描述.Text = 节名 + "：\r\n" + INI文件.读配置(节名, "描述", "", 列表路径);
            }
        }

        private void listView_节点列表_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The list hides while a command or form runs and reappears at the end of this
            // handler.
            this.Visible = false;
            ListViewItem item = listView_节点列表.HitTest(e.X, e.Y).Item;   // 鼠标选择的行。

            // 类型 方法 dispatches through 执行命令; 类型 窗口 creates the class ZENRERIX.Form_ plus the item
            // Name; any other value does nothing.
            String 类型 = INI文件.读配置项(item.Name, "类型", "", 列表路径);
            if (类型 == "方法")
            {
                执行命令(item.Name);
            }
            else if (类型 == "窗口")
            {
                System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
                // CreateInstance gives null when no such class exists, and the as cast gives null
                // when the class is not a Form; both cases skip opening.
                Form form = assembly.CreateInstance("ZENRERIX.Form_" + item.Name) as Form;
                if (form != null)
                {
                    if (当前节点窗口 != null)
                    {
                        form.Location = 当前节点窗口.Location;
                        当前节点窗口.Close();
                    }
                    form.Text = item.Text;
                    form.TopMost = true;
                    // ShowDialog throws on a form that is already visible, so it is hidden first;
                    // the call blocks until the dialog closes.
                    form.Visible = false;
                    form.ShowDialog(this);
                    当前节点窗口 = form;
                }
            }
            this.Visible = true;
        }

        private void Form_节点列表_SizeChanged(object sender, EventArgs e)
        {
            // For a 395 by 830 form with the box at 125, the list becomes 370 by 620, and the box
            // moves to y 50 + 620 = 670.
            listView_节点列表.Size = new Size(this.Size.Width - 25, this.Size.Height - 85 - groupBox1.Height);
            groupBox1.Width = this.Width - 10;
            groupBox1.Location = new System.Drawing.Point(5, listView_节点列表.Location.Y + listView_节点列表.Size.Height);
            textBox_描述.Width = groupBox1.Width - 25;

            // Size is written only after construction, which keeps the designer's initial size
            // from overwriting the saved one.
            if (保存尺寸)
            {
                INI文件.写配置项("控件尺寸", "窗口宽度", (this.Size.Width).ToString(), 配置路径);
                INI文件.写配置项("控件尺寸", "窗口高度", (this.Size.Height).ToString(), 配置路径);
            }
        }

        private void toolStripMenuItem_大图标_Click(object sender, EventArgs e)
        {
            listView_节点列表.View = View.LargeIcon;
            // Each view handler stores the View member name that the constructor parses back with
            // Enum.Parse.
            INI文件.写配置项("显示样式", "样式", "LargeIcon", 配置路径);
        }

        private void toolStripMenuItem_小图标_Click(object sender, EventArgs e)
        {
            listView_节点列表.View = View.SmallIcon;
            INI文件.写配置项("显示样式", "样式", "SmallIcon", 配置路径);
        }

        private void toolStripMenuItem_列表_Click(object sender, EventArgs e)
        {
            listView_节点列表.View = View.List;
            INI文件.写配置项("显示样式", "样式", "List", 配置路径);
        }

        private void toolStripMenuItem_标题_Click(object sender, EventArgs e)
        {
            listView_节点列表.View = View.Tile;
            INI文件.写配置项("显示样式", "样式", "Tile", 配置路径);
        }


        private void toolStripButton_官网_Click(object sender, EventArgs e)
        {
            // Yes and No each open a different web page through the shell; Cancel opens nothing.
            DialogResult dr = MessageBox.Show("点击“是”进入“哔哩哔哩网”\r\n点击“否”进入“钢结构网”", "进入官网", MessageBoxButtons.YesNoCancel);
            if (dr == DialogResult.Yes)
            {
                Process.Start("https://video.example/read/article");
            }
            else if (dr == DialogResult.No)
            {
                Process.Start("https://steel.example/?post=67");
            }
        }

        private void toolStripMenuItem_打开安装目录_Click(object sender, EventArgs e)
        {
            // Opens the startup folder through the shell.
            Process.Start(运行目录);
        }
        
        private void toolStripMenuItem_打开工作目录_Click(object sender, EventArgs e)
        {
            // GetConnectionStatus reports whether a running Tekla model is reachable; when it is,
            // the ZENRERIX subfolder of its ModelPath is opened.
            Model ts = new Model();
            if (ts.GetConnectionStatus() == false)
            {
                MessageBox.Show("未连接到TEKLA模型！");
            }
            else
            {
                Process.Start(ts.GetInfo().ModelPath + "\\ZENRERIX");
            }
        }

        private void label_描述_Click(object sender, EventArgs e)
        {
            // The label text names the pending action, so 显示描述 means the box is hidden and is now
            // shown; the layout is then redone with null arguments.
            描述(label_描述.Text == "显示描述");
            Form_节点列表_SizeChanged(null, null);
        }
    }
}
