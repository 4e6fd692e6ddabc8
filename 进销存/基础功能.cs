using System;
using System.Threading;

namespace 进销存
{
    public static class 基础功能
    {
        private static long 序号;

        /// <summary>
        /// A new order number: the time to the millisecond, then a running number.
        /// </summary>
        public static string 生成单号()
        {
            return DateTime.Now.ToString("yyyyMMddHHmmssfff") + Interlocked.Increment(ref 序号).ToString("D4");
        }
    }
}
