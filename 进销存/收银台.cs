/*
 * Checkout control. Typing filters products by name into a list box. Picking one adds one unit to
 * the current sale and a row to the grid, and the grid scrolls to it. Loading the control starts a
 * product import.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace 进销存
{
	public partial class 收银台 : UserControl
	{
		/// <summary>
		/// Holds the running totals for the sale in progress on this control.
		/// </summary>
		private 商品管理.当前销售单 当前销售单 = new 商品管理.当前销售单();//记录一次费用从开始到结束的所有信息
		/// <summary>
		/// Keeps the row added last, so the next selection can lower its height before a new row
		/// takes its place.
		/// </summary>
		private DataGridViewRow 列表行 = new DataGridViewRow();
		public 收银台()
		{
			InitializeComponent();

		}

		private void 收银台_Load(object sender, EventArgs e)
		{
			// Opens the import dialog each time the control loads. The import itself goes through
			// 功能函数.唯一后台线程.
			商品管理.导入商品();
		}

		private DateTime 按键时间;

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			按键时间 = DateTime.Now;

			base.OnKeyPress(e);

		}

		private void 输入框_TextChanged(object sender, EventArgs e)
		{
			// The list is cleared on every change, so it only ever holds matches for the current
			// text. Empty text hides it.
			选择商品listBox.Items.Clear();
			if (输入框.Text == "")
			{
				选择商品listBox.Hide();
			}
			else
			{
				选择商品listBox.Show();
				var 查询的商品 = 商品管理.查找商品(输入框.Text);
				foreach (var 商品 in 查询的商品)
				{
					选择商品listBox.Items.Add(商品);
				}
			}
		}

		private void 选择商品listBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			var 商品 = (商品管理.商品)选择商品listBox.SelectedItem;
			// SelectedItem is null when nothing is selected, for example after the list has been
			// cleared.
			if (商品 == null)
				return;
			当前销售单.添加商品(商品, 1);

			// The previous row is set to 50 and the new one to 80, so the newest purchase is the
			// tallest row.
			列表行.Height = 50;
			列表行 = new DataGridViewRow();
			列表行.Height = 80;
			列表行.Cells.Add(new DataGridViewTextBoxCell() { Value = 商品.商品名称 });
			列表行.Cells.Add(new DataGridViewTextBoxCell() { Value = 商品.商品价格.ToString() + "元" });
			列表行.Cells.Add(new DataGridViewTextBoxCell() { Value = 商品.商品会员价.ToString() + "元" });
			购买商品列表.Rows.Add(列表行);
			ScrollToLastRow(购买商品列表);

		}
		public static void ScrollToLastRow(DataGridView dataGridView)
		{
			int lastRowIndex = dataGridView.Rows.Count - 1;
			// An empty grid gives -1, and then nothing scrolls.
			if (lastRowIndex >= 0)
			{
				dataGridView.FirstDisplayedScrollingRowIndex = lastRowIndex;
			}
		}

		/// <summary>
		/// Throws for an index outside the rows. Otherwise it removes that row and adds it again at
		/// the end.
		/// </summary>
		public static void MoveRowToLast(DataGridView dataGridView, int rowIndex)
		{
			if (rowIndex < 0 || rowIndex >= dataGridView.Rows.Count)
			{
				throw new ArgumentOutOfRangeException("rowIndex", "行索引超出范围。");
			}

			DataGridViewRow rowToMove = dataGridView.Rows[rowIndex];
			dataGridView.Rows.Remove(rowToMove);
			dataGridView.Rows.Add(rowToMove);
		}

		private void 购买商品列表_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{

		}
	}
}
