/*
 * Holds the sales rule in use, Def, which 销售明细.处理收款 checks receipt amounts against.
 */
using System.ComponentModel;

namespace 进销存
{
	public class 销售规则
	{
		public static 销售规则 Def;
		[SQLite.PrimaryKey]
		[Description("销售规则名称"), Category("销售规则名称")]
		public string 名称 { get; set; }
		[Description("店铺一单最高的收款金额"), Category("客单价限制")]
		public decimal 销售单最高金额 { get; set; }
		[Description("店铺一单最低的收款金额"), Category("客单价限制")]
		public decimal 销售单最低金额 { get; set; }

		static 销售规则()
		{
			var 所有历史记录 = 数据库.默认.恢复ListAll<销售规则>();
			if (所有历史记录.Count == 0)
			{
				// With no stored rule, amounts from 0.5 to 100000 are allowed.
				Def = new 销售规则 { 名称 = null, 销售单最高金额 = 100000, 销售单最低金额 = 0.5M };
			}
			else
			{
				Def = 所有历史记录[所有历史记录.Count - 1];
			}
		}

		public static void 更新(销售规则 销售规则)
		{
			// Only Def in memory changes, and no database write is made here.
			销售规则.Def = 销售规则;
		}
	}
}
