namespace ZENRERIX;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

partial class Form_j8 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.statusStrip_状态栏 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.button_检查碰撞 = new System.Windows.Forms.Button();
            this.dataGridView_ID列表 = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_ID2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.button_选中对象 = new System.Windows.Forms.Button();
            this.statusStrip_状态栏.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_ID列表)).BeginInit();
            this.SuspendLayout();
            // 
            // statusStrip_状态栏
            // 
            this.statusStrip_状态栏.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip_状态栏.Location = new System.Drawing.Point(0, 639);
            this.statusStrip_状态栏.Name = "statusStrip_状态栏";
            this.statusStrip_状态栏.Size = new System.Drawing.Size(494, 22);
            this.statusStrip_状态栏.TabIndex = 51;
            this.statusStrip_状态栏.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            this.toolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button_检查碰撞
            // 
            this.button_检查碰撞.Location = new System.Drawing.Point(128, 539);
            this.button_检查碰撞.Name = "button_检查碰撞";
            this.button_检查碰撞.Size = new System.Drawing.Size(68, 50);
            this.button_检查碰撞.TabIndex = 57;
            this.button_检查碰撞.Text = "检查碰撞";
            this.button_检查碰撞.UseVisualStyleBackColor = true;
            this.button_检查碰撞.Click += new System.EventHandler(this.button_检查碰撞_Click);
            this.button_检查碰撞.MouseEnter += new System.EventHandler(this.取提示信息);
            // 
            // dataGridView_ID列表
            // 
            this.dataGridView_ID列表.AllowUserToAddRows = false;
            this.dataGridView_ID列表.AllowUserToDeleteRows = false;
            this.dataGridView_ID列表.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_ID列表.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column_ID2});
            this.dataGridView_ID列表.Location = new System.Drawing.Point(12, 12);
            this.dataGridView_ID列表.MultiSelect = false;
            this.dataGridView_ID列表.Name = "dataGridView_ID列表";
            this.dataGridView_ID列表.RowTemplate.Height = 23;
            this.dataGridView_ID列表.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridView_ID列表.ShowEditingIcon = false;
            this.dataGridView_ID列表.Size = new System.Drawing.Size(472, 507);
            this.dataGridView_ID列表.TabIndex = 56;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "零件ID";
            this.Column1.Name = "Column1";
            // 
            // Column2
            // 
            this.Column2.HeaderText = "螺栓ID1";
            this.Column2.Name = "Column2";
            // 
            // Column_ID2
            // 
            this.Column_ID2.HeaderText = "螺栓ID2";
            this.Column_ID2.Name = "Column_ID2";
            // 
            // button_选中对象
            // 
            this.button_选中对象.Location = new System.Drawing.Point(249, 539);
            this.button_选中对象.Name = "button_选中对象";
            this.button_选中对象.Size = new System.Drawing.Size(68, 50);
            this.button_选中对象.TabIndex = 58;
            this.button_选中对象.Text = "选中对象";
            this.button_选中对象.UseVisualStyleBackColor = true;
            this.button_选中对象.Click += new System.EventHandler(this.button_选中对象_Click);
            this.button_选中对象.MouseEnter += new System.EventHandler(this.取提示信息);
            // 
            // Form_j8
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 661);
            this.Controls.Add(this.button_选中对象);
            this.Controls.Add(this.button_检查碰撞);
            this.Controls.Add(this.dataGridView_ID列表);
            this.Controls.Add(this.statusStrip_状态栏);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(510, 700);
            this.MinimumSize = new System.Drawing.Size(510, 700);
            this.Name = "Form_j8";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "螺栓碰撞检查";
            this.statusStrip_状态栏.ResumeLayout(false);
            this.statusStrip_状态栏.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_ID列表)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        private StatusStrip statusStrip_状态栏;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private Button button_检查碰撞;
        private DataGridView dataGridView_ID列表;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column_ID2;
        private Button button_选中对象;
    }
