/*
 * A duplex WCF client for IServer: its calls go out through Channel, while the server's callbacks
 * reach the object wrapped by the InstanceContext given to the constructor. The contract types
 * those calls use sit beside it.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace 收钱快报.ServiceReference2
{
    public class ServerClient : DuplexClientBase<IServer>
    {
        public ServerClient(InstanceContext callbackInstance, Binding binding, EndpointAddress remoteAddress) :
            base(callbackInstance, binding, remoteAddress)
        {
        }

        /// <summary>
        /// Asks the server for a Baidu speech access token for this wxid.
        /// </summary>
        public string 取百度访问令牌(string wxid) => Channel.取百度访问令牌(wxid);

        public void 客户端异常(异常记录 e) => Channel.客户端异常(e);
    }

    [DataContract]
    public class 存储数据 : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            // The null-conditional call lets a change be raised even when nothing is subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public class 登陆返回值
    {
        /// <summary>
        /// Seconds between heartbeats.
        /// </summary>
        public int 心跳时间间隔 { get; set; }
    }

    public class 二维码充值请求返回 { }
    public class 获取授权信息类授权信息 { }
    public class 最新版本信息类 { }
    public class 分享说明返回值 { }
    public class 收益记录类 { }
    public class 用户类 { }
    public class 会员信息 { }
    public class 推荐人类 { }
    public class 充值选择表类 { }
    public class 阿里语音KeyToken { }
    public class 需求class { }
    public class 搜索关键词数据类 { }
    public class 收益排行榜 { }
    public class 用户广告信息 { }
    public class 收款通道列表 { }
    public class 商家收款接口信息 { }
    public class 支付宝提现账号 { }
}
