/*
 * Checks the 进销存 code: CSV import of products, product search, the 收银台 checkout form, and turning
 * a paid amount into sale detail lines and a sale record. 商品管理 and the form's fields are reached
 * by reflection. GUID-based names and barcodes keep rows left in the shared database by other runs
 * from matching, and tests that set 商品.字段list or 销售规则 put them back in finally.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using 进销存;

public class 进销存Tests
{
    private const BindingFlags 私有 = BindingFlags.NonPublic | BindingFlags.Instance;
    /// <summary>
    /// Looked up by name in the assembly of 商品, since the test calls it only through reflection.
    /// </summary>
    private static readonly Type 管理 = typeof(商品).Assembly.GetType("进销存.商品管理");

    private static string 新名() => "品" + Guid.NewGuid().ToString("N");
    /// <summary>
    /// Masking the sign bit keeps the barcode non-negative.
    /// </summary>
    private static long 新条码() => BitConverter.ToInt64(Guid.NewGuid().ToByteArray(), 0) & long.MaxValue;

    private static void 导入(params string[] 行)
    {
        var 路径 = Path.GetTempFileName();
        File.WriteAllLines(路径, 行);
        管理.GetMethod("导入商品", new[] { typeof(string) }).Invoke(null, new object[] { 路径 });
        File.Delete(路径);
    }

    private static List<object> 查找商品(string 内容) =>
        ((IEnumerable)管理.GetMethod("查找商品").Invoke(null, new object[] { 内容 })).Cast<object>().ToList();

    /// <summary>
    /// Tries a public property first, then a private instance field of that name.
    /// </summary>
    private static object 取(object 对象, string 名) =>
        对象.GetType().GetProperty(名)?.GetValue(对象) ?? 对象.GetType().GetField(名, 私有).GetValue(对象);

    /// <summary>
    /// The control's own visible flag, unlike Visible, which is also false while a parent is
    /// hidden; it reads the is_visible field where that exists, else calls the private GetState.
    /// </summary>
    private static bool 自身可见(Control 控件) => (bool)(typeof(Control).GetField("is_visible", 私有)?.GetValue(控件)
        ?? typeof(Control).GetMethod("GetState", 私有).Invoke(控件, new object[] { 2 }));

    private static bool 已存(string 名) => 数据库.默认.恢复ListAll<商品>().Any(p => p.商品名称 == 名);

    private static List<销售明细> 等明细(string 单号)
    {
        // Polls up to 50 times at 100 ms, about 5 s, since details may appear after the call
        // returns.
        for (var i = 0; i < 50 && !数据库.默认.恢复ListAll<销售明细>().Any(m => m.单号 == 单号); i++)
            Thread.Sleep(100);
        return 数据库.默认.恢复ListAll<销售明细>().Where(m => m.单号 == 单号).ToList();
    }

    [Fact]
    public void 导入商品_UTF8文件存入并可查找_已知条码跳过()
    {
        string 甲 = 新名(), 乙 = 新名(), 丙 = 新名();
        long 条码 = 新条码();
        // File.WriteAllLines writes UTF-8, so the Chinese header and name test that encoding.
        导入("条码,商品名称,价格,会员价,单位", 条码 + "," + 甲 + ",3.5,3,瓶");
        var 找到 = Assert.Single(查找商品(甲));
        Assert.Equal(3.5M, 取(找到, "商品价格"));
        Assert.Equal(条码, 取(找到, "商品条码"));
        Assert.True(已存(甲));

        // English headers; 乙 reuses the barcode already imported and is skipped, while 丙 has a new
        // barcode and is stored.
        导入("barcode,name", 条码 + "," + 乙, 新条码() + "," + 丙);
        Assert.Empty(查找商品(乙));
        Assert.False(已存(乙));
        Assert.True(已存(丙));
    }

    [Fact]
    public void 导入商品_缺条码列或有短行_一行不存()
    {
        string 甲 = 新名(), 乙 = 新名();
        // No barcode column.
        导入("商品名称,价格", 甲 + ",3");
        // The second data line holds only a barcode; with that short line, not even the complete 乙
        // line is stored.
        导入("条码,名称,价格", 新条码() + "," + 乙 + ",3", 新条码().ToString());
        Assert.False(已存(甲));
        Assert.False(已存(乙));
        Assert.Empty(查找商品(甲));
        Assert.Empty(查找商品(乙));
    }

    [Fact]
    public void 收银台_搜索与选择_更新列表总计与表格()
    {
        var 名 = 新名();
        // Price 3, member price 2.5, spec 500ml; the list item shows name, spec and price.
        导入("条码,名称,价格,会员价,规格", 新条码() + "," + 名 + ",3,2.5,500ml");
        using (var 台 = new 收银台())
        {
            var 输入框 = (TextBox)取(台, "输入框");
            var 列表 = (ListBox)取(台, "选择商品listBox");
            var 表格 = (DataGridView)取(台, "购买商品列表");
            var 单 = 取(台, "当前销售单");
            输入框.Text = 名;
            Assert.Equal(名 + "500ml 3元", Assert.Single(列表.Items.Cast<object>()).ToString());
            Assert.True(自身可见(列表));
            // Selecting index 0 twice, with -1 between adding nothing, buys the product twice:
            // total 2 × 3 = 6, member total 2 × 2.5 = 5, count 2.
            列表.SelectedIndex = 0;
            列表.SelectedIndex = -1;
            列表.SelectedIndex = 0;
            Assert.Equal(6M, 取(单, "价格总计"));
            Assert.Equal(5M, 取(单, "会员价总计"));
            Assert.Equal(2.0, 取(单, "商品总数"));
            // Two rows: row 0 at height 50 and the product row at 80, scrolled so the product row
            // is the first shown.
            Assert.Equal(2, 表格.Rows.Count);
            Assert.Equal(new object[] { 名, "3元", "2.5元" }, 表格.Rows[1].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
            Assert.Equal(50, 表格.Rows[0].Height);
            Assert.Equal(80, 表格.Rows[1].Height);
            Assert.Equal(1, 表格.FirstDisplayedScrollingRowIndex);

            // Clearing the text empties the list and hides it.
            输入框.Text = "";
            Assert.Empty(列表.Items);
            Assert.False(自身可见(列表));
        }
    }

    [Fact]
    public void 处理收款_仅有占比0的导入商品_返回并记下其明细()
    {
        var 前缀 = 新名();
        // One product without a price (0) among them must not be drawn endlessly.
        导入(new[] { "条码,名称,价格", 新条码() + "," + 前缀 + "零," }.Concat(Enumerable.Range(0, 16).Select(i => 新条码() + "," + 前缀 + i + ",4")).ToArray());
        var 单号 = 基础功能.生成单号();
        try
        {
            商品.字段list = null;
            // Restricts the draw to the 17 products of this test.
            商品.字段list = 商品.list.Where(p => p.商品名称?.StartsWith(前缀) == true).ToList();
            Assert.Equal(16, 商品.list.Count(p => p.单价 == 4M && p.估计销量占比 == 0));
            // 7 paid plus 1 discount is 8, two products at 4; run on a task so an endless draw
            // fails the 5 s wait.
            Assert.True(Task.Run(() => 销售明细.处理收款(DateTime.Now, 单号, 7, 1)).Wait(5000));
            var 明细s = 等明细(单号);
            Assert.NotEmpty(明细s);
            Assert.All(明细s, m => Assert.StartsWith(前缀, m.品名));
            Assert.Equal(8M, 明细s.Sum(m => m.小计));
            var 记录 = Assert.Single(数据库.默认.恢复ListAll<销售记录>(), r => r.单号 == 单号);
            Assert.Equal(1M, 记录.优惠金额);
            Assert.StartsWith(前缀, 记录.商品);
            // 5 leaves a remainder of 1 that only the product priced 0 is below.
            Assert.True(Task.Run(() => 销售明细.处理收款(DateTime.Now, null, 5, 0)).Wait(5000));
            // 4 is one product's price, and no cheaper products add up to it: each time that one.
            for (var i = 0; i < 20; i++)
            {
                var 单品单号 = 基础功能.生成单号();
                // Each call gets its own order number so its single detail line can be found.
                销售明细.处理收款(DateTime.Now, 单品单号, 4, 0);
                Assert.StartsWith(前缀, Assert.Single(等明细(单品单号)).品名);
            }
        }
        finally
        {
            商品.字段list = null;
        }
    }

    [Fact]
    public void 处理收款_超出范围不写_无商品记一行未知商品()
    {
        var 原规则 = 销售规则.Def;
        string 外 = 基础功能.生成单号(), 内 = 基础功能.生成单号();
        try
        {
            // Orders outside 5 to 10 are not written: 20 is above, 1 below, 8 inside.
            销售规则.更新(new 销售规则 { 销售单最高金额 = 10, 销售单最低金额 = 5 });
            商品.字段list = new List<商品>();
            销售明细.处理收款(DateTime.Now, 外, 20, 0);
            销售明细.处理收款(DateTime.Now, 外, 1, 0);
            // With no products, the 8 becomes one 未知商品 line of 8.
            销售明细.处理收款(DateTime.Now, 内, 8, 0);
            var 明细 = Assert.Single(等明细(内));
            Assert.Equal("未知商品", 明细.品名);
            Assert.Equal(8M, 明细.小计);
            // Both out-of-range calls used 外, and no record carries it.
            Assert.DoesNotContain(数据库.默认.恢复ListAll<销售记录>(), r => r.单号 == 外);
        }
        finally
        {
            销售规则.更新(原规则);
            商品.字段list = null;
        }
    }

    [Fact]
    public void 销售记录_商品_由明细拼成文本()
    {
        var 名 = 新名();
        var 单号 = 基础功能.生成单号();
        try
        {
            商品.字段list = new List<商品>();
            商品.添加(名, "瓶", 3, 1);
            数据库.默认.添加(new 销售明细 { 单号 = 单号, 数量 = 1, 小计 = 2 });
            // The list was emptied before 添加, so list[0] is the product just added.
            数据库.默认.添加(new 销售明细 { 单号 = 单号, 商品货号 = 商品.list[0].商品编号, 数量 = 3, 小计 = 9 });
            // A detail without a product number reads as 未知商品; the other shows name, quantity 3
            // and unit 瓶, joined by a comma.
            Assert.Equal("未知商品," + 名 + "3瓶", new 销售记录 { 单号 = 单号 }.商品);
            // An order number without details gives an empty string.
            Assert.Equal("", new 销售记录 { 单号 = 基础功能.生成单号() }.商品);
        }
        finally
        {
            商品.字段list = null;
        }
    }
}
