using System;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace 收钱快报
{
    /// <summary>
    /// A framed message socket. Each message is one frame: a 4-byte length, then the message
    /// type as an int, then its fields (int, long, bool, length-prefixed UTF-8 string, or an image
    /// as length-prefixed PNG bytes).
    /// </summary>
    public class BSocket
    {
        public Socket Socket;
        public bool 正在发送;
        private readonly object 发送锁 = new object();
        private BinaryReader 当前消息;

        public BSocket()
        {
        }

        public BSocket(Socket socket)
        {
            Socket = socket;
        }

        /// <summary>
        /// One message: its type, then each value in order.
        /// </summary>
        public static byte[] 打包(消息类型 类型, params object[] 值s)
        {
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms, Encoding.UTF8);
            w.Write((int)类型);
            foreach (var 值 in 值s)
            {
                switch (值)
                {
                    case Image 图片:
                        var png = new MemoryStream();
                        图片.Save(png, ImageFormat.Png);
                        w.Write((int)png.Length);
                        w.Write(png.ToArray());
                        break;
                    case Enum 枚举:
                        w.Write(Convert.ToInt32(枚举));
                        break;
                    case int i: w.Write(i); break;
                    case long l: w.Write(l); break;
                    case bool b: w.Write(b); break;
                    default: w.Write((string)值 ?? ""); break;
                }
            }
            w.Flush();
            return ms.ToArray();
        }

        public virtual bool 发送(byte[] bs)
        {
            lock (发送锁)
            {
                var s = Socket;
                if (s == null) return false;
                正在发送 = true;
                try
                {
                    var 帧 = new byte[bs.Length + 4];
                    BitConverter.GetBytes(bs.Length).CopyTo(帧, 0);
                    bs.CopyTo(帧, 4);
                    s.Send(帧);
                    return true;
                }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
                {
                    return false;
                }
                finally
                {
                    正在发送 = false;
                }
            }
        }

        public bool 发送(消息类型 类型) => 发送(打包(类型));
        public bool 发送(消息类型 类型, string 值) => 发送(打包(类型, 值));
        public bool 发送(消息类型 类型, long 值) => 发送(打包(类型, 值));
        public bool 发送(消息类型 类型, int 值) => 发送(打包(类型, 值));
        public bool 发送(消息类型 类型, bool 值) => 发送(打包(类型, 值));

        /// <summary>
        /// Reads messages until the connection ends, calling 处理 for each.
        /// </summary>
        public virtual void SocketReceive()
        {
            var s = Socket;
            if (s == null) return;
            try
            {
                while (true)
                {
                    var 长度 = 读(s, 4);
                    if (长度 == null) return;
                    var 内容 = 读(s, BitConverter.ToInt32(长度, 0));
                    if (内容 == null) return;
                    当前消息 = new BinaryReader(new MemoryStream(内容), Encoding.UTF8);
                    处理((消息类型)当前消息.ReadInt32());
                }
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private static byte[] 读(Socket s, int 长度)
        {
            var bs = new byte[长度];
            for (int 已读 = 0; 已读 < 长度;)
            {
                int n = s.Receive(bs, 已读, 长度 - 已读, SocketFlags.None);
                if (n == 0) return null;
                已读 += n;
            }
            return bs;
        }

        public virtual void 处理(消息类型 消息类型)
        {
        }

        public int ReadInt32() => 当前消息.ReadInt32();
        public long ReadInt64() => 当前消息.ReadInt64();
        public bool ReadBoolean() => 当前消息.ReadBoolean();
        public string ReadString() => 当前消息.ReadString();

        public Image ReadImage()
        {
            var 长度 = 当前消息.ReadInt32();
            return Image.FromStream(new MemoryStream(当前消息.ReadBytes(长度)));
        }

        public void 关闭连接()
        {
            var s = Socket;
            Socket = null;
            if (s == null) return;
            try
            {
                s.Shutdown(SocketShutdown.Both);
            }
            catch (SocketException)
            {
            }
            s.Close();
        }
    }

    /// <summary>
    /// The client: connects to the notification server named in the settings.
    /// </summary>
    public class CSocket : BSocket
    {
        /// <summary>
        /// How long the receive loop waits before it tries a server it could not reach again.
        /// </summary>
        public const int 重连间隔毫秒 = 3000;
        public static string 服务器地址 = ConfigurationManager.AppSettings["服务器地址"];
        public static int 服务器端口 = int.Parse(ConfigurationManager.AppSettings["服务器端口"]);

        public void 创建连接()
        {
            var s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                s.Connect(服务器地址, 服务器端口);
            }
            catch (SocketException)
            {
                s.Close();
                Socket = null;
                return;
            }
            Socket = s;
            功能函数.唯一后台线程(SocketReceive);
        }

        public override void SocketReceive()
        {
            if (Socket == null)
            {
                Thread.Sleep(重连间隔毫秒);
                return;
            }
            base.SocketReceive();
        }
    }

    /// <summary>
    /// The server's time: local time corrected by the offset measured with 获取时间Now.
    /// </summary>
    public static class 网络时间
    {
        private static long 偏差Ticks;

        /// <summary>
        /// The server read its clock about half the round trip after the request was sent.
        /// </summary>
        public static void 设置时间(long 服务器Ticks, long 发送时Ticks)
        {
            var 本地Ticks = 发送时Ticks + (DateTime.Now.Ticks - 发送时Ticks) / 2;
            偏差Ticks = 服务器Ticks - 本地Ticks;
        }

        public static DateTime Now => DateTime.Now.AddTicks(偏差Ticks);
    }
}
