// Stand-in for the notification server (收钱快报服务's server), which can't be had here. A console
// program: it listens on 127.0.0.1 at the program's 服务器端口 (or the port given as its first
// argument) and speaks the program's own BSocket framing. Each line typed on its standard input is
// pushed to the clients that turned payment notifications on: "收款 12.50" as 收款码扫码通知 with that
// amount, "心跳时长 30" as 设置心跳时长(30). As a billing stand-in it never reports a payment for a
// top-up (发起充值): it always answers 取消微信扫码.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using 收钱快报;

namespace 通知服务
{
    class 客户端 : BSocket
    {
        public static readonly List<客户端> 已开启 = new List<客户端>();
        public string wxid;

        public 客户端(Socket socket) : base(socket)
        {
        }

        public override void 处理(消息类型 类型)
        {
            Console.WriteLine("收到 " + 类型);
            switch (类型)
            {
                case 消息类型.心跳:
                    发送(消息类型.心跳);
                    break;
                case 消息类型.wxid:
                    wxid = ReadString();
                    break;
                case 消息类型.收款码扫码通知:
                    var 开启 = ReadBoolean();
                    lock (已开启)
                    {
                        已开启.Remove(this);
                        if (开启) 已开启.Add(this);
                    }
                    发送(打包(消息类型.返回值, 消息类型.收款码扫码通知, 开启 ? "收款通知已开启" : "收款通知已关闭"));
                    break;
                case 消息类型.获取image:
                    var 名称 = ReadString();
                    发送(打包(消息类型.获取image, 名称, 画图(名称)));
                    break;
                case 消息类型.获取时间Now:
                    var 发送时Ticks = ReadInt64();
                    发送(打包(消息类型.获取时间Now, DateTime.Now.Ticks, 发送时Ticks));
                    break;
                case 消息类型.发起充值:
                    发送(消息类型.取消微信扫码);
                    break;
            }
        }

        static Image 画图(string 名称)
        {
            var 图 = new Bitmap(160, 40);
            using (var g = Graphics.FromImage(图))
            {
                g.Clear(Color.White);
                g.DrawString(名称, new Font(FontFamily.GenericSansSerif, 14), Brushes.Black, 4, 8);
            }
            return 图;
        }
    }

    static class Program
    {
        static void Main(string[] args)
        {
            var 端口 = args.Length > 0 ? int.Parse(args[0]) : CSocket.服务器端口;
            var 监听 = new TcpListener(IPAddress.Loopback, 端口);
            监听.Start();
            Console.WriteLine("通知服务 (stand-in) listening on 127.0.0.1:" + 端口);
            new Thread(() =>
            {
                while (true)
                {
                    var c = new 客户端(监听.AcceptSocket());
                    new Thread(() =>
                    {
                        try
                        {
                            c.SocketReceive();
                        }
                        catch (SocketException)
                        {
                        }
                        lock (客户端.已开启) 客户端.已开启.Remove(c);
                        c.关闭连接();
                    }) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();

            string 行;
            while ((行 = Console.ReadLine()) != null)
            {
                var 项 = 行.Trim().Split(new[] { ' ' }, 2);
                List<客户端> 客户端s;
                lock (客户端.已开启) 客户端s = new List<客户端>(客户端.已开启);
                foreach (var c in 客户端s)
                {
                    if (项[0] == "收款" && 项.Length == 2)
                        c.发送(消息类型.收款码扫码通知, 项[1]);
                    else if (项[0] == "心跳时长" && 项.Length == 2)
                        c.发送(消息类型.设置心跳时长, int.Parse(项[1]));
                }
                Console.WriteLine("已推送给 " + 客户端s.Count + " 个客户端: " + 行);
            }
            // Standard input closed: keep serving.
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
