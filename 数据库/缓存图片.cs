using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
/// <summary>
/// 存储在本地的图片,如下载的Banner图
/// </summary>
namespace 数据库
{
    public class 缓存图片
    {
        /// <summary>
        /// In-memory cache keyed by name; a name found here is never reloaded from the table.
        /// </summary>
        static Dictionary<string, Image> keyValues = new Dictionary<string, Image>(10);
        /// <summary>
        /// 指定名字是否存在
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static bool Contains(string name)
        {
            return keyValues.ContainsKey(name);
        }
        /// <summary>
        /// 设置图片
        /// </summary>
        /// <param name="name"></param>
        /// <param name="image"></param>
        public static void Set(string name, Image image)
        {
            // A known name updates both the cache and the stored row.
            if (keyValues.ContainsKey(name))
            {
                keyValues[name] = image;
                var sql = "update \"缓存图片\" set image= ? where name = ?";
                try
                {
                    // One changed row means the row existed; any other count falls through to
                    // insert a new row.
                    if (默认.次要.Execute(sql, image, name) == 1) return;
                }
                catch (Exception ex)
                {

                    // A missing table or column is created from this class's properties, then the
                    // update is retried once; a row it does not find is inserted below.
                    if (ex.Message.Contains("no such") || ex.Message.Contains("no column"))
                    {
                        默认.次要.CreateTables(typeof(缓存图片));
                        if (默认.次要.Execute(sql, image, name) == 1) return;
                    }
                }
            }
            else keyValues.Add(name, image);
            // Null images are cached in memory but never written as rows.
            if (image != null)
                默认.次要.Add(new 缓存图片 { name = name, image = image });
        }
        /// <summary>
        /// 获取缓存里的图片
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static Image Get(string name)
        {
            Image 结果;
            if (keyValues.TryGetValue(name, out 结果)) return 结果;
            try
            {
                // Only a non-null image found in the table is added to the cache, so misses are
                // looked up again next time.
                结果 = 默认.次要.查找值<Image>("缓存图片", "name", name,"image");
                if (结果 == null) return null;
                keyValues.Add(name, 结果);
                return 结果;

            }
            catch (Exception ex)
            {

                // Creates the missing table so later calls can find it, but this call still
                // returns null.
                if (ex.Message.Contains("no such") || ex.Message.Contains("no column"))
                {
                    默认.次要.CreateTables(typeof(缓存图片));
                }
            }
            return null;
        }
        /// <summary>
        /// 名字
        /// </summary>
        [SQLite.PrimaryKey]
        public string name { get; set; }
        /// <summary>
        /// 图片
        /// </summary>
        public Image image { get; set; }
    }
}
