/*
 * Compares two Tekla assemblies that the user picks in the model and lists their differences in
 * the grid, one row per part position or part ID. The compare button runs 对比构件, which works in
 * stages: main-part positions and part-position counts first, then parts whose distance to the
 * main part's centre of gravity has no counterpart, and finally the assembly centre of gravity,
 * which tells symmetric assemblies from ones with parts turned differently. A later stage runs
 * only if the earlier ones found no difference. Each row's first cell carries a Tag, "编号" or "ID",
 * which the select button reads to pick the matching 选中对象 overload. Hovering over the grid or a
 * button shows a wrapped hint in the status strip.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Model.Operations;

namespace ZENRERIX
{
    public partial class Form_j14 : Form
    {
        /// <summary>
        /// Set by the latest 对比构件 run and read by 选中对象(string). Both are reset to null at the start
        /// of every comparison, and rows are only added after both are set, so any row the user can
        /// select belongs to the pair held here.
        /// </summary>
        Assembly 构件1 = null;
        Assembly 构件2 = null;
        public Form_j14()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 比较两个构件
        /// </summary>
        public void 对比构件()
        {
            // Clearing first keeps rows from an earlier comparison from mixing with the new
            // result, and means an early return leaves the grid empty.
            dataGridView_差异列表.Rows.Clear();
            构件1 = null;
            构件2 = null;
            // A null result means nothing was picked and ends the comparison. The picked object is
            // taken as a part and its owning assembly is used, so picking any part of an assembly
            // stands for the whole assembly.
            ModelObject mo = TS模型.选择一个对象(1, "");
            if (mo == null)
            {
                Operation.DisplayPrompt("未选择第一个欲对比的构件。");
                return;
            }
            构件1 = (mo as Part).GetAssembly();
            mo = TS模型.选择一个对象(1, "");
            if (mo == null)
            {
                Operation.DisplayPrompt("未选择第二个欲对比的构件。");
                return;
            }
            构件2 = (mo as Part).GetAssembly();

            // Two picks on parts of the same assembly give the same identifier, which would
            // compare an assembly with itself.
            if (构件1.Identifier.ID == 构件2.Identifier.ID)
            {
                Operation.DisplayPrompt("请选择两个不同的构件。");
                return;
            }
           
                string 构件1编号 = "";
                string 构件2编号 = "";
                构件1.GetReportProperty("ASSEMBLY_POS", ref 构件1编号);
                构件2.GetReportProperty("ASSEMBLY_POS", ref 构件2编号);
                // A "?" in either assembly position means numbering has not been run, so the
                // positions read below would not be meaningful.
                if (构件1编号.IndexOf("?") != -1 || 构件2编号.IndexOf("?") != -1)
                {
                    Operation.DisplayPrompt("请先运行编号。");
                    return;
                }

                // Equal assembly positions mean numbering already treats the two as identical, so
                // there is nothing to list.
                if (构件1编号 == 构件2编号)
                {
                    Operation.DisplayPrompt("构件编号相同。");
                    return;
                }

                // Cleared when the main parts differ. The position check further down measures
                // every part from the main part's centre of gravity, so it is skipped when the
                // main parts are not the same.
                bool 主件相同 = true;

                //先判断主件的材料是否相同
                Part 构件1主件 = 构件1.GetMainPart() as Part;
                Part 构件2主件 = 构件2.GetMainPart() as Part;
                string 构件1主件编号 = "";
                string 构件2主件编号 = "";
                构件1主件.GetReportProperty("PART_POS", ref 构件1主件编号);
                构件2主件.GetReportProperty("PART_POS", ref 构件2主件编号);
                if (构件1主件编号 != 构件2主件编号)
                {
                    主件相同 = false;

                    // Both main-part positions get a row so the user can select either one, and
                    // the Tag "编号" tells the select button to search by part position.
                    int index = dataGridView_差异列表.Rows.Add();
                    dataGridView_差异列表.Rows[index].Cells[0].Value = 构件1主件编号;
                    dataGridView_差异列表.Rows[index].Cells[0].Tag = "编号";
                    dataGridView_差异列表.Rows[index].Cells[1].Value = "主部件不同(不能判断零件位置)";
                    index = dataGridView_差异列表.Rows.Add();
                    dataGridView_差异列表.Rows[index].Cells[0].Value = 构件2主件编号;
                    dataGridView_差异列表.Rows[index].Cells[0].Tag = "编号";
                    dataGridView_差异列表.Rows[index].Cells[1].Value = "主部件不同(不能判断零件位置)";
                }

                //再判断次要材料数量是否一致
                ArrayList 构件1次要材料1 = 构件1.GetSecondaries();
                // Receives only the entries that are parts, in the order of the secondaries with
                // the main part last. The position check later relies on the main part being the
                // final entry.
                ArrayList 构件1次要材料 = new ArrayList();//过滤非零件的次要材料
                // The main part is appended so it is counted with the secondaries, and a main part
                // present on only one side is reported like any other part.
                构件1次要材料1.Add(构件1.GetMainPart());
                // Flat list of alternating entries, position string then count, so pair k sits at
                // indexes 2k-2 and 2k-1. For parts numbered P1, P2, P1 it ends as [P1, 2, P2, 1].
                ArrayList 构件1次要材料Count = new ArrayList();  //存储编号和数量
                for (int c = 1; c <= 构件1次要材料1.Count; c++)
                {
                    if (!(构件1次要材料1[c - 1] is Part)) { continue; }
                    Part 零件 = 构件1次要材料1[c - 1] as Part;
                    构件1次要材料.Add(零件);
                    string 零件编号 = "";
                    零件.GetReportProperty("PART_POS", ref 零件编号);
                    // Loops one step past the number of pairs. Reaching that extra step means no
                    // pair matched, so a new pair with count 1 is appended. For the first part the
                    // list is empty and the new pair is added at once.
                    for (int i = 1; i <= 构件1次要材料Count.Count / 2 + 1; i++)
                    {
                        if (i == 构件1次要材料Count.Count / 2 + 1)
                        {
                            构件1次要材料Count.Add(零件编号);
                            构件1次要材料Count.Add(1);
                            break;
                        }
                        else if (零件编号 == 构件1次要材料Count[i * 2 - 2].ToString())
                        {
                            // The count is a boxed int in the ArrayList, so it is unboxed,
                            // incremented and stored back.
                            构件1次要材料Count[i * 2 - 1] = (int)构件1次要材料Count[i * 2 - 1] + 1;
                            break;
                        }
                    }
                }

                // Same tally as for the first assembly, built from the second one's parts.
                ArrayList 构件2次要材料1 = 构件2.GetSecondaries();
                ArrayList 构件2次要材料 = new ArrayList();//过滤非零件的次要材料
                构件2次要材料1.Add(构件2.GetMainPart());
                ArrayList 构件2次要材料Count = new ArrayList();  //存储编号和数量
                for (int c = 1; c <= 构件2次要材料1.Count; c++)
                {
                    if (!(构件2次要材料1[c - 1] is Part)) { continue; }
                    Part 零件 = 构件2次要材料1[c - 1] as Part;
                    构件2次要材料.Add(零件);
                    String 零件编号 = "";
                    零件.GetReportProperty("PART_POS", ref 零件编号);
                    for (int i = 1; i <= 构件2次要材料Count.Count / 2 + 1; i++)
                    {
                        if (i == 构件2次要材料Count.Count / 2 + 1)
                        {
                            构件2次要材料Count.Add(零件编号);
                            构件2次要材料Count.Add(1);
                            break;
                        }
                        else if (零件编号 == 构件2次要材料Count[i * 2 - 2].ToString())
                        {
                            构件2次要材料Count[i * 2 - 1] = (int)构件2次要材料Count[i * 2 - 1] + 1;
                            break;
                        }
                    }
                }
                //比较
                for (int c = 1; c <= 构件1次要材料Count.Count / 2; c++)
                {
                    String code1 = 构件1次要材料Count[2 * c - 2].ToString();
                    int count1 = (int)构件1次要材料Count[2 * c - 1];
                    // Searches the second tally for the current position. As above, the extra step
                    // past the last pair means no match, so the position exists only in the first
                    // assembly.
                    for (int i = 1; i <= 构件2次要材料Count.Count / 2 + 1; i++)
                    {

                        if (i == 构件2次要材料Count.Count / 2 + 1)
                        {
                            int index = dataGridView_差异列表.Rows.Add();
                            dataGridView_差异列表.Rows[index].Cells[0].Value = code1;
                            dataGridView_差异列表.Rows[index].Cells[0].Tag = "编号";
                            dataGridView_差异列表.Rows[index].Cells[1].Value = "构件1独有";
                            break;
                        }
                        string code2 = 构件2次要材料Count[2 * i - 2].ToString();
                        int count2 = (int)构件2次要材料Count[2 * i - 1];
                        if (code1 == code2)
                        {
                            // The same position on both sides with different counts gives one row
                            // with the absolute difference, e.g. 3 against 1 gives "零件数量相差2".
                            if (count1 != count2)
                            {
                                int index = dataGridView_差异列表.Rows.Add();
                                dataGridView_差异列表.Rows[index].Cells[0].Value = code1;
                                dataGridView_差异列表.Rows[index].Cells[0].Tag = "编号";
                                dataGridView_差异列表.Rows[index].Cells[1].Value = "零件数量相差" + Math.Abs(count1 - count2);
                            }
                            // Removing the matched pair leaves only unmatched positions in the
                            // second tally. The second RemoveAt uses the same index because
                            // removing the position shifts its count into that slot.
                            构件2次要材料Count.RemoveAt(i * 2 - 2);
                            构件2次要材料Count.RemoveAt(i * 2 - 2);
                            break;
                        }
                    }
                }
                // Whatever survived the removals above exists only in the second assembly.
                for (int c = 1; c <= 构件2次要材料Count.Count / 2; c++)
                {
                    String code2 = 构件2次要材料Count[2 * c - 2].ToString();
                    int index = dataGridView_差异列表.Rows.Add();
                    dataGridView_差异列表.Rows[index].Cells[0].Value = code2;
                    dataGridView_差异列表.Rows[index].Cells[0].Tag = "编号";
                    dataGridView_差异列表.Rows[index].Cells[1].Value = "构件2独有";
                }

                // With different main parts the rows added above are final and the position check
                // does not run.
                if (!主件相同)
                {
                    Operation.DisplayPrompt((dataGridView_差异列表.Rows.Count > 0) ? "构件不同" : "未发现构件不同之处");
                    return;
                }

                // Any count difference ends the comparison here, since the position check pairs
                // parts one to one and needs the same parts on both sides.
                if (dataGridView_差异列表.Rows.Count > 0)
                {
                    Operation.DisplayPrompt("构件不同");
                    return;
                }


                //判断构件位置
                Point 构件1主件重心 = new Point();
                // The centre of gravity is read from report properties into the point's
                // coordinates and serves as the reference for every secondary part of this
                // assembly.
                构件1主件.GetReportProperty("COG_X", ref 构件1主件重心.X);
                构件1主件.GetReportProperty("COG_Y", ref 构件1主件重心.Y);
                构件1主件.GetReportProperty("COG_Z", ref 构件1主件重心.Z);

                // Drops the last entry, which is the main part appended earlier, so only
                // secondaries are measured.
                ArrayList 构件1次要构件1 = new ArrayList(构件1次要材料.GetRange(0, 构件1次要材料.Count - 1));
                List<Point> 构件1次要构件重心 = new List<Point>();
                List<double> 构件1次要构件距离 = new List<double>();
                for (int n = 1; n <= 构件1次要构件1.Count; n++)
                {
                    Point 单点 = new Point();
                    (构件1次要构件1[n - 1] as Part).GetReportProperty("COG_X", ref 单点.X);
                    (构件1次要构件1[n - 1] as Part).GetReportProperty("COG_Y", ref 单点.Y);
                    (构件1次要构件1[n - 1] as Part).GetReportProperty("COG_Z", ref 单点.Z);
                    // Only this distance is compared later. It does not change when the assembly
                    // is moved or rotated, so the check looks at part placement relative to the
                    // main part and not at where each assembly sits in the model.
                    构件1次要构件距离.Add(Distance.PointToPoint(构件1主件重心, 单点));
                    构件1次要构件重心.Add(单点);
                }

                Point 构件2主件重心 = new Point();
                构件2主件.GetReportProperty("COG_X", ref 构件2主件重心.X);
                构件2主件.GetReportProperty("COG_Y", ref 构件2主件重心.Y);
                构件2主件.GetReportProperty("COG_Z", ref 构件2主件重心.Z);

                ArrayList 构件2次要构件1 = new ArrayList(构件2次要材料.GetRange(0, 构件2次要材料.Count - 1));
                List<Point> 构件2次要构件重心 = new List<Point>();
                List<double> 构件2次要构件距离 = new List<double>();
                for (int n = 1; n <= 构件2次要构件1.Count; n++)
                {
                    Point 单点 = new Point();
                    (构件2次要构件1[n - 1] as Part).GetReportProperty("COG_X", ref 单点.X);
                    (构件2次要构件1[n - 1] as Part).GetReportProperty("COG_Y", ref 单点.Y);
                    (构件2次要构件1[n - 1] as Part).GetReportProperty("COG_Z", ref 单点.Z);
                    构件2次要构件距离.Add(Distance.PointToPoint(构件2主件重心, 单点));
                    构件2次要构件重心.Add(单点);
                }

                for (int n = 1; n <= 构件1次要构件距离.Count; n++)
                {
                    for (int i = 1; i <= 构件2次要构件距离.Count; i++)
                    {
                        // Distances within 1.0001 count as matching, e.g. 500.0 and 500.8 match
                        // while 500.0 and 501.5 do not. The matched entry of the second assembly
                        // is removed so it cannot pair with another part of the first.
                        if (Math.Abs(构件1次要构件距离[n - 1] - 构件2次要构件距离[i - 1]) < 1.0001)
                        {
                            try
                            {
                                构件2次要构件1.RemoveAt(i - 1);
                                构件2次要构件距离.RemoveAt(i - 1);
                                构件2次要构件重心.RemoveAt(i - 1);
                                break;
                            }
                            catch
                            {
                            }
                        }
                        
                        // Reached only on the last index without a match, because a match breaks
                        // out first. It marks a part of the first assembly with no counterpart,
                        // listed by its ID with Tag "ID".
                        if (i == 构件2次要构件距离.Count)
                        {
                            int index = dataGridView_差异列表.Rows.Add();
                            dataGridView_差异列表.Rows[index].Cells[0].Value = (构件1次要构件1[n - 1] as Part).Identifier.ID;
                            dataGridView_差异列表.Rows[index].Cells[0].Tag = "ID";
                            dataGridView_差异列表.Rows[index].Cells[1].Value = "在构件1上，位置不同";
                        }
                    }
                }

                // Parts of the second assembly still unmatched after the loop above are listed by
                // ID.
                for (int n = 1; n <= 构件2次要构件距离.Count; n++)
                {
                    int index = dataGridView_差异列表.Rows.Add();
                    dataGridView_差异列表.Rows[index].Cells[0].Value = (构件2次要构件1[n - 1] as Part).Identifier.ID;
                    dataGridView_差异列表.Rows[index].Cells[0].Tag = "ID";
                    dataGridView_差异列表.Rows[index].Cells[1].Value = "在构件2上，位置不同";

                }

                // Any position difference ends the comparison, so the final step runs only when
                // every part found a counterpart.
                if (dataGridView_差异列表.Rows.Count > 0)
                {
                    Operation.DisplayPrompt("构件不同");
                    return;
                }


                //以上信息，已可判断正负位的情况了。
                Point 构件1重心 = new Point();
                // The distance from the assembly centre of gravity to the main part's is compared
                // for both sides. Within 1.0 the prompt calls the assemblies symmetric. Otherwise
                // some parts are reported as set at different angles.
                构件1.GetReportProperty("COG_X", ref 构件1重心.X);
                构件1.GetReportProperty("COG_Y", ref 构件1重心.Y);
                构件1.GetReportProperty("COG_Z", ref 构件1重心.Z);

                Point 构件2重心 = new Point();
                构件2.GetReportProperty("COG_X", ref 构件2重心.X);
                构件2.GetReportProperty("COG_Y", ref 构件2重心.Y);
                构件2.GetReportProperty("COG_Z", ref 构件2重心.Z);

                if (Math.Abs(Distance.PointToPoint(构件1重心, 构件1主件重心) - Distance.PointToPoint(构件2重心, 构件2主件重心)) < 1.0)
                {
                    Operation.DisplayPrompt("两个构件对称");
                }
                else
                {
                    Operation.DisplayPrompt("两个构件上部分零件角度不一致");
                }
        }

        /// <summary>
        /// 根据零件编号在模型中选中零件
        /// </summary>
        /// <param name="零件编号"></param>
        public void 选中对象(String 零件编号)
        {
            // Searches the secondaries and main parts of both assemblies from the last comparison,
            // so a position listed for either assembly is found on both sides. Needs both fields
            // set, which holds for any row the grid can show.
            ArrayList 次要材料 = 构件1.GetSecondaries();
            次要材料.Add(构件1.GetMainPart());
            次要材料.AddRange(构件2.GetSecondaries());
            次要材料.Add(构件2.GetMainPart());

            ArrayList 选中项目 = new ArrayList();
            //循环查找符合编号的构件
            for (int i = 1; i <= 次要材料.Count; i++)
            {
                // Non-part entries are skipped as in the tally, and every part whose position
                // equals the argument is collected, so one call can select several parts.
                if (!(次要材料[i - 1] is Part)) { continue; }
                Part 零件 = 次要材料[i - 1] as Part;
                String 编号 = "";
                零件.GetReportProperty("PART_POS", ref 编号);
                if (编号 == 零件编号)
                {
                    选中项目.Add(零件);
                }
            }
            // The prompt reports how many parts matched, e.g. three parts numbered P1 give
            // "已选中零件(P1)共3件。".
            TS模型.选中对象(选中项目);
            Operation.DisplayPrompt("已选中零件(" + 零件编号 + ")共" + 选中项目.Count + "件。");
        }

        /// <summary>
        /// 根据零件id在模型中选中零件
        /// </summary>
        /// <param name="ID"></param>
        public void 选中对象(int ID)
        {
            // Selects the single object with this identifier through TS模型 and echoes the ID in the
            // prompt.
            TS模型.选中对象(ID);
            Operation.DisplayPrompt("已选中零件ID=" + ID);
        }

        /// <summary>
        /// 取控件的提示文本
        /// </summary>
        /// <param name="控件名称"></param>
        /// <returns></returns>
        public string 取提示信息(string 控件名称)
        {
            // The keys are the Name values set in the designer, so renaming a control there needs
            // the matching case here.
            switch (控件名称)
            {
                case "button_比较构件":
                    return 控件名称 + "：比较两个构件材料表差异";
                case "button_选中对象":
                    return 控件名称 + "：根据列表框中选中的行在模型中选中对象";
                case "dataGridView_差异列表":
                    return 控件名称 + "：显示构件差异";
                // Any other control gets an empty hint, which blanks the status text.
                default:
                    return "";
            }
        }

        /// <summary>
        /// 当光标悬停在控件上时在状态栏显示提示文字
        /// </summary>
        private void 取提示信息(object sender, EventArgs e)
        {
            // Used as the MouseEnter handler of the grid and both buttons, and the sender's Name
            // picks the hint.
            string msg = 取提示信息((sender as Control).Name);
            // The hint is wrapped to the status strip's width and shown in its first item, the
            // only label on the strip.
            msg = 文本操作.自动换行(statusStrip_状态栏, msg, statusStrip_状态栏.Size.Width);
            statusStrip_状态栏.Items[0].Text = msg; 
        }

        private void button_比较构件_Click(object sender, EventArgs e)
        {
            对比构件();
        }

        private void button_选中对象_Click(object sender, EventArgs e)
        {
            // Only the first selected row is used, even if several are selected.
            DataGridViewSelectedRowCollection rows = dataGridView_差异列表.SelectedRows;
            if (rows.Count == 0)
            {
                MessageBox.Show("请在列表中选中一行。");
                return;
            }

            DataGridViewCell cell = rows[0].Cells[0];
            // The Tag set when the row was added says how to read the first cell's value. "编号"
            // means a part position string. "ID" means a boxed int identifier, which is unboxed
            // for the other overload.
            if (cell.Tag.ToString() == "编号")
            {
                选中对象(cell.Value.ToString());
            }
            else if (cell.Tag.ToString() == "ID")
            {
                选中对象((int)cell.Value);
            }
        }
    }
}
