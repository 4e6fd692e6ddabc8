using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using System.Windows.Forms;
using 收钱快报;
using Microsoft.VisualBasic.FileIO;

namespace 进销存
{
	/// <summary>
	/// 每日销售情况总结
	/// </summary>
	public class 每日销售报表
	{
		/// <summary>
		/// 日期
		/// </summary>
		private DateTime 日期 { get; set; }
		/// <summary>
		/// 销售件数
		/// </summary>
		private int 销售数量 { get; set; }
		/// <summary>
		/// 销售金额
		/// </summary>
		private decimal 金额 { get; set; }
	}

	/// <summary>
	/// 一笔销售订单明细
	/// </summary>
	public class 销售记录
	{
		public DateTime 时间 { get; set; }
		[PrimaryKey]
		public string 单号 { get; set; }
		private string 商品1;

		private string 获取商品()
		{
			var res = "";
			var items = 销售明细.查找(单号);
			foreach (var item in items)
			{
				res += item.品名;
				if (item.数量 > 1)
					res += item.数量.ToString() + item.单位;
				res += ",";
			}
			if (items.Count == 0)
				return res;

			// Removes the trailing comma. For example, A bought once and B bought three times
			// gives "A,B3" followed by B's unit.
			return res.Substring(0, res.Length - 1);
		}

		public string 商品
		{
			get
			{
				// Built from the stored details on first read, then reused for later reads.
				return 商品1 != null? 商品1 : 商品1 = 获取商品();
			}
		}

		public decimal 实收金额 { get; set; }

		[Ignore]
		public decimal 销售金额 { get { return 实收金额 + 优惠金额; } }
		public decimal 优惠金额 { get; set; }
		public float 商品总数量 { get; set; }
	}

	public class 销售明细
	{
		[PrimaryKey, AutoIncrement]
		public int 编号 { get; set; }
		public DateTime 时间 { get; set; }
		public string 单号 { get; set; }
		private 商品 t商品;
		public int 商品货号 { get; set; }

		[Ignore, 可视(false)]
		private 商品 商品
		{
			get
			{
				if (t商品 == null)
				{
					if (商品货号 == 0)
						t商品 = new 商品 { 商品名称 = "未知商品" };
					else
						t商品 = 进销存.商品.list.Find(a => a.商品编号 == 商品货号);
				}
				return t商品;
			}
		}

		[Ignore]
		public string 品名
		{
			get
			{
				return 商品.商品名称;
			}
		}
		[Ignore]
		public decimal 单价
		{
			get
			{
				// Derived from the line total. For example, 小计 9 with 数量 3 gives 3.
				return 小计 / (decimal)数量;
			}
		}

		public float 数量 { get; set; }
		[Ignore]
		public string 单位
		{
			get
			{
				return 商品.单位;
			}
		}
		public decimal 小计 { get; set; }

		private static Random 随机器 = new Random();

		public static void 处理收款(DateTime 创建时间, string 销售单号, decimal 收款金额, decimal 优惠)
		{
			// A receipt outside the current rule's range is dropped, and no record is written.
			if (收款金额 > 销售规则.Def.销售单最高金额 || 收款金额 < 销售规则.Def.销售单最低金额)
				return;
			if (string.IsNullOrEmpty(销售单号))
				销售单号 = 基础功能.生成单号();
			var 销售记录 = new 销售记录 { 单号 = 销售单号, 时间 = 创建时间, 实收金额 = 收款金额 };
			var 明细s = new List<销售明细>();
			// Items are chosen to cover the amount before the discount, which is the paid amount
			// plus 优惠.
			var 选中的商品s = 选择商品(收款金额 + 优惠);
			if (选中的商品s.Count == 0)
			{
				// If no combination is found, one unnamed item carries the whole amount. Its 商品编号
				// is 0, so its details show "未知商品".
				选中的商品s.Add(new 商品 { 单价 = 收款金额 + 优惠, 商品名称 = "未知商品"});
			}
			销售记录.商品总数量 = 选中的商品s.Count;
			foreach (var 商品 in 选中的商品s)
			{
				// Picking the same product more than once merges into one detail line, with
				// quantity and subtotal summed.
				var 所选商品 = 明细s.Find(a => a.商品货号 == 商品.商品编号);
				if (所选商品 == null)
					明细s.Add(new 销售明细
					{
						小计 = 商品.单价,
						数量 = 1,
						单号 = 销售单号,
						商品货号 = 商品.商品编号,
						时间 = 创建时间
					});
				else
				{
					所选商品.数量++;
					所选商品.小计 += 商品.单价;
				}
			}
			decimal 明细总额 = 0M;
			foreach (var 明细 in 明细s)
			{
				明细总额 += 明细.小计;
			}
			// The discount is how far the chosen items exceed the paid amount. For example, items
			// worth 12.5 on a 12 payment give 0.5.
			销售记录.优惠金额 = 明细总额 - 收款金额;
			数据库.默认.异步添加(销售记录);
			数据库.默认.异步添加(明细s);
		}

		/// <summary>
		/// This picks a product cheaper than the balance and recurses on the remainder until a
		/// single product can match it. It returns an empty list when neither a single product nor
		/// a combination works.
		/// </summary>
		private static List<商品> 选择商品(decimal 余额)
		{
			var 结果 = new List<商品>();
			if (余额 < 0.0M)
				return 结果;
			//先尝试选择单品
			var 单品商品 = 尝试选择单品(余额);
			// Even when a single product fits, half the time a combination of products is tried
			// instead.
			if (单品商品 == null || 随机器.Next(2) == 0)
			{
				// A product priced 0 leaves the balance unchanged, so it is not drawn here.
				var 选择列表 = 商品.list.FindAll(item => 余额 > item.单价 && item.单价 > 0);
				while (选择列表.Count > 0)
				{
					var 加权商品 = 加权随机选择(选择列表);
					var 选择的商品 = 选择商品(余额 - 加权商品.单价);
					if (选择的商品.Count > 0)
					{
						结果.Add(加权商品);
						结果.AddRange(选择的商品);
						break;
					}
					else
					{
						// A product whose remainder cannot be covered is dropped, and another is
						// drawn.
						选择列表.Remove(加权商品);
						continue;
					}
				}
			}
			// The single product also serves when no combination covers the amount.
			if (结果.Count == 0 && 单品商品 != null)
			{
				结果.Add(单品商品);
			}
			return 结果;
		}
		private static 商品 尝试选择单品(decimal 金额)
		{
			var a = 商品.list.FindAll(item => item.单价 == 金额);
			if (a.Count == 0)
			{
				// When there is no exact price, a product may cost slightly more than the amount.
				// The allowed margin grows with the amount: 0.5 above 10, and up to 10 above 1000.
				if (金额 > 1000)
					a = 商品.list.FindAll(item => item.单价 > 金额 && item.单价 - 金额 <= 10M);
				else if (金额 > 100)
					a = 商品.list.FindAll(item => item.单价 > 金额 && item.单价 - 金额 <= 5M);
				else if (金额 > 50)
					a = 商品.list.FindAll(item => item.单价 > 金额 && item.单价 - 金额 <= 2M);
				else if (金额 > 10)
					a = 商品.list.FindAll(item => item.单价 > 金额 && item.单价 - 金额 <= 0.5M);
				if (a.Count == 0)
				{
					// For an amount with one decimal place, prices truncated to one decimal also
					// match. For example, 3.5 matches 3.58.
					if (金额 == Math.Floor(金额 * 10)/10)
					{
						a = 商品.list.FindAll(item => Math.Floor(item.单价 * 10) / 10 == 金额);
						if (a.Count == 0)
						{
							if (金额 > 100)
							{
								// For a whole amount above 100, the integer part of the price must
								// match. For example, 120 matches 120.8.
								if ((int)金额 == 金额)
								{
									a = 商品.list.FindAll(item => (int)item.单价 == 金额);
								}
							}
						}
					}
				}
			}
			// A remainder under 0.5 that matches nothing becomes a nameless product priced at that
			// remainder, with 商品编号 0.
			return a.Count == 0? (金额 < 0.5M? new 商品 { 单价 = 金额 } : null): 加权随机选择(a);
		}

		private static 商品 加权随机选择(List<商品> 商品s)
		{
			while (true)
			{
				var 商品 = 商品s[随机器.Next(商品s.Count)];
				// Draws repeat until one is accepted, so products with a larger estimated share
				// are returned more often. A share of 1 or more is always accepted. When no share
				// is above 0, the first draw is accepted, so each has an equal chance.
				if (随机器.NextDouble() <= 商品.估计销量占比 || 商品s.TrueForAll(a => a.估计销量占比 <= 0))
					return 商品;
			}
		}

		internal static List<销售明细> 查找(string 单号)
		{
			// Single quotes are doubled so the order number is read as literal text. A null order
			// number matches an empty one.
			return 数据库.默认.ToListSql<销售明细>($"select * from 销售明细 where 单号='{(单号 ?? "").Replace("'", "''")}'");
		}
	}
}
