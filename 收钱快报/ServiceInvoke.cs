/*
 * Wraps calls to a duplex service client so that callers share one lazily created client held in
 * H. Invoke<TResult> runs a function on that client. If the call fails, it aborts the client,
 * rebuilds the bindings until that succeeds, and tries once more on a fresh client. Queued actions
 * go through the same path. Every call raises a countdown and starts 进入自动关闭, which closes the
 * client when the countdown runs out. 服务客户端 holds the static bindings and host list, and moves to
 * the next host when an endpoint is not found.
 */
using 收钱快报;
using System;
using System.Data.SqlClient;
using System.Management;
using System.Collections.Concurrent;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Threading;
using System.ServiceProcess;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.IO.Ports;
using System.Net.Sockets;
using System.ServiceModel.Dispatcher;
using System.Management.Instrumentation;
using 服务端;
namespace 收钱快报 {
    public class ServiceInvoke {
        /// <summary>
        /// Actions added to this queue are handed to 服务客户端执行 as its processing callback.
        /// </summary>
        static 功能函数.处理队列base<Action<服务客户端>> 队列 = new 功能函数.处理队列base<Action<服务客户端>>(服务客户端执行);
        #region
        public static 服务客户端 H;
        public static Exception 异常;
        /// <summary>
        /// 服务客户端关闭倒计时
        /// </summary>
        public static int 关闭倒计时;
        public static TResult Invoke<TResult>(Func<服务客户端, TResult> func) {
            try {
                // Cleared as each call starts, so after a call it holds that call's last failure.
                异常 = null;
                try {
                    重置自动关闭时间();
                    return func(服务端());
                } catch(CommunicationException e1) {
                    异常 = e1;
                    公共功能.添加日志("ServiceInvoke异常", e1.ToString());
                    // A mismatch message is shown to the user and returns default without the
                    // rebuild-and-retry below.
                    if(e1.Message.Contains("不匹配")) {
                        提示.Invoke(func.Method.Name + " 失败,升级软件可解决");
                        return default(TResult);
                    }
                } catch(ThreadAbortException e2) {
                    异常 = e2;
                    // Only an abort whose message contains "正在中止" closes the client and returns
                    // early; other aborts fall through to the retry.
                    if(e2.Message.Contains("正在中止")) {
                        关闭();
                        return default(TResult);
                    }
                } catch(System.TimeoutException e3) {
                    异常 = e3;
                } catch(Exception e4) {
                    异常 = e4;
                }
                释放();
                // There is no attempt limit: it keeps rebuilding the bindings every 2 seconds
                // until that succeeds.
                while(true) {
                    try {
                        服务客户端.reBindings(TimeSpan.FromSeconds(10));
                        break;
                    } catch(Exception e) {
                        异常 = e;
                    }
                    功能函数.延时(2 * 1000);
                }
                try {
                    return func(服务端());
                } catch(Exception e1) {
                    异常 = e1;
                    return default(TResult);
                }
            } finally {
                重置自动关闭时间();
                功能函数.唯一后台线程(进入自动关闭);
            }
        }

        /// <summary>
        /// Only raises, never lowers: 10 becomes 60, while 120 stays 120.
        /// </summary>
        static void 重置自动关闭时间() {
            if(关闭倒计时 < 60)
                关闭倒计时 = 60;
        }
        public static void 释放() {
            if(H != null)
                try {
                    H.Abort();
                    H = null;
                } catch(Exception) { }
        }
        public static void 设置关闭倒计时时间(int i) {
            if(关闭倒计时 < i)
                关闭倒计时 = i;
        }
        static void 进入自动关闭() {
            // Decrements before testing, so a countdown of 60 gives 59 one-second sleeps before
            // 关闭. It returns without closing if H has already been cleared.
            while((关闭倒计时 = 关闭倒计时 - 1) > 0) {
                if(H == null)
                    return;
                Thread.Sleep(1 * 1000);
            }
            关闭();
        }
        public static void 关闭() {
            if(H == null)
                return;
            try {
                // CommunicationState orders Created, Opening, Opened, Closing, Closed, Faulted, so
                // Close is called only up to Opened. Any failure falls back to Abort, and H is
                // cleared either way.
                if(H.State <= CommunicationState.Opened)
                    H.Close();
            } catch {
                try {
                    H?.Abort();
                } catch(Exception) { }
            }
            H = null;
        }
        public static 服务客户端 服务端() {
            // Faulted or Closed clients are replaced; a client in any other state is reused.
            if(H == null || H.State == CommunicationState.Faulted || H.State == CommunicationState.Closed)
                H = new 服务客户端();
            return H;
        }
        #endregion
        static void 服务客户端执行(Action<服务客户端> action) {
            // CommunicationException goes on to Invoke, which logs it and retries once on a new
            // client. Other errors are logged unless the action's method name contains "异常".
            Invoke<object>(delegate (服务客户端 client) {
                try {
                    action(client);
                } catch(CommunicationException) {
                    throw;
                } catch(Exception e) {
                    if(!action.Method.Name.Contains("异常"))
                        公共功能.记录异常(e, "");
                }
                return null;
            });
        }
        public static void Invoke(Action<服务客户端> action) {
            队列.添加(action);
        }
        /// <summary>
        /// Throws InvalidCastException if the object is not an Action&lt;服务客户端&gt;.
        /// </summary>
        public static void Invoke(object action) { Invoke((Action<服务客户端>)action); }
    }
    public class 服务客户端 : ServiceReference2.ServerClient {
        public static int 当前域名i;
        static MyBindings bindings;
        public static MyBindings Bindings {
            get {
                // Built lazily. If 尝试连接服务器 wraps past the last host it returns without building,
                // and null is returned.
                if(bindings == null)
                    尝试连接服务器();

                return bindings;
            }
        }
        public static void reBindings(TimeSpan SendTimeout) {
            // Replaces the static bindings; only clients constructed afterwards use the new
            // timeouts and the reliable session element.
            bindings = new MyBindings(new 客户端加密器类(SendTimeout));
            Bindings.SendTimeout = SendTimeout;
            Bindings.ReceiveTimeout = new TimeSpan(0, 0, 30);
            Bindings.Elements.Insert(0, new ReliableSessionBindingElement());
        }
        /// <summary>
        /// The endpoint host comes from 服务端域名 at 当前域名i, on port 7126.
        /// </summary>
        public 服务客户端() :
            base(服务端.在线服务.服务端回调2, Bindings, new EndpointAddress("net.tcp://" + 服务端域名[当前域名i] + ":7126/net")) {
        }
        //服务客户端
        public static string[] 服务端域名 = new string[] { "server1.example", "203.0.113.10", "server2.example" };
        static void 尝试连接服务器() {
            double 等待响应时间 = 10;
            // The body runs with i from 1 to 5. Other errors are rethrown from the fourth attempt.
            // Each not-found error moves to the next host and adds a second to the timeout; with
            // three hosts, the third not-found error resets the index to 0 and returns.
            for(int i = 0; i++ < 5;) {
                try {
                    reBindings(TimeSpan.FromSeconds(等待响应时间));
                    return;
                } catch(EndpointNotFoundException e) {
                    提示.Invoke("连接服务器失败:" + e.Message);
                    当前域名i++;
                    等待响应时间++;
                    if(当前域名i >= 服务端域名.Length) {
                        当前域名i = 0;
                        return;
                    }
                } catch(Exception e1) {
                    if(i >= 4)
                        throw e1;
                }
                Thread.Sleep(3 * 1000);
            }
        }
    }
}
