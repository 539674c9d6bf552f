namespace ZENRERIX
{
    partial class Form_节点列表
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("组1", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("组2", System.Windows.Forms.HorizontalAlignment.Left);
            this.listView_节点列表 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.imageList_节点列表 = new System.Windows.Forms.ImageList(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label_描述 = new System.Windows.Forms.Label();
            this.textBox_描述 = new System.Windows.Forms.TextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView_节点列表
            // 
            this.listView_节点列表.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listView_节点列表.FullRowSelect = true;
            this.listView_节点列表.GridLines = true;
            listViewGroup1.Header = "组1";
            listViewGroup1.Name = "listViewGroup1";
            listViewGroup2.Header = "组2";
            listViewGroup2.Name = "listViewGroup2";
            this.listView_节点列表.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1,
            listViewGroup2});
            this.listView_节点列表.HideSelection = false;
            this.listView_节点列表.LabelEdit = true;
            this.listView_节点列表.LargeImageList = this.imageList_节点列表;
            this.listView_节点列表.Location = new System.Drawing.Point(7, 50);
            this.listView_节点列表.Margin = new System.Windows.Forms.Padding(4);
            this.listView_节点列表.Name = "listView_节点列表";
            this.listView_节点列表.ShowItemToolTips = true;
            this.listView_节点列表.Size = new System.Drawing.Size(365, 686);
            this.listView_节点列表.TabIndex = 1;
            this.listView_节点列表.UseCompatibleStateImageBehavior = false;
            this.listView_节点列表.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView_节点列表_ItemSelectionChanged);
            this.listView_节点列表.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView_节点列表_MouseDoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "图片";
            this.columnHeader1.Width = 80;
            // 
            // imageList_节点列表
            // 
            this.imageList_节点列表.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList_节点列表.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList_节点列表.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label_描述);
            this.groupBox1.Controls.Add(this.textBox_描述);
            this.groupBox1.Location = new System.Drawing.Point(7, 745);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(365, 156);
            this.groupBox1.TabIndex = 42;
            this.groupBox1.TabStop = false;
            // 
            // label_描述
            // 
            this.label_描述.AutoSize = true;
            this.label_描述.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_描述.Location = new System.Drawing.Point(11, 18);
            this.label_描述.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_描述.Name = "label_描述";
            this.label_描述.Size = new System.Drawing.Size(67, 15);
            this.label_描述.TabIndex = 38;
            this.label_描述.Text = "隐藏描述";
            this.label_描述.Click += new System.EventHandler(this.label3_Click);
            // 
            // textBox_描述
            // 
            this.textBox_描述.Location = new System.Drawing.Point(7, 38);
            this.textBox_描述.Margin = new System.Windows.Forms.Padding(4);
            this.textBox_描述.Multiline = true;
            this.textBox_描述.Name = "textBox_描述";
            this.textBox_描述.ReadOnly = true;
            this.textBox_描述.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_描述.Size = new System.Drawing.Size(284, 106);
            this.textBox_描述.TabIndex = 33;
            // 
            // Form_节点列表
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(377, 783);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.listView_节点列表);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(394, 363);
            this.Name = "Form_节点列表";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.SizeChanged += new System.EventHandler(this.Form_节点列表_SizeChanged);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListView listView_节点列表;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ImageList imageList_节点列表;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label_描述;
        private System.Windows.Forms.TextBox textBox_描述;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
