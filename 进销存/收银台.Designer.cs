namespace 进销存
{
	partial class 收银台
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
			System.Windows.Forms.DataGridViewCellStyle 价格单元格样式 = new System.Windows.Forms.DataGridViewCellStyle();
			this.输入框 = new System.Windows.Forms.TextBox();
			this.选择商品listBox = new System.Windows.Forms.ListBox();
			this.eventLog1 = new System.Diagnostics.EventLog();
			this.购买商品列表 = new System.Windows.Forms.DataGridView();
			this.名称 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.价格 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.会员价 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.eventLog1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.购买商品列表)).BeginInit();
			this.SuspendLayout();
			// 
			// 输入框
			// 
			this.输入框.Location = new System.Drawing.Point(48, 26);
			this.输入框.Name = "输入框";
			this.输入框.Size = new System.Drawing.Size(145, 25);
			this.输入框.TabIndex = 0;
			this.输入框.TextChanged += new System.EventHandler(this.输入框_TextChanged);
			// 
			// 选择商品listBox
			// 
			this.选择商品listBox.FormattingEnabled = true;
			this.选择商品listBox.ItemHeight = 15;
			this.选择商品listBox.Location = new System.Drawing.Point(48, 57);
			this.选择商品listBox.Name = "选择商品listBox";
			this.选择商品listBox.Size = new System.Drawing.Size(385, 199);
			this.选择商品listBox.TabIndex = 1;
			this.选择商品listBox.SelectedIndexChanged += new System.EventHandler(this.选择商品listBox_SelectedIndexChanged);
			// 
			// eventLog1
			// 
			this.eventLog1.SynchronizingObject = this;
			// 
			// 购买商品列表
			// 
			this.购买商品列表.AllowUserToAddRows = false;
			this.购买商品列表.ColumnHeadersHeight = 29;
			this.购买商品列表.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.名称,
			this.价格,
			this.会员价});
			this.购买商品列表.Location = new System.Drawing.Point(199, 26);
			this.购买商品列表.Name = "购买商品列表";
			this.购买商品列表.ReadOnly = true;
			this.购买商品列表.RowHeadersVisible = false;
			this.购买商品列表.RowHeadersWidth = 51;
			this.购买商品列表.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.购买商品列表.Size = new System.Drawing.Size(685, 620);
			this.购买商品列表.TabIndex = 2;
			this.购买商品列表.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.购买商品列表_CellContentClick);
			// 
			// 名称
			// 
			this.名称.HeaderText = "名称";
			this.名称.MinimumWidth = 6;
			this.名称.Name = "名称";
			this.名称.ReadOnly = true;
			this.名称.Width = 250;
			// 
			// 价格
			// 
			价格单元格样式.Font = new System.Drawing.Font("宋体", 22.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.价格.DefaultCellStyle = 价格单元格样式;
			this.价格.HeaderText = "价格";
			this.价格.MinimumWidth = 6;
			this.价格.Name = "价格";
			this.价格.ReadOnly = true;
			this.价格.Width = 125;
			// 
			// 会员价
			// 
			this.会员价.HeaderText = "会员价";
			this.会员价.MinimumWidth = 6;
			this.会员价.Name = "会员价";
			this.会员价.ReadOnly = true;
			this.会员价.Width = 125;
			// 
			// 收银台
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.选择商品listBox);
			this.Controls.Add(this.购买商品列表);
			this.Controls.Add(this.输入框);
			this.Name = "收银台";
			this.Size = new System.Drawing.Size(1154, 732);
			this.Load += new System.EventHandler(this.收银台_Load);
			((System.ComponentModel.ISupportInitialize)(this.eventLog1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.购买商品列表)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.TextBox 输入框;
		private System.Windows.Forms.ListBox 选择商品listBox;
		private System.Diagnostics.EventLog eventLog1;
		private System.Windows.Forms.DataGridView 购买商品列表;
		private System.Windows.Forms.DataGridViewTextBoxColumn 名称;
		private System.Windows.Forms.DataGridViewTextBoxColumn 价格;
		private System.Windows.Forms.DataGridViewTextBoxColumn 会员价;
	}
}
