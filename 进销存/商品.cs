/*
 * Gives a lazily loaded, shared list of stored products. The first read of list fills 字段list from
 * the database. 添加 stores a product and appends it to that list, and 更新 drops the list.
 */
using Microsoft.VisualBasic.FileIO;
using 收钱快报;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace 进销存
{
	public class 商品
	{
		public static List<商品> 字段list = null;
		public DateTime 创建时间 { get; set; }
		[SQLite.PrimaryKey, SQLite.AutoIncrement]
		public int 商品编号 { get; set; }
		public string 商品名称 { get; set; }
		public string 单位 { get; set; }
		[SQLite.Column("商品价格")]
		public decimal 单价 { get; set; }
		public float 估计销量占比 { get; set; }

		public static List<商品> list
		{
			get
			{
				// The first read loads every stored row. Later reads return the same list until 更新
				// sets 字段list to null.
				return 字段list != null?
				字段list : 字段list = 数据库.默认.恢复ListAll<商品>();
			}
		}

		/// <summary>
		/// 新建商品，添加到数据库
		/// </summary>
		public static void 添加(string 品名, string 单位, decimal 单价, float 估计销量占比)
		{
			var a = new 商品()
			{
				商品名称 = 品名,
				单位 = 单位,
				单价 = 单价,
				估计销量占比 = 估计销量占比,
			};
			添加(a);
		}

		public static void 添加(商品 a)
		{
			数据库.默认.添加(a);
			list.Add(a);
		}

		public static void 更新(商品 a)
		{
			// The argument is not read. Clearing the cache makes the next read of list reload all
			// rows from the database.
			字段list = null;
		}
	}
}
