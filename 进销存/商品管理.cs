/*
 * Keeps an in-memory copy of the stored product records and answers lookups by barcode and by name
 * from it. The static constructor fills this copy once. Import reads a CSV or text file chosen in
 * a dialog and finds the name and barcode columns, plus any optional ones, from the header row. It
 * skips barcodes that are already known, inserts the new rows, puts a longer copy in place of the
 * old one, and clears the list cached in 进销存.商品. The nested classes describe products, sales,
 * stock-in and stock-out lines and suppliers. 当前销售单 keeps running totals as products are added to
 * a sale.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using SQLite;
using System.Windows.Forms;
using 收钱快报;
using Microsoft.VisualBasic.FileIO;

namespace 进销存
{
    internal class 商品管理
    {
        /// <summary>
        /// Runs once, before the first use of any static member, so 商品清单 is filled before 查询商品 or
        /// 查找商品 reads it.
        /// </summary>
        static 商品管理()
        {
            商品清单 = 数据库.默认.恢复ListAll<商品>();
        }

        private static List<商品> 商品清单 { get; set; }

        /// <summary>
        /// 根据商品条码查询商品
        /// </summary>
        /// <param name="商品条码"></param>
        /// <returns></returns>
        public static 商品 查询商品(long 商品条码)
        {
            // Gives the first product with that barcode, or null when there is none. Import relies
            // on the null to tell that a barcode is new.
            return 商品清单.Find(item => item.商品条码 == 商品条码);
        }

        /// <summary>
        /// 根据名称模糊查询商品
        /// </summary>
        /// <param name="内容"></param>
        /// <returns></returns>
        public static List<商品> 查找商品(string 内容)
        {
            // The match is a substring test, so "可" finds both "可乐" and "可口". Every match is
            // returned in stored order.
            return 商品清单.FindAll(item => item.商品名称.Contains(内容));

        }


        public static void 导入商品()
        {
            // The FileName set here is a pattern, not a real file. If the dialog is cancelled it
            // stays that way, and the File.Exists check below ends the method.
            OpenFileDialog 对话框 = new OpenFileDialog() { FileName = "*.csv;*.txt", Title = "商品信息" };
            对话框.ShowDialog();
            if (!File.Exists(对话框.FileName))
            {
                return;
            }
            // The chosen path is passed on through 功能函数.唯一后台线程 to 导入商品(string). That method tries
            // both encodings and reports a failure.
            功能函数.唯一后台线程(() =>
            {
                导入商品(对话框.FileName);
            });
        }

        /// <summary>
        /// Returns false when the header has no name column or no barcode column, or when reading
        /// any row throws. The caller can then retry the same stream with another encoding.
        /// </summary>
        public static bool 导入商品(FileStream fs, Encoding 编码)
        {
            //2、可以使用读取器，也可以在读取完后 position归零
            fs.Position = 0;
            var 商品列表 = new List<商品>();
            Microsoft.VisualBasic.FileIO.TextFieldParser parser = new Microsoft.VisualBasic.FileIO.TextFieldParser(fs, 编码); //分割逗号
            parser.TextFieldType = Microsoft.VisualBasic.FileIO.FieldType.Delimited;//这行是确定你的资料是用分割符分开的
            parser.Delimiters = new string[] { "," };//这行是确定分割符是什么，在这个范例我是用逗点来分割，你可以依你的需求来
            while (!parser.EndOfData)//一次读一行,EndOfData属性是当读到档案末端时会返回true
            {
                // The first record read is the header. The inner loop then reads every remaining
                // record, so for a non-empty file this body runs once. For an empty file it never
                // runs, nothing is inserted and true is returned.
                var titles = parser.ReadFields().ToList();//这行是以字段方式，以每个逗句点分格取出值
                #region 获取列索引
                // Candidates are tried in this order: exact "名称", then a header ending in "商品名称",
                // then one ending in "名称", then one ending in "name". For headers "编号,商品名称,条码"
                // this gives column 1.
                int 名称列 = titles.FindIndex(item => item == "名称");
                if (名称列 == -1)
                    名称列 = titles.FindIndex(item => item.EndsWith("商品名称"));
                if (名称列 == -1)
                    名称列 = titles.FindIndex(item => item.EndsWith("名称"));
                if (名称列 == -1)
                    名称列 = titles.FindIndex(item => item.EndsWith("name"));
                // A matched header is blanked, so a later search, such as EndsWith("条码"), cannot
                // claim the same column for a second field.
                if (名称列 != -1)
                    titles[名称列] = "";
                else return false;

                int 条码列 = titles.FindIndex(item => item == "条码");
                if (条码列 == -1)
                    条码列 = titles.FindIndex(item => item.EndsWith("条码"));
                if (条码列 == -1)
                    条码列 = titles.FindIndex(item => item.EndsWith("barcode"));
                if (条码列 != -1)
                    titles[条码列] = "";
                else return false;

                // The columns from here on are optional. An absent one stays at -1, and that field
                // keeps its default value on each imported product.
                int 拼音码列 = titles.FindIndex(item => item == "拼音码");
                if (拼音码列 != -1)
                    titles[拼音码列] = "";
                #endregion
                int 价格列 = titles.FindIndex(item => item == "价格");
                if (价格列 == -1)
                    价格列 = titles.FindIndex(item => item == "零售价");
                if (价格列 == -1)
                    价格列 = titles.FindIndex(item => item == "price");
                if (价格列 != -1)
                    titles[价格列] = "";

                int 单位列 = titles.FindIndex(item => item == "单位");
                if (单位列 == -1)
                    单位列 = titles.FindIndex(item => item == "unit");
                if (单位列 != -1)
                    titles[单位列] = "";

                int 规格列 = titles.FindIndex(item => item == "规格");
                if (规格列 == -1)
                    规格列 = titles.FindIndex(item => item == "spec");
                if (规格列 != -1)
                    titles[规格列] = "";

                int 厂家列 = titles.FindIndex(item => item == "厂家");
                if (厂家列 == -1)
                    厂家列 = titles.FindIndex(item => item == "supplier");
                if (厂家列 != -1)
                    titles[厂家列] = "";

                int 品牌列 = titles.FindIndex(item => item == "品牌");
                if (品牌列 == -1)
                    品牌列 = titles.FindIndex(item => item == "商品品牌");
                if (品牌列 == -1)
                    品牌列 = titles.FindIndex(item => item == "brand");
                if (品牌列 != -1)
                    titles[品牌列] = "";

                int 产地列 = titles.FindIndex(item => item == "产地");
                if (产地列 == -1)
                    产地列 = titles.FindIndex(item => item == "made_in");
                if (产地列 != -1)
                    titles[产地列] = "";

                int 会员价列 = titles.FindIndex(item => item == "会员价");
                if (会员价列 != -1)
                    titles[会员价列] = "";

                int 进货价列 = titles.FindIndex(item => item == "进货价");
                if (进货价列 == -1)
                    进货价列 = titles.FindIndex(item => item == "批发价");
                if (进货价列 != -1)
                    titles[进货价列] = "";
                // Any exception while reading rows ends the attempt with false. An example is a
                // row shorter than the header, which gives an index out of range. Rows gathered so
                // far are dropped, since nothing is inserted before the loop ends.
                try
                {
                    while (!parser.EndOfData)
                    {
                        var 项s = parser.ReadFields();//这行是以字段方式，以每个逗句点分格取出值

                        #region 创建商品并且记录

                        var 商品a = new 商品
                        {
                            修改时间 = DateTime.Now,
                            创建时间 = DateTime.Now,
                        };
                        // A barcode that does not parse as a long becomes 0.
                        long.TryParse(项s[条码列], out long 条码parse);
                        商品a.商品条码 = 条码parse;
                        if (名称列 != -1)
                            商品a.商品名称 = 项s[名称列];
                        if (拼音码列 != -1)
                            商品a.拼音码 = 项s[拼音码列];
                        if (价格列 != -1)
                            商品a.商品价格 = 取金额(价格列);
                        if (会员价列 != -1)
                            商品a.商品会员价 = 取金额(会员价列);
                        if (进货价列 != -1)
                            商品a.商品进货价 = 取金额(进货价列);
                        if (单位列 != -1)
                            商品a.单位 = 项s[单位列];
                        if (规格列 != -1)
                            商品a.规格 = 项s[规格列];
                        if (厂家列 != -1)
                            商品a.厂家 = 项s[厂家列];
                        if (产地列 != -1)
                            商品a.产地 = 项s[产地列];
                        if (品牌列 != -1)
                            商品a.品牌 = 项s[品牌列];
                        // The local function reads from the current row's 项s. Text that does not
                        // parse as a decimal gives 0.
                        decimal 取金额(int 索引)
                        {
                            decimal.TryParse(项s[索引], out decimal parse);
                            return parse;
                        }
                        //检查是否存在这样的条码
                        var 存在 = 查询商品(商品a.商品条码);
                        // A row is skipped if its barcode is already stored or appeared earlier in
                        // this file. So if two rows have unreadable barcodes, both get 0 and only
                        // the first is kept.
                        if (存在 == null && !商品列表.Exists(item => item.商品条码 == 商品a.商品条码))
                            商品列表.Add(商品a);
                    }
                    #endregion
                }
                catch
                {
                    return false;
                }
            }
            // All rows are inserted in one call, after the whole file has been read.
            数据库.默认.InsertAll(商品列表);
            // A new list takes the old one's place, so a search on the UI thread never sees it change.
            商品清单 = 商品清单.Concat(商品列表).ToList();
            // The full name is needed because inside 商品管理 the plain name 商品 means the nested
            // class. The null argument is not used.
            进销存.商品.更新(null);
            return true;
        }


        public static void 导入商品(string 文件路径)
        {
            using (var fs = new FileStream(文件路径, FileMode.Open, FileAccess.Read))
            {
                // Encoding.Default is tried first and UTF8 second. A file read under the wrong
                // encoding can fail to match "名称" or "条码", and that false leads to the next
                // attempt.
                if (导入商品(fs, Encoding.Default)) return;
                if (导入商品(fs, Encoding.UTF8)) return;
            }
            // Reached only when both attempts return false.
            公共功能.提示("商品导入失败:" + 文件路径);
        }
        #region 数据结构

        /// <summary>
        /// This is the product record used by import, search and the checkout. It is separate from
        /// 进销存.商品, which is used by 销售明细.
        /// </summary>
        public class 商品
        {
            public DateTime 创建时间 { get; set; }
            public DateTime 修改时间 { get; set; }
            [PrimaryKey, AutoIncrement]
            public int 商品编号 { get; set; }
            public long 商品条码 { get; set; }
            public string 拼音码 { get; set; }
            public string 商品名称 { get; set; }
            public decimal 商品价格 { get; set; }
            public decimal 商品会员价 { get; set; }
            public decimal 特价 { get; set; }
            public decimal 商品进货价 { get; set; }
            public double 库存数量 { get; set; }
            public string 单位 { get; set; }
            public uint 商品长度 { get; set; }
            public uint 商品高度 { get; set; }
            public uint 商品宽度 { get; set; }
            public string 规格 { get; set; }
            public string 品牌 { get; set; }
            public string 厂家 { get; set; }
            public string 产地 { get; set; }
            public override string ToString()
            {
                var res = 商品名称;
                // Adds the spec only when the name does not already contain it. For example, 可乐
                // with spec 500ml at price 3.5 shows as "可乐500ml 3.5元".
                if (规格 != null && !res.Contains(规格))
                    res += 规格;
                res += " " + 商品价格.ToString() + "元";
                return res;
            }

        }



        /// <summary>
        /// Adding a product updates the sale's lines and its three totals together, so the totals
        /// always match the sum of what was added.
        /// </summary>
        public class 当前销售单 : 销售单
        {
            public void 添加商品(商品 商品,double 商品数量)
            {
                // Lines are merged by 商品编号. Adding a product priced 3.5 (member price 3) twice,
                // one unit each time, gives one line of quantity 2, 价格总计 7 and 会员价总计 6.
                var 出库一件商品 = 出库明细.Find(item=>item.商品编号== 商品.商品编号);
                //减少库存
                if (出库一件商品 != null)
                {
                    出库一件商品.商品数量 += 商品数量;

                }
                else
                {
                    // The new line takes the sale's 编号 as it is at the moment it is added.
                    出库明细.Add(new 出库明细(编号, 商品.商品编号,商品数量));
                }
                商品总数 += 商品数量;
                价格总计 += 商品.商品价格*(decimal)商品数量;
                会员价总计 += 商品.商品会员价 * (decimal)商品数量;

            }

            private void 删除商品(商品 商品,double 商品数量)
            {
                var 出库一件商品 = 出库明细.Find(item => item.商品编号 == 商品.商品编号);
                if (出库一件商品 != null)
                {
                    出库一件商品.商品数量 -= 商品数量;

                }
                // The totals drop whether or not a matching line was found. A line whose quantity
                // reaches 0 stays in the list.
                商品总数 -= 商品数量;
                价格总计 -= 商品.商品价格 * (decimal)商品数量;
                会员价总计 -= 商品.商品会员价 * (decimal)商品数量;
            }
            private List<出库明细> 出库明细 = new List<出库明细>();

        }


        /// <summary>
        /// Holds only the sums and the buyer. The individual lines live in 当前销售单's 出库明细 list.
        /// </summary>
        public class 销售单
        {
            public DateTime 创建时间 { get; set; }
            [PrimaryKey, AutoIncrement]
            public int 编号 { get; set; }
            public decimal 价格总计 { get; set; }
            public decimal 会员价总计 { get; set; }
            public double 商品总数 { get; set; }
            public int 购买者编号 { get; set; }
        }


        class 入库单
        {
            public DateTime 创建时间 { get; set; }
            [PrimaryKey, AutoIncrement]
            public int 编号 { get; set; }
            public double 商品总数 { get; set; }
            public int 供货商编号 { get; set; }
        }


        /// <summary>
        /// Shared fields for one product line of an order. 所属单号 links the line to its order's 编号,
        /// and 商品数量 may be fractional.
        /// </summary>
        class 商品明细
        {
            public 商品明细(int 所属单号, int 商品编号, double 商品数量)
            {
                this.所属单号 = 所属单号;
                this.商品编号 = 商品编号;
                this.商品数量 = 商品数量;
            }

            [PrimaryKey, AutoIncrement]
            public int 编号 { get; set; }
            public int 所属单号 { get; set; }
            public int 商品编号 { get; set; }
            public double 商品数量 { get; set; }

        }


        class 入库明细 : 商品明细
        {
            public 入库明细(int 所属单号, int 商品编号, double 商品数量) : base(所属单号, 商品编号, 商品数量)
            {
            }
        }



        class 出库明细 : 商品明细
        {
            public 出库明细(int 所属单号, int 商品编号, double 商品数量):base(所属单号,商品编号, 商品数量)
            {
            }
        }

        /// <summary>
        /// The key is the only field a supplier record has.
        /// </summary>
        class 供货商
        {
            [PrimaryKey, AutoIncrement]
            public int 供货商编号 { get; set; }//客户编号
        }
        #endregion
    }
}
