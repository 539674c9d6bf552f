/*
 * Checks the parts selected in a Tekla model for bolt groups whose bounding boxes overlap, and
 * lists each clashing pair in the grid as part ID, first bolt ID and second bolt ID. The check
 * button runs the parameterless check. That method walks the selection and calls the per-part
 * overload for each Part, which returns bolt IDs in consecutive pairs. The select button reads an
 * ID from the grid's selected cell and selects that object in the model. Hovering over either
 * button writes its hint, wrapped to the status strip's width, into the strip's first item.
 */
namespace ZENRERIX;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Tekla.Structures;
using Tekla.Structures.Model;
using Tekla.Structures.Model.Operations;
using Tekla.Structures.Model.UI;
using Tekla.Structures.Geometry3d;

public partial class Form_j8 : Form
{
    /// <summary>
    /// Form_j8的构造函数。
    /// </summary>
    public Form_j8()
    {
        this.InitializeComponent();
        // A missing connection is only reported; the form still opens.
        Model 模型 = new Model();
        if (模型.GetConnectionStatus() == false)
        {
            MessageBox.Show("未连接模型。");
        }
    }

    /// <summary>
    /// 螺栓检查碰撞。
    /// </summary>
    public void 螺栓检查碰撞()
    {
        // Rows from earlier runs are cleared, so the grid shows only this run's clashes.
        dataGridView_ID列表.Rows.Clear();
        Tekla.Structures.Model.UI.ModelObjectSelector 模型对象选择器 = new Tekla.Structures.Model.UI.ModelObjectSelector();
        ModelObjectEnumerator 模型对象枚举器 = 模型对象选择器.GetSelectedObjects();
        if (模型对象枚举器.GetSize() == 0)
        {
            Operation.DisplayPrompt("未选中任何零件。");
            return;
        }
        int 碰撞数量 = 0;
        while (模型对象枚举器.MoveNext())
        {
            // Selected objects that are not parts are skipped.
            if ((模型对象枚举器.Current is Part) == false) { continue; }
            Part 零件 = 模型对象枚举器.Current as Part;
            ArrayList 选中螺栓ID = 螺栓检查碰撞(零件);
            if (选中螺栓ID.Count == 0) { continue; }
            // IDs come in pairs, so half the count is the clash total; for example, 6 IDs give 3
            // rows built from indices 0/1, 2/3 and 4/5.
            碰撞数量 += 选中螺栓ID.Count / 2;
            for (int i = 1; i <= 选中螺栓ID.Count / 2; i++)
            {
                int 行 = dataGridView_ID列表.Rows.Add();
                dataGridView_ID列表.Rows[行].Cells[0].Value = (零件.Identifier).ToString();
                dataGridView_ID列表.Rows[行].Cells[1].Value = (选中螺栓ID[2 * i - 2] as Identifier).ToString();
                dataGridView_ID列表.Rows[行].Cells[2].Value = (选中螺栓ID[2 * i - 1] as Identifier).ToString();
            }
        }
        Operation.DisplayPrompt("共发现" + 碰撞数量.ToString() + "个碰撞。");
    }

    /// <summary>
    /// 螺栓检查碰撞。
    /// </summary>
    /// <param name="零件">零件。</param>
    public ArrayList 螺栓检查碰撞(Part 零件)
    {
        List<BoltGroup> list_螺栓组 = new List<BoltGroup>();
        ModelObjectEnumerator 螺栓组枚举器 = 零件.GetBolts();
        foreach (BoltGroup 螺栓组 in 螺栓组枚举器) { list_螺栓组.Add(螺栓组); }
        ArrayList 螺栓id碰撞清单 = new ArrayList();
        // Each unordered pair of bolt groups is compared once, since j starts after i. A group
        // that clashes with several others appears in several pairs, and a part with fewer than
        // two groups returns an empty list.
        for (int i = 1; i <= list_螺栓组.Count; i++)
        {
            Solid solid_1 = list_螺栓组[i - 1].GetSolid();
            for (int j = i + 1; j <= list_螺栓组.Count; j++)
            {
                Solid solid_2 = list_螺栓组[j - 1].GetSolid();
                // A pair counts as a clash when the two boxes overlap on X, Y and Z, with every
                // coordinate truncated toward zero to int before comparing.
                if (
                    ((int)solid_2.MinimumPoint.X <= (int)solid_1.MaximumPoint.X) &&
                    ((int)solid_2.MaximumPoint.X >= (int)solid_1.MinimumPoint.X) &&
                    ((int)solid_2.MinimumPoint.Y <= (int)solid_1.MaximumPoint.Y) &&
                    ((int)solid_2.MaximumPoint.Y >= (int)solid_1.MinimumPoint.Y) &&
                    ((int)solid_2.MinimumPoint.Z <= (int)solid_1.MaximumPoint.Z) &&
                    ((int)solid_2.MaximumPoint.Z >= (int)solid_1.MinimumPoint.Z)
                 )
                {
                    螺栓id碰撞清单.Add(list_螺栓组[i - 1].Identifier);
                    螺栓id碰撞清单.Add(list_螺栓组[j - 1].Identifier);
                }
            }
        }
        return 螺栓id碰撞清单;
    }

    /// <summary>
    /// 选中对象。
    /// </summary>
    public void 选中对象()
    {
        if (dataGridView_ID列表.CurrentCell == null)
        {
            MessageBox.Show("请在ID列表中选中一个ID。");
            return;
        }
        // The text of the first selected cell is parsed as the ID, so a cell in any of the three
        // ID columns can be used.
        int id = 文本操作.ToInt(dataGridView_ID列表.SelectedCells[0].Value.ToString());
        TS模型.选中对象(id);
    }

    /// <summary>
    /// 根据使用者鼠标聚焦的控件名称，取得对应的提示信息。
    /// </summary>
    public string 取提示信息(string 控件名称)
    {
        if (控件名称 == "button_检查碰撞")
        {
            return 控件名称 + "：对已选中的零件检查是否存在螺栓碰撞";
        }
        else if (控件名称 == "button_选中对象")
        {
            return 控件名称 + "：根据列表框中选中的id在模型中选中对象";
        }

        // Any other control gets an empty hint.
        return "";
    }

    private void 取提示信息(object sender, EventArgs e)
    {
        // The hovered control's Name picks the hint, so renaming a button breaks its hint.
        var 提示信息 = 取提示信息((sender as Control).Name);
        提示信息 = 文本操作.自动换行(statusStrip_状态栏, 提示信息, statusStrip_状态栏.Size.Width);
        statusStrip_状态栏.Items[0].Text = 提示信息;
    }

    private void button_检查碰撞_Click(object sender, EventArgs e)
    {
        螺栓检查碰撞();
    }

    private void button_选中对象_Click(object sender, EventArgs e)
    {
        选中对象();
    }
}
