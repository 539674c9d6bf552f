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
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButton_显示样式 = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItem_大图标 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_小图标 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_列表 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_标题 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButton_目录 = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItem_打开安装目录 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_打开工作目录 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButton_官网 = new System.Windows.Forms.ToolStripButton();
            this.groupBox1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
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
            this.label_描述.Click += new System.EventHandler(this.label_描述_Click);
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
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButton_显示样式,
            this.toolStripDropDownButton_目录,
            this.toolStripButton_官网});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(377, 25);
            this.toolStrip1.TabIndex = 43;
            // 
            // toolStripDropDownButton_显示样式
            // 
            this.toolStripDropDownButton_显示样式.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_大图标,
            this.toolStripMenuItem_小图标,
            this.toolStripMenuItem_列表,
            this.toolStripMenuItem_标题});
            this.toolStripDropDownButton_显示样式.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton_显示样式.Name = "toolStripDropDownButton_显示样式";
            this.toolStripDropDownButton_显示样式.Text = "显示样式";
            // 
            // toolStripMenuItem_大图标
            // 
            this.toolStripMenuItem_大图标.Name = "toolStripMenuItem_大图标";
            this.toolStripMenuItem_大图标.Text = "大图标";
            this.toolStripMenuItem_大图标.Click += new System.EventHandler(this.toolStripMenuItem_大图标_Click);
            // 
            // toolStripMenuItem_小图标
            // 
            this.toolStripMenuItem_小图标.Name = "toolStripMenuItem_小图标";
            this.toolStripMenuItem_小图标.Text = "小图标";
            this.toolStripMenuItem_小图标.Click += new System.EventHandler(this.toolStripMenuItem_小图标_Click);
            // 
            // toolStripMenuItem_列表
            // 
            this.toolStripMenuItem_列表.Name = "toolStripMenuItem_列表";
            this.toolStripMenuItem_列表.Text = "列表";
            this.toolStripMenuItem_列表.Click += new System.EventHandler(this.toolStripMenuItem_列表_Click);
            // 
            // toolStripMenuItem_标题
            // 
            this.toolStripMenuItem_标题.Name = "toolStripMenuItem_标题";
            this.toolStripMenuItem_标题.Text = "标题";
            this.toolStripMenuItem_标题.Click += new System.EventHandler(this.toolStripMenuItem_标题_Click);
            // 
            // toolStripDropDownButton_目录
            // 
            this.toolStripDropDownButton_目录.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_打开安装目录,
            this.toolStripMenuItem_打开工作目录});
            this.toolStripDropDownButton_目录.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton_目录.Name = "toolStripDropDownButton_目录";
            this.toolStripDropDownButton_目录.Text = "目录";
            // 
            // toolStripMenuItem_打开安装目录
            // 
            this.toolStripMenuItem_打开安装目录.Name = "toolStripMenuItem_打开安装目录";
            this.toolStripMenuItem_打开安装目录.Text = "打开安装目录";
            this.toolStripMenuItem_打开安装目录.Click += new System.EventHandler(this.toolStripMenuItem_打开安装目录_Click);
            // 
            // toolStripMenuItem_打开工作目录
            // 
            this.toolStripMenuItem_打开工作目录.Name = "toolStripMenuItem_打开工作目录";
            this.toolStripMenuItem_打开工作目录.Text = "打开工作目录";
            this.toolStripMenuItem_打开工作目录.Click += new System.EventHandler(this.toolStripMenuItem_打开工作目录_Click);
            // 
            // toolStripButton_官网
            // 
            this.toolStripButton_官网.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton_官网.Name = "toolStripButton_官网";
            this.toolStripButton_官网.Text = "官网";
            this.toolStripButton_官网.Click += new System.EventHandler(this.toolStripButton_官网_Click);
            // 
            // Form_节点列表
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(377, 783);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.listView_节点列表);
            this.Controls.Add(this.toolStrip1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(394, 363);
            this.Name = "Form_节点列表";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.SizeChanged += new System.EventHandler(this.Form_节点列表_SizeChanged);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ListView listView_节点列表;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ImageList imageList_节点列表;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label_描述;
        private System.Windows.Forms.TextBox textBox_描述;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton_显示样式;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_大图标;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_小图标;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_列表;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_标题;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton_目录;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_打开安装目录;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_打开工作目录;
        private System.Windows.Forms.ToolStripButton toolStripButton_官网;
    }
}
