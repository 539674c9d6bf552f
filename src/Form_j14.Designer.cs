namespace ZENRERIX
{
    partial class Form_j14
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
            this.dataGridView_差异列表 = new System.Windows.Forms.DataGridView();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.button_选中对象 = new System.Windows.Forms.Button();
            this.button_比较构件 = new System.Windows.Forms.Button();
            this.statusStrip_状态栏 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_差异列表)).BeginInit();
            this.statusStrip_状态栏.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView_差异列表
            // 
            this.dataGridView_差异列表.AllowUserToAddRows = false;
            this.dataGridView_差异列表.AllowUserToDeleteRows = false;
            this.dataGridView_差异列表.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_差异列表.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column3,
            this.Column1});
            this.dataGridView_差异列表.Location = new System.Drawing.Point(12, 12);
            this.dataGridView_差异列表.Name = "dataGridView_差异列表";
            this.dataGridView_差异列表.ReadOnly = true;
            this.dataGridView_差异列表.RowTemplate.Height = 23;
            this.dataGridView_差异列表.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_差异列表.Size = new System.Drawing.Size(402, 435);
            this.dataGridView_差异列表.TabIndex = 0;
            this.dataGridView_差异列表.MouseEnter += new System.EventHandler(this.取提示信息);
            // 
            // Column3
            // 
            this.Column3.HeaderText = "零件编号";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "差异";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 250;
            // 
            // button_选中对象
            // 
            this.button_选中对象.Location = new System.Drawing.Point(205, 462);
            this.button_选中对象.Name = "button_选中对象";
            this.button_选中对象.Size = new System.Drawing.Size(68, 50);
            this.button_选中对象.TabIndex = 60;
            this.button_选中对象.Text = "选中对象";
            this.button_选中对象.UseVisualStyleBackColor = true;
            this.button_选中对象.Click += new System.EventHandler(this.button_选中对象_Click);
            this.button_选中对象.MouseEnter += new System.EventHandler(this.取提示信息);
            // 
            // button_比较构件
            // 
            this.button_比较构件.Location = new System.Drawing.Point(94, 462);
            this.button_比较构件.Name = "button_比较构件";
            this.button_比较构件.Size = new System.Drawing.Size(68, 50);
            this.button_比较构件.TabIndex = 59;
            this.button_比较构件.Text = "比较构件";
            this.button_比较构件.UseVisualStyleBackColor = true;
            this.button_比较构件.Click += new System.EventHandler(this.button_比较构件_Click);
            this.button_比较构件.MouseEnter += new System.EventHandler(this.取提示信息);
            // 
            // statusStrip_状态栏
            // 
            this.statusStrip_状态栏.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip_状态栏.Location = new System.Drawing.Point(0, 554);
            this.statusStrip_状态栏.Name = "statusStrip_状态栏";
            this.statusStrip_状态栏.Size = new System.Drawing.Size(424, 22);
            this.statusStrip_状态栏.TabIndex = 61;
            this.statusStrip_状态栏.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            this.toolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Form_j14
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 576);
            this.Controls.Add(this.statusStrip_状态栏);
            this.Controls.Add(this.button_选中对象);
            this.Controls.Add(this.button_比较构件);
            this.Controls.Add(this.dataGridView_差异列表);
            this.MaximumSize = new System.Drawing.Size(440, 615);
            this.MinimumSize = new System.Drawing.Size(440, 615);
            this.Name = "Form_j14";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_差异列表)).EndInit();
            this.statusStrip_状态栏.ResumeLayout(false);
            this.statusStrip_状态栏.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView dataGridView_差异列表;
        private System.Windows.Forms.Button button_选中对象;
        private System.Windows.Forms.Button button_比较构件;
        private System.Windows.Forms.StatusStrip statusStrip_状态栏;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
    }
}
