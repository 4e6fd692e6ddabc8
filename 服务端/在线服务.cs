global using 服务端;
using System;
using System.Configuration;
using System.ServiceModel;
using System.Threading;
using 收钱快报;
using 收钱快报.ServiceReference2;

namespace 服务端
{
    public static class 在线服务
    {
        /// <summary>
        /// The account id; null until known.
        /// </summary>
        public static string id;
        public static 登陆返回值 登陆值 = new 登陆返回值 { 心跳时间间隔 = 60 };
        public static InstanceContext 服务端回调2 = new InstanceContext(new 回调());

        /// <summary>
        /// The setting 服务端域名 (comma-separated) takes the place of the server addresses in the code.
        /// </summary>
        static 在线服务()
        {
            var 域名 = ConfigurationManager.AppSettings["服务端域名"];
            if (文本.is非空(域名))
                服务客户端.服务端域名 = 域名.Split(',');
        }

        public static string 取百度访问令牌()
        {
            return ServiceInvoke.Invoke(client => client.取百度访问令牌(id));
        }

        /// <summary>
        /// Hands each server callback to the 收钱快报服务 hook of the same meaning; the others do
        /// what 收钱快报服务.处理 does with that message.
        /// </summary>
        private class 回调 : IServerCallback
        {
            public void 完成扫码() => 收钱快报服务.完成扫码();
            public void 充值天数完成(int 实际充值天数) => 收钱快报服务.充值完成(实际充值天数);
            public void 取消付款() => 收钱快报服务.取消付款();
            public void 收款码扫码通知(string 类型, float 金额, string 备注) => 收钱快报服务.收款码扫码通知(金额.ToString());
            public void 挤出() { }
            public void 服务器退出() => Thread.Sleep(60000);
            public void 退出软件(string 理由) { }
            public void 处理扫码获取文件(int id, byte[] bs) { }
            public void 扫码获取文件扫码成功(int id) { }
            public void 商家收款码扫码通知(string wxid, string 类型, float 金额, string 流水号, string 备注) { }
        }
    }
}
