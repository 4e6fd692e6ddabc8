/*
 * Checks the 缓存图片 image cache's round trip through storage and 默认's add and read-back methods.
 * 清空内存缓存 empties the private static keyValues dictionary by reflection, so each Get after it must
 * read the image from the database rather than from memory.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using Xunit;
using 数据库;

public class 数据库Tests
{
    public class 测试行
    {
        /// <summary>
        /// An auto-increment key makes max(编号) the row added last.
        /// </summary>
        [SQLite.PrimaryKey, SQLite.AutoIncrement]
        public int 编号 { get; set; }
        public string 名称 { get; set; }
    }

    private static Bitmap 纯色图(Color 颜色)
    {
        var 图 = new Bitmap(4, 3);
        using (var g = Graphics.FromImage(图)) g.Clear(颜色);
        return 图;
    }

    private static void 清空内存缓存() =>
        ((Dictionary<string, Image>)typeof(缓存图片).GetField("keyValues", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();

    [Fact]
    public void 缓存图片_新库存取替换与未知名称()
    {
        // Starting without the 缓存图片 table covers a store where it does not exist yet.
        默认.次要.Execute("drop table if exists \"缓存图片\"");
        清空内存缓存();
        缓存图片.Set("甲", 纯色图(Color.Red));
        清空内存缓存();
        var 读回 = (Bitmap)缓存图片.Get("甲");
        Assert.Equal(new Size(4, 3), 读回.Size);
        Assert.Equal(Color.Red.ToArgb(), 读回.GetPixel(1, 1).ToArgb());

        // Blue replaces red while memory still holds red, then green replaces blue with memory
        // empty; both replacements must reach the store.
        缓存图片.Set("甲", 纯色图(Color.Blue));
        清空内存缓存();
        Assert.Equal(Color.Blue.ToArgb(), ((Bitmap)缓存图片.Get("甲")).GetPixel(1, 1).ToArgb());
        清空内存缓存();
        缓存图片.Set("甲", 纯色图(Color.Green));
        清空内存缓存();
        Assert.Equal(Color.Green.ToArgb(), ((Bitmap)缓存图片.Get("甲")).GetPixel(1, 1).ToArgb());

        // A name never stored reads back as null.
        Assert.Null(缓存图片.Get("未知" + Guid.NewGuid()));
    }

    [Fact]
    public void 默认_添加后恢复ListAll与ToListSql读回()
    {
        var 名称 = Guid.NewGuid().ToString();
        默认.添加(new 测试行 { 名称 = "其他" });
        默认.添加(new 测试行 { 名称 = 名称 });
        Assert.Contains(默认.恢复ListAll<测试行>(), r => r.名称 == 名称);
        // max(编号) picks the row with 名称 just added.
        var 查到 = 默认.ToListSql<测试行>("select * from 测试行 where 编号 = (select max(编号) from 测试行)");
        Assert.Equal(名称, Assert.Single(查到).名称);
    }
}
