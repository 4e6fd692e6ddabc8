/*
 * Keeps one shared socket connection (def) to a server and dispatches incoming messages by type to
 * static callbacks, after an external handler has had the first chance at each one. Every send
 * refreshes an idle timer: unless keep-alive is on, a background loop closes the connection once
 * the deadline passes, and the receive loop then stops instead of reconnecting. With keep-alive
 * on, a dropped connection is rebuilt and receiving resumes. 开启扫码通知服务 and the receive thread hand
 * a reply over through two wait handles, so the reply text is read by the caller while the receive
 * thread waits.
 */
using System;
using System.Drawing;
using System.Net.Sockets;
using System.Threading;

namespace 收钱快报
{
    public class 收钱快报服务 : CSocket
    {
        /// <summary>
        /// Idle delay before an automatic close. 开始充值 sets it to 180 s and 结束充值 to 10 s, and the
        /// last value stays in force for later sends.
        /// </summary>
        private TimeSpan 关闭timeSpan = TimeSpan.FromSeconds(20);
        /// <summary>
        /// Deadline for the idle close. 关闭连接 resets it to DateTime.MinValue, so the receive loop
        /// treats the deadline as already passed.
        /// </summary>
        private DateTime 关闭dateTime;
        /// <summary>
        /// While true, sends schedule no idle close, and the receive loop reopens a dropped
        /// connection.
        /// </summary>
        private bool 一直保持连接 = false;
        public static Action 完成扫码;
        public static Action 取消付款;
        private 消息类型 返回值消息类型;
        /// <summary>
        /// ReadEvent and ReadDoneEvent carry the reply handshake between the receive thread and
        /// 开启扫码通知服务. Both are auto-reset, so each Set releases a single wait.
        /// </summary>
        public EventWaitHandle ReadDoneEvent = new EventWaitHandle(false, EventResetMode.AutoReset);
        public EventWaitHandle ReadEvent = new EventWaitHandle(false, EventResetMode.AutoReset);

        public static 收钱快报服务 def = new 收钱快报服务();
        public static Action<int> 充值完成;
        public static Action<string> 收款码扫码通知;
        public static Func<bool, bool> 主窗口类开启扫码提示服务;
        public static Func<bool> 合并收款码扫码通知;
        public static Func<BSocket, 消息类型, bool> 外部处理;
        /// <summary>
        /// How long 开启扫码通知服务 waits for the server's reply, and the receive loop for it to be read.
        /// </summary>
        public const int 答复等待毫秒 = 10 * 1000;

        private class 开启
        {
            private Int32 id;
            private Int32 时长;
        }

        public static void 退出()
        {
            if (def == null) return;
            // Keep-alive is cleared before closing so that the receive loop exits rather than
            // reconnecting.
            def.一直保持连接 = false;
            def.关闭连接();
        }

        //============================================================
        public override bool 发送(byte[] bs)
        {
            // The idle timer is refreshed before sending. A failed send rebuilds the connection
            // and is retried exactly once, and the result of that retry is returned.
            活动();
            if (base.发送(bs))
                return true;
            创建连接();
            return base.发送(bs);
        }
        //==============================================================

        public void 关闭连接()
        {
            关闭dateTime = new DateTime();
            base.关闭连接();
        }

        public void 创建连接()
        {
            // Any current connection is closed first. If a socket was obtained and 在线服务.id is set,
            // the id goes out at once as a wxid message through 发送.
            关闭连接();
            base.创建连接();
            if (Socket == null) return;

            if (在线服务.id != null)
                发送(消息类型.wxid, 在线服务.id);
        }

        //====================================================================
        public static void SetWxid(String wxid)
        {
            def?.发送(消息类型.wxid, wxid);
        }

        //====================================================================

        public static bool 心跳()
        {
            return def.发送(消息类型.心跳);
        }

        //======================================================================

        public override void SocketReceive()
        {
            // After the base receive ends or throws a SocketException, the loop returns unless
            // keep-alive is on or the idle deadline is still ahead. In either of those cases it
            // reconnects and receives again.
            while (true)
            {
                try
                {
                    base.SocketReceive();
                }
                catch (SocketException)
                {
                }
                if (!一直保持连接 && 关闭dateTime <= DateTime.Now) return;
                创建连接();
            }
        }

        //======================================================================

        private void 活动()
        {
            if (一直保持连接)
                关闭定时关闭();
            else
                打开定时关闭();
        }

        private void 打开定时关闭()
        {
            一直保持连接 = false;
            if (Socket == null) return;
            // Each send without keep-alive pushes the deadline ahead by 关闭timeSpan. With 20 s, a
            // send at t = 5 s moves the deadline to t = 25 s.
            关闭dateTime = DateTime.Now + 关闭timeSpan;
            // 定时关闭 checks the deadline every second, so a loop that is already running picks up
            // any later push of the deadline.
            功能函数.唯一后台线程(定时关闭);
        }

        public bool 保持连接()
        {
            一直保持连接 = true;
            return 心跳();
        }

        private void 关闭定时关闭()
        {
            一直保持连接 = true;
        }

        //=====================================================================

        private void 定时关闭()
        {
            try
            {
                // Polls in one-second steps while the base reports a send in progress or the
                // deadline is still ahead, so the close happens up to about a second after the
                // last deadline.
                while (正在发送 || 关闭dateTime > DateTime.Now)
                {
                    Thread.Sleep(1000);
                }
            }
            catch (Exception)
            {
            }
            // Turning keep-alive on in the meantime cancels the close. The deadline stays in the
            // past, so the receive loop's check lets it return.
            if (!一直保持连接)
                base.关闭连接();
        }

        //=============================================
        private void 设置定时关闭(Int32 秒)
        {
            关闭timeSpan = TimeSpan.FromSeconds(秒);
        }

        //===================================================
        public void 开始充值()
        {
            // Setting 180 s before sending means that the send itself already schedules the close
            // 180 s ahead.
            设置定时关闭(180);
            发送(消息类型.发起充值);
        }

        public void 获取image(string n)
        {
            // An empty name sends nothing and logs nothing.
            if (文本.is空(n))
                return;
            公共功能.添加日志("",n);
            发送(消息类型.获取image, n);
        }

        //====================================================
        public void 结束充值()
        {
            // Later sends use a 10 s idle delay. The connection is closed at once unless
            // keep-alive is on.
            设置定时关闭(10);
            if (!一直保持连接)
                关闭连接();
        }

        //==========================
        public override void 处理(消息类型 消息类型)
        {
            // A true result means the external handler has dealt with the message, so the switch
            // is skipped, along with any payload reads in it.
            if (外部处理(this, 消息类型))
                return;
            switch (消息类型)
            {
                case 消息类型.通信版本:
                    break;
                case 消息类型.微信扫码:
                    完成扫码();
                    break;
                case 消息类型.充值成功:
                    // The payload is read from the message being handled, here one Int32 passed to
                    // 充值完成.
                    Int32 i = ReadInt32();
                    充值完成(i);
                    break;
                case 消息类型.软件升级:
                    break;
                case 消息类型.发起充值:
                    break;
                case 消息类型.强制软件升级:
                    break;
                case 消息类型.建议退出软件:
                    break;
                case 消息类型.强制退出软件:
                    break;
                case 消息类型.取消微信扫码:
                    取消付款();
                    break;

                case 消息类型.收款码扫码通知:
                    {
                        string 金额 = ReadString();
                        收款码扫码通知(金额);
                    }
                    break;

                case 消息类型.心跳:
                    break;
                case 消息类型.返回值:
                    // A reply names the message type it answers. For a 收款码扫码通知 reply, the waiting
                    // caller is released to read the rest of the reply itself. This receive thread
                    // blocks up to 答复等待毫秒 until told the read is done, so the two threads never
                    // read at the same time.
                    返回值消息类型 = (消息类型)ReadInt32();
                    if (返回值消息类型 == 消息类型.收款码扫码通知)
                    {
                        ReadEvent.Set();
                        ReadDoneEvent.WaitOne(答复等待毫秒);
                    }
                    break;
                case 消息类型.关闭连接:
                    break;
                case 消息类型.服务器退出:
                    // Blocks the receive thread for 60 s before any further message is read.
                    Thread.Sleep(60000);
                    break;
                case 消息类型.设置心跳时长:
                    在线服务.登陆值.心跳时间间隔 = ReadInt32();
                    break;
                case 消息类型.获取image:
                    {
                        string n = ReadString();
                        // An empty name ends handling without reading an image.
                        if (n == "")
                            return;
                        Image img = ReadImage();
                        数据库.缓存图片.Set(n, img);
                        公共功能.添加日志("",n);
                    }
                    break;
                case 消息类型.获取时间Now:
                    {
                        long Ticks = ReadInt64();
                        long LastTicks = ReadInt64();
                        // Both Int64 values are passed to 网络时间.设置时间 in the order they were read.
                        网络时间.设置时间(Ticks, LastTicks);
                    }
                    break;
                case 消息类型.wxid:
                    break;
                case 消息类型.申请扫码上传文件:
                    break;
                case 消息类型.扫码上传文件扫码成功:
                    break;

                case 消息类型.商家收款扫码通知:
                    break;
                case 消息类型.商家收款创建成功通知:
                    break;
                case 消息类型.商家收款结果通知:
                    break;
                case 消息类型.商家收款退款结果通知:
                    break;
                default:
                    break;
            }
        }

        internal bool 获取时间Now(DateTime Now)
        {
            return 发送(消息类型.获取时间Now, Now.Ticks);
        }

        public void 重新连接()
        {
            // When 合并收款码扫码通知 returns true, the work is handed to a background thread and the
            // caller returns at once.
            if (合并收款码扫码通知())
            {
                // The thread started here finds one running and goes on past this check.
                if (功能函数.唯一后台线程(重新连接))
                    return;
            }
            公共功能.提示("正在重新连接服务器");
            // After a 60 s pause, it retries 主窗口类开启扫码提示服务(true) every 重连间隔毫秒 until that reports
            // success, with no limit on attempts.
            Thread.Sleep(60000);
            while (!主窗口类开启扫码提示服务(true))
                Thread.Sleep(重连间隔毫秒);
            公共功能.提示("成功连接服务器");
        }

        private string 开启扫码通知服务(bool b)
        {
            // Opening the service turns keep-alive on, but closing it (false) does not turn
            // keep-alive off.
            if (b)
                关闭定时关闭();
            // A reply that came after an earlier call gave up is not taken for this one's.
            ReadEvent.Reset();
            // Returns an empty string if the send fails or no reply arrives within 答复等待毫秒.
            if (!发送(消息类型.收款码扫码通知, b) || !ReadEvent.WaitOne(答复等待毫秒))
                return "";
            // The reply text is read on this thread while the receive thread waits, and Set then
            // lets that thread resume.
            var res = ReadString();
            ReadDoneEvent.Set();
            return res;
        }

        public static string 开启扫码提示服务(bool b)
        {
            return def.开启扫码通知服务(b);
        }
    }
}
