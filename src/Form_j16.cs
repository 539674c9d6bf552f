/*
 * A Windows Forms dialog that moves Tekla model parts so one edge or the center of a target part
 * lines up with an edge or the center of a reference part along one axis. The Align button takes
 * one reference part, then keeps taking target parts and moves each one until no Part comes back.
 * For each target, the two solids' bounding boxes, the chosen axis, the two chosen anchors (min,
 * max or center) and the offset text give a one-axis move vector, which is then committed.
 * Hovering over a control shows its hint text in the status strip.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Model.Operations;

namespace ZENRERIX
{
    public class Form_j16 : Form
    {
        /// <summary>
        /// Each group box holds three radio buttons, so WinForms lets only one per group be
        /// checked: the axis, the anchor on the reference part, and the anchor on the target part.
        /// </summary>
        private GroupBox groupBox1;
        private RadioButton radioButton_Z轴;
        private RadioButton radioButton_Y轴;
        private RadioButton radioButton_X轴;
        private GroupBox groupBox2;
        private RadioButton radioButton_参照零件max;
        private RadioButton radioButton_参照零件min;
        private GroupBox groupBox3;
        private RadioButton radioButton_目标零件max;
        private RadioButton radioButton_目标零件min;
        private Button button_对齐;
        private RadioButton radioButton_参照零件中心;
        private RadioButton radioButton_目标零件中心;
        /// <summary>
        /// Its first item, toolStripStatusLabel1, shows the hover hints.
        /// </summary>
        private StatusStrip statusStrip_状态栏;
        private ToolStripStatusLabel toolStripStatusLabel1;
        /// <summary>
        /// Read again on every alignment, so a changed offset applies to the next target part.
        /// </summary>
        private TextBox textBox_偏移;
        private Label label1;
        private System.ComponentModel.IContainer components = null;

        public Form_j16()
        {
            InitializeComponent();

            // A missing connection only shows a message; the form is still built and can still be
            // used.
            if (new Model().GetConnectionStatus() == false)
            {
                MessageBox.Show("未连接到TEKLA模型！");
            }
        }

        /// <summary>
        /// Moves 目标零件 along one axis by (reference anchor − target anchor + offset), using the
        /// MinimumPoint and MaximumPoint of each part's solid. 参照零件 is never moved, but its solid
        /// is read again on each call.
        /// </summary>
        private void 对齐(Part 参照零件, Part 目标零件)
        {
            Solid 参照零件实体 = 参照零件.GetSolid();
            Solid 目标零件实体 = 目标零件.GetSolid();

            double 偏移 = 0;
            // If TryParse fails it sets 偏移 to 0, and the next line writes the parsed value back,
            // so text such as "abc" becomes "0" in the box.
            double.TryParse(textBox_偏移.Text, out 偏移);
            textBox_偏移.Text = 偏移.ToString();

            // Only the component for the checked axis is nonzero, so the target keeps its position
            // on the other two axes.
            if (radioButton_X轴.Checked == true)
            {
                if (radioButton_参照零件min.Checked == true)
                {
                    // Min to min: reference MinimumPoint.X = 100, target MinimumPoint.X = 40,
                    // offset 5 gives a move of 100 − 40 + 5 = 65 along X.
                    if (radioButton_目标零件min.Checked == true)
                        Operation.MoveObject(目标零件, new Vector(参照零件实体.MinimumPoint.X - 目标零件实体.MinimumPoint.X + 偏移, 0, 0));
                    else if (radioButton_目标零件max.Checked == true)
                        Operation.MoveObject(目标零件, new Vector(参照零件实体.MinimumPoint.X - 目标零件实体.MaximumPoint.X + 偏移, 0, 0));
                    else if (radioButton_目标零件中心.Checked == true)
                        Operation.MoveObject(目标零件, new Vector(参照零件实体.MinimumPoint.X - (目标零件实体.MaximumPoint.X / 2 + 目标零件实体.MinimumPoint.X / 2) + 偏移, 0, 0));
                }
                else if (radioButton_参照零件max.Checked == true)
                {
                    // Max on the reference side: reference MaximumPoint − target anchor. Max to
                    // min puts the target's low face on the reference's high face, so the parts
                    // touch end to end when the offset is 0.
                    if (radioButton_目标零件min.Checked == true)
                        Operation.MoveObject(目标零件, new Vector(参照零件实体.MaximumPoint.X - 目标零件实体.MinimumPoint.X + 偏移, 0, 0));
                    else if (radioButton_目标零件max.Checked == true)
                        Operation.MoveObject(目标零件, new Vector(参照零件实体.MaximumPoint.X - 目标零件实体.MaximumPoint.X + 偏移, 0, 0));
                    else if (radioButton_目标零件中心.Checked == true)
                        Operation.MoveObject(目标零件, new Vector(参照零件实体.MaximumPoint.X - (目标零件实体.MaximumPoint.X / 2 + 目标零件实体.MinimumPoint.X / 2) + 偏移, 0, 0));
                }
                else if (radioButton_参照零件中心.Checked == true)
                {
                    // The center is the midpoint (Min/2 + Max/2). Reference X 100..300 has center
                    // 200. A target at X 50..150 with min anchor moves 200 − 50 = 150, or 200 −
                    // 100 = 100 with center anchor, before the offset is added.
                    if (radioButton_目标零件min.Checked == true)
                        Operation.MoveObject(目标零件, new Vector(参照零件实体.MinimumPoint.X / 2 + 参照零件实体.MaximumPoint.X / 2 - 目标零件实体.MinimumPoint.X + 偏移, 0, 0));
                    else if (radioButton_目标零件max.Checked == true)
                        Operation.MoveObject(目标零件, new Vector(参照零件实体.MinimumPoint.X / 2 + 参照零件实体.MaximumPoint.X / 2 - 目标零件实体.MaximumPoint.X + 偏移, 0, 0));
                    else if (radioButton_目标零件中心.Checked == true)
                        Operation.MoveObject(目标零件, new Vector(参照零件实体.MinimumPoint.X / 2 + 参照零件实体.MaximumPoint.X / 2 - (目标零件实体.MaximumPoint.X / 2 + 目标零件实体.MinimumPoint.X / 2) + 偏移, 0, 0));
                }
            }
            else if (radioButton_Y轴.Checked == true)
            {
                // Same nine anchor combinations as the X branch, using the Y coordinates and a
                // Y-only vector.
                if (radioButton_参照零件min.Checked == true)
                {
                    if (radioButton_目标零件min.Checked == true)
                        Operation.MoveObject(目标零件, new Vector(0, 参照零件实体.MinimumPoint.Y - 目标零件实体.MinimumPoint.Y + 偏移, 0));
                    else if (radioButton_目标零件max.Checked == true)
                        Operation.MoveObject(目标零件, new Vector(0, 参照零件实体.MinimumPoint.Y - 目标零件实体.MaximumPoint.Y + 偏移, 0));
                    else if (radioButton_目标零件中心.Checked == true)
                        Operation.MoveObject(目标零件, new Vector(0, 参照零件实体.MinimumPoint.Y - (目标零件实体.MaximumPoint.Y / 2 + 目标零件实体.MinimumPoint.Y / 2) + 偏移, 0));
                }
                else if (radioButton_参照零件max.Checked == true)
                {
                    if (radioButton_目标零件min.Checked == true)
                        Operation.MoveObject(目标零件, new Vector(0, 参照零件实体.MaximumPoint.Y - 目标零件实体.MinimumPoint.Y + 偏移, 0));
                    else if (radioButton_目标零件max.Checked == true)
                        Operation.MoveObject(目标零件, new Vector(0, 参照零件实体.MaximumPoint.Y - 目标零件实体.MaximumPoint.Y + 偏移, 0));
                    else if (radioButton_目标零件中心.Checked == true)
                        Operation.MoveObject(目标零件, new Vector(0, 参照零件实体.MaximumPoint.Y - (目标零件实体.MaximumPoint.Y / 2 + 目标零件实体.MinimumPoint.Y / 2) + 偏移, 0));
                }
                else if (radioButton_参照零件中心.Checked == true)
                {
                    if (radioButton_目标零件min.Checked == true)
                        Operation.MoveObject(目标零件, new Vector(0, 参照零件实体.MinimumPoint.Y / 2 + 参照零件实体.MaximumPoint.Y / 2 - 目标零件实体.MinimumPoint.Y + 偏移, 0));
                    else if (radioButton_目标零件max.Checked == true)
                        Operation.MoveObject(目标零件, new Vector(0, 参照零件实体.MinimumPoint.Y / 2 + 参照零件实体.MaximumPoint.Y / 2 - 目标零件实体.MaximumPoint.Y + 偏移, 0));
                    else if (radioButton_目标零件中心.Checked == true)
                        Operation.MoveObject(目标零件, new Vector(0, 参照零件实体.MinimumPoint.Y / 2 + 参照零件实体.MaximumPoint.Y / 2 - (目标零件实体.MaximumPoint.Y / 2 + 目标零件实体.MinimumPoint.Y / 2) + 偏移, 0));
                }
            }
            else if (radioButton_Z轴.Checked == true)
            {
                // Same nine anchor combinations again for Z, the axis checked by default.
                if (radioButton_参照零件min.Checked == true)
                {
                    if (radioButton_目标零件min.Checked == true)
                        Operation.MoveObject(目标零件, new Vector(0, 0, 参照零件实体.MinimumPoint.Z - 目标零件实体.MinimumPoint.Z + 偏移));
                    else if (radioButton_目标零件max.Checked == true)
                        Operation.MoveObject(目标零件, new Vector(0, 0, 参照零件实体.MinimumPoint.Z - 目标零件实体.MaximumPoint.Z + 偏移));
                    else if (radioButton_目标零件中心.Checked == true)
                        Operation.MoveObject(目标零件, new Vector(0, 0, 参照零件实体.MinimumPoint.Z - (目标零件实体.MaximumPoint.Z / 2 + 目标零件实体.MinimumPoint.Z / 2) + 偏移));
                }
                else if (radioButton_参照零件max.Checked == true)
                {
                    if (radioButton_目标零件min.Checked == true)
                        Operation.MoveObject(目标零件, new Vector(0, 0, 参照零件实体.MaximumPoint.Z - 目标零件实体.MinimumPoint.Z + 偏移));
                    else if (radioButton_目标零件max.Checked == true)
                        Operation.MoveObject(目标零件, new Vector(0, 0, 参照零件实体.MaximumPoint.Z - 目标零件实体.MaximumPoint.Z + 偏移));
                    else if (radioButton_目标零件中心.Checked == true)
                        Operation.MoveObject(目标零件, new Vector(0, 0, 参照零件实体.MaximumPoint.Z - (目标零件实体.MaximumPoint.Z / 2 + 目标零件实体.MinimumPoint.Z / 2) + 偏移));
                }
                else if (radioButton_参照零件中心.Checked == true)
                {
                    if (radioButton_目标零件min.Checked == true)
                        Operation.MoveObject(目标零件, new Vector(0, 0, 参照零件实体.MinimumPoint.Z / 2 + 参照零件实体.MaximumPoint.Z / 2 - 目标零件实体.MinimumPoint.Z + 偏移));
                    else if (radioButton_目标零件max.Checked == true)
                        Operation.MoveObject(目标零件, new Vector(0, 0, 参照零件实体.MinimumPoint.Z / 2 + 参照零件实体.MaximumPoint.Z / 2 - 目标零件实体.MaximumPoint.Z + 偏移));
                    else if (radioButton_目标零件中心.Checked == true)
                        Operation.MoveObject(目标零件, new Vector(0, 0, 参照零件实体.MinimumPoint.Z / 2 + 参照零件实体.MaximumPoint.Z / 2 - (目标零件实体.MaximumPoint.Z / 2 + 目标零件实体.MinimumPoint.Z / 2) + 偏移));
                }
            }

            // Applies the move to the model once per target. This runs even when no anchor branch
            // matched and nothing was moved.
            new Model().CommitChanges();
        }

        /// <summary>
        /// Handles a whole alignment session with one fixed reference part and any number of target
        /// parts, each moved and committed in turn.
        /// </summary>
        private void 对齐()
        {
            // A result that is null or not a Part ends the session before any target is taken.
            Part 参照零件 = TS模型.选择一个对象(1, "") as Part;
            if (参照零件 == null)
                return;

            // The loop ends only when the target result is null or not a Part. Until then each
            // target is aligned with the same reference and the current options.
            while (true)
            {
                Part 目标零件 = TS模型.选择一个对象(1, "") as Part;
                if (目标零件 == null)
                    return;
                对齐(参照零件, 目标零件);
            }
        }

        /// <summary>
        /// Maps a control name to "name：hint". Names with no case, such as the group boxes or
        /// label, get an empty string, which clears the status text.
        /// </summary>
        private string 取提示(string 控件名称)
        {
            switch (控件名称)
            {
                case "button_对齐": return 控件名称 + "：移动目标零件，使其与参照零件对齐";

                case "radioButton_X轴": return 控件名称 + "：使零件X轴对齐";
                case "radioButton_Y轴": return 控件名称 + "：使零件Y轴对齐";
                case "radioButton_Z轴": return 控件名称 + "：使零件Z轴对齐";
                case "radioButton_参照零件min": return 控件名称 + "：使目标零件与参照零件最小位置对齐";
                case "radioButton_参照零件max": return 控件名称 + "：使目标零件与参照零件最大位置对齐";
                case "radioButton_参照零件中心": return 控件名称 + "：使目标零件与参照零件中心位置对齐";
                case "radioButton_目标零件min": return 控件名称 + "：使目标零件最小位置与参照零件对齐";
                case "radioButton_目标零件max": return 控件名称 + "：使目标零件最大位置与参照零件对齐";
                case "radioButton_目标零件中心": return 控件名称 + "：使目标零件中心位置与参照零件对齐";
                case "textBox_偏移": return 控件名称 + "：指定目标零件与参照零件对齐后偏移量";
            }

            return "";
        }

        private void button_对齐_Click(object sender, EventArgs e)
        {
            对齐();
        }

        /// <summary>
        /// Handles MouseEnter for the radio buttons, the Align button and the offset box. It looks
        /// up the hint by the sender's Name, so renaming a control without renaming its case in 取提示
        /// leaves the status strip blank.
        /// </summary>
        private void 显示提示信息(object sender, EventArgs e)
        {
            string 控件名称 = (sender as Control).Name;

            string 提示文本 = 取提示(控件名称);
            // The text is passed with the strip's current width, so the result depends on the
            // form's size at hover time.
            提示文本 = 文本操作.自动换行(statusStrip_状态栏, 提示文本, statusStrip_状态栏.Size.Width);
            statusStrip_状态栏.Items[0].Text = 提示文本;
        }

        /// <summary>
        /// Disposes the designer components container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets Z axis, reference center and target center as the starting checks, and "0" as the
        /// starting offset. It wires every hint-bearing control's MouseEnter to 显示提示信息 and the
        /// button's Click to button_对齐_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButton_Z轴 = new System.Windows.Forms.RadioButton();
            this.radioButton_Y轴 = new System.Windows.Forms.RadioButton();
            this.radioButton_X轴 = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioButton_参照零件中心 = new System.Windows.Forms.RadioButton();
            this.radioButton_参照零件max = new System.Windows.Forms.RadioButton();
            this.radioButton_参照零件min = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.radioButton_目标零件中心 = new System.Windows.Forms.RadioButton();
            this.radioButton_目标零件max = new System.Windows.Forms.RadioButton();
            this.radioButton_目标零件min = new System.Windows.Forms.RadioButton();
            this.button_对齐 = new System.Windows.Forms.Button();
            this.statusStrip_状态栏 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.textBox_偏移 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.statusStrip_状态栏.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButton_Z轴);
            this.groupBox1.Controls.Add(this.radioButton_Y轴);
            this.groupBox1.Controls.Add(this.radioButton_X轴);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(235, 51);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "轴";
            // 
            // radioButton_Z轴
            // 
            this.radioButton_Z轴.AutoSize = true;
            this.radioButton_Z轴.Checked = true;
            this.radioButton_Z轴.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioButton_Z轴.Location = new System.Drawing.Point(138, 20);
            this.radioButton_Z轴.Name = "radioButton_Z轴";
            this.radioButton_Z轴.Size = new System.Drawing.Size(50, 20);
            this.radioButton_Z轴.TabIndex = 2;
            this.radioButton_Z轴.TabStop = true;
            this.radioButton_Z轴.Text = "Z轴";
            this.radioButton_Z轴.UseVisualStyleBackColor = true;
            this.radioButton_Z轴.MouseEnter += new System.EventHandler(this.显示提示信息);
            // 
            // radioButton_Y轴
            // 
            this.radioButton_Y轴.AutoSize = true;
            this.radioButton_Y轴.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioButton_Y轴.Location = new System.Drawing.Point(77, 20);
            this.radioButton_Y轴.Name = "radioButton_Y轴";
            this.radioButton_Y轴.Size = new System.Drawing.Size(50, 20);
            this.radioButton_Y轴.TabIndex = 1;
            this.radioButton_Y轴.Text = "Y轴";
            this.radioButton_Y轴.UseVisualStyleBackColor = true;
            this.radioButton_Y轴.MouseEnter += new System.EventHandler(this.显示提示信息);
            // 
            // radioButton_X轴
            // 
            this.radioButton_X轴.AutoSize = true;
            this.radioButton_X轴.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioButton_X轴.Location = new System.Drawing.Point(18, 20);
            this.radioButton_X轴.Name = "radioButton_X轴";
            this.radioButton_X轴.Size = new System.Drawing.Size(50, 20);
            this.radioButton_X轴.TabIndex = 0;
            this.radioButton_X轴.Text = "X轴";
            this.radioButton_X轴.UseVisualStyleBackColor = true;
            this.radioButton_X轴.MouseEnter += new System.EventHandler(this.显示提示信息);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioButton_参照零件中心);
            this.groupBox2.Controls.Add(this.radioButton_参照零件max);
            this.groupBox2.Controls.Add(this.radioButton_参照零件min);
            this.groupBox2.Location = new System.Drawing.Point(12, 80);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(107, 104);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "参照零件";
            // 
            // radioButton_参照零件中心
            // 
            this.radioButton_参照零件中心.AutoSize = true;
            this.radioButton_参照零件中心.Checked = true;
            this.radioButton_参照零件中心.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioButton_参照零件中心.Location = new System.Drawing.Point(18, 67);
            this.radioButton_参照零件中心.Name = "radioButton_参照零件中心";
            this.radioButton_参照零件中心.Size = new System.Drawing.Size(58, 20);
            this.radioButton_参照零件中心.TabIndex = 6;
            this.radioButton_参照零件中心.TabStop = true;
            this.radioButton_参照零件中心.Text = "中心";
            this.radioButton_参照零件中心.UseVisualStyleBackColor = true;
            this.radioButton_参照零件中心.MouseEnter += new System.EventHandler(this.显示提示信息);
            // 
            // radioButton_参照零件max
            // 
            this.radioButton_参照零件max.AutoSize = true;
            this.radioButton_参照零件max.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioButton_参照零件max.Location = new System.Drawing.Point(18, 45);
            this.radioButton_参照零件max.Name = "radioButton_参照零件max";
            this.radioButton_参照零件max.Size = new System.Drawing.Size(50, 20);
            this.radioButton_参照零件max.TabIndex = 5;
            this.radioButton_参照零件max.Text = "max";
            this.radioButton_参照零件max.UseVisualStyleBackColor = true;
            this.radioButton_参照零件max.MouseEnter += new System.EventHandler(this.显示提示信息);
            // 
            // radioButton_参照零件min
            // 
            this.radioButton_参照零件min.AutoSize = true;
            this.radioButton_参照零件min.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioButton_参照零件min.Location = new System.Drawing.Point(18, 23);
            this.radioButton_参照零件min.Name = "radioButton_参照零件min";
            this.radioButton_参照零件min.Size = new System.Drawing.Size(50, 20);
            this.radioButton_参照零件min.TabIndex = 2;
            this.radioButton_参照零件min.Text = "min";
            this.radioButton_参照零件min.UseVisualStyleBackColor = true;
            this.radioButton_参照零件min.MouseEnter += new System.EventHandler(this.显示提示信息);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.radioButton_目标零件中心);
            this.groupBox3.Controls.Add(this.radioButton_目标零件max);
            this.groupBox3.Controls.Add(this.radioButton_目标零件min);
            this.groupBox3.Location = new System.Drawing.Point(141, 80);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(106, 104);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "目标零件";
            // 
            // radioButton_目标零件中心
            // 
            this.radioButton_目标零件中心.AutoSize = true;
            this.radioButton_目标零件中心.Checked = true;
            this.radioButton_目标零件中心.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioButton_目标零件中心.Location = new System.Drawing.Point(18, 67);
            this.radioButton_目标零件中心.Name = "radioButton_目标零件中心";
            this.radioButton_目标零件中心.Size = new System.Drawing.Size(58, 20);
            this.radioButton_目标零件中心.TabIndex = 7;
            this.radioButton_目标零件中心.TabStop = true;
            this.radioButton_目标零件中心.Text = "中心";
            this.radioButton_目标零件中心.UseVisualStyleBackColor = true;
            this.radioButton_目标零件中心.MouseEnter += new System.EventHandler(this.显示提示信息);
            // 
            // radioButton_目标零件max
            // 
            this.radioButton_目标零件max.AutoSize = true;
            this.radioButton_目标零件max.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioButton_目标零件max.Location = new System.Drawing.Point(18, 45);
            this.radioButton_目标零件max.Name = "radioButton_目标零件max";
            this.radioButton_目标零件max.Size = new System.Drawing.Size(50, 20);
            this.radioButton_目标零件max.TabIndex = 5;
            this.radioButton_目标零件max.Text = "max";
            this.radioButton_目标零件max.UseVisualStyleBackColor = true;
            this.radioButton_目标零件max.MouseEnter += new System.EventHandler(this.显示提示信息);
            // 
            // radioButton_目标零件min
            // 
            this.radioButton_目标零件min.AutoSize = true;
            this.radioButton_目标零件min.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioButton_目标零件min.Location = new System.Drawing.Point(18, 23);
            this.radioButton_目标零件min.Name = "radioButton_目标零件min";
            this.radioButton_目标零件min.Size = new System.Drawing.Size(50, 20);
            this.radioButton_目标零件min.TabIndex = 2;
            this.radioButton_目标零件min.Text = "min";
            this.radioButton_目标零件min.UseVisualStyleBackColor = true;
            this.radioButton_目标零件min.MouseEnter += new System.EventHandler(this.显示提示信息);
            // 
            // button_对齐
            // 
            this.button_对齐.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_对齐.Location = new System.Drawing.Point(198, 209);
            this.button_对齐.Name = "button_对齐";
            this.button_对齐.Size = new System.Drawing.Size(49, 46);
            this.button_对齐.TabIndex = 3;
            this.button_对齐.Text = "对齐";
            this.button_对齐.UseVisualStyleBackColor = true;
            this.button_对齐.Click += new System.EventHandler(this.button_对齐_Click);
            this.button_对齐.MouseEnter += new System.EventHandler(this.显示提示信息);
            // 
            // statusStrip_状态栏
            // 
            this.statusStrip_状态栏.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip_状态栏.Location = new System.Drawing.Point(0, 276);
            this.statusStrip_状态栏.Name = "statusStrip_状态栏";
            this.statusStrip_状态栏.Size = new System.Drawing.Size(283, 22);
            this.statusStrip_状态栏.TabIndex = 67;
            this.statusStrip_状态栏.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            this.toolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBox_偏移
            // 
            this.textBox_偏移.Location = new System.Drawing.Point(47, 222);
            this.textBox_偏移.Name = "textBox_偏移";
            this.textBox_偏移.Size = new System.Drawing.Size(127, 21);
            this.textBox_偏移.TabIndex = 68;
            this.textBox_偏移.Text = "0";
            this.textBox_偏移.MouseEnter += new System.EventHandler(this.显示提示信息);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 225);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 69;
            this.label1.Text = "偏移";
            // 
            // Form_j16
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(283, 298);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox_偏移);
            this.Controls.Add(this.statusStrip_状态栏);
            this.Controls.Add(this.button_对齐);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "Form_j16";
            this.Text = "Form1";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.statusStrip_状态栏.ResumeLayout(false);
            this.statusStrip_状态栏.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
