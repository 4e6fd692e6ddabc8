/*
 * Describes stock movements: each 库存明细 row records a product's stock quantity at one moment and
 * the reason it changed. 产品 is a plain number-and-name pair.
 */
using System;
using SQLite;

namespace 进销存
{
    class 库存记录
    {
        public class 库存明细
        {
            public enum 库存变动原因
            {
                进货,
                出货,
                盘点,
                变质,
                损坏,
                退货,
                丢失,
                找回,
            }

            /// <summary>
            /// Because the timestamp is the key, two records need distinct 记录时间 values.
            /// </summary>
            [PrimaryKey]
            public DateTime 记录时间 { get; set; }
            public int 产品编号 { get; set; }
            public int 库存数量 { get; set; }

            public 库存变动原因 原因 { get; set; }
        }
    }
    public class 产品
    {
        public int 编号 { get; set; }
        public string 名称 { get; set; }
    }
}
