using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using SQLite;
using 收钱快报;

namespace 数据库
{
    /// <summary>
    /// The program's SQLite database in the data folder.
    /// </summary>
    public static class 默认
    {
        private static readonly SQLiteConnection 连接 = new SQLiteConnection(Path.Combine(功能函数.数据目录, "数据.db"));
        private static readonly HashSet<Type> 已建表 = new HashSet<Type>();
        private static readonly 功能函数.处理队列base<Action> 写入队列 = new 功能函数.处理队列base<Action>(a => a());

        /// <summary>
        /// The second SQLite file, for the image cache.
        /// </summary>
        public static readonly 次要数据库 次要 = new 次要数据库(Path.Combine(功能函数.数据目录, "缓存.db"));

        private static void 建表(Type 类型)
        {
            lock (已建表)
            {
                if (已建表.Add(类型))
                    连接.CreateTable(类型);
            }
        }

        /// <summary>
        /// Every row of T; T's table is created or extended first.
        /// </summary>
        public static List<T> 恢复ListAll<T>() where T : new()
        {
            建表(typeof(T));
            return 连接.Table<T>().ToList();
        }

        public static void 添加(object 对象)
        {
            建表(对象.GetType());
            连接.Insert(对象);
        }

        public static void 异步添加(object 对象)
        {
            写入队列.添加(() => 添加(对象));
        }

        public static void 异步添加<T>(List<T> 列表)
        {
            写入队列.添加(() => InsertAll(列表));
        }

        public static List<T> ToListSql<T>(string sql) where T : new()
        {
            建表(typeof(T));
            return 连接.Query<T>(sql);
        }

        public static int InsertAll<T>(List<T> 列表)
        {
            建表(typeof(T));
            return 连接.InsertAll(列表);
        }
    }

    /// <summary>
    /// A SQLite file whose image values are stored as PNG bytes and come back as Image.
    /// </summary>
    public class 次要数据库
    {
        private readonly SQLiteConnection 连接;

        public 次要数据库(string 路径)
        {
            连接 = new SQLiteConnection(路径);
        }

        private static object 存储值(object 值)
        {
            if (!(值 is Image 图片)) return 值;
            var ms = new MemoryStream();
            图片.Save(ms, ImageFormat.Png);
            return ms.ToArray();
        }

        private static PropertyInfo[] 列(Type 类型) => 类型.GetProperties().Where(p => p.CanRead && p.CanWrite).ToArray();

        /// <returns>the rows changed</returns>
        public int Execute(string sql, params object[] 参数)
        {
            return 连接.Execute(sql, 参数.Select(存储值).ToArray());
        }

        public void CreateTables(Type 类型)
        {
            var 定义 = 列(类型).Select(p => "\"" + p.Name + "\" " + (p.PropertyType == typeof(string) ? "text" : "blob")
                + (p.IsDefined(typeof(PrimaryKeyAttribute)) ? " primary key" : ""));
            连接.Execute("create table if not exists \"" + 类型.Name + "\"(" + string.Join(",", 定义) + ")");
        }

        /// <summary>
        /// Writes the object as a row of its class's table (created when missing); a row with the
        /// same key is replaced.
        /// </summary>
        public void Add(object 对象)
        {
            var 类型 = 对象.GetType();
            CreateTables(类型);
            var 属性s = 列(类型);
            Execute("insert or replace into \"" + 类型.Name + "\"(" + string.Join(",", 属性s.Select(p => "\"" + p.Name + "\""))
                + ") values (" + string.Join(",", 属性s.Select(p => "?")) + ")", 属性s.Select(p => p.GetValue(对象)).ToArray());
        }

        /// <returns>the value column of the row whose key column holds the key, or default</returns>
        public T 查找值<T>(string 表, string 键列, object 键, string 值列)
        {
            var sql = "select \"" + 值列 + "\" from \"" + 表 + "\" where \"" + 键列 + "\" = ?";
            if (typeof(T) != typeof(Image))
                return 连接.ExecuteScalar<T>(sql, 键);
            var bs = 连接.ExecuteScalar<byte[]>(sql, 键);
            return bs == null ? default(T) : (T)(object)Image.FromStream(new MemoryStream(bs));
        }
    }
}
