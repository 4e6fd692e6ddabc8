#pragma warning disable 1591

namespace 收钱快报.ServiceReference2 {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="卡号类10.充值码类型", Namespace="http://schemas.datacontract.org/2004/07/ServerPart")]
    public enum 卡号类10充值码类型 : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        增加一年会员 = 365,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        增加一个月会员 = 31,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        增加一天会员 = 1,
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="收费方式枚举", Namespace="http://schemas.datacontract.org/2004/07/ServerPart")]
    public enum 收费方式枚举 : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        默认收费方式 = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        官方自动收费 = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        自主收费 = 2,
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference2.IServer", CallbackContract=typeof(ServiceReference2.IServerCallback))]
    public interface IServer {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/充值_发起", ReplyAction="http://tempuri.org/IServer/充值_发起Response")]
        ServiceReference2.二维码充值请求返回 充值_发起(string wxid, int 充值天数);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/充值_取消", ReplyAction="http://tempuri.org/IServer/充值_取消Response")]
        void 充值_取消(string wxid, float 金额);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/获取授权信息", ReplyAction="http://tempuri.org/IServer/获取授权信息Response")]
        ServiceReference2.获取授权信息类授权信息 获取授权信息(string 服务商, string 商户编号, string 密钥, long 机器码);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/上传文件", ReplyAction="http://tempuri.org/IServer/上传文件Response")]
        string 上传文件(string wxid, byte[] 文件, string name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/上传统计金额", ReplyAction="http://tempuri.org/IServer/上传统计金额Response")]
        float 上传统计金额(string wxid, float 金额);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/上传授权统计金额", ReplyAction="http://tempuri.org/IServer/上传授权统计金额Response")]
        decimal 上传授权统计金额(string 服务商, string 商户编号, string 密钥, long 机器码, decimal 金额);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/通过本地计算机获取授权信息", ReplyAction="http://tempuri.org/IServer/通过本地计算机获取授权信息Response")]
        ServiceReference2.获取授权信息类授权信息 通过本地计算机获取授权信息(string 服务商, long 机器码);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/取最新版本信息", ReplyAction="http://tempuri.org/IServer/取最新版本信息Response")]
        ServiceReference2.最新版本信息类 取最新版本信息(string wxid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/多开账号", ReplyAction="http://tempuri.org/IServer/多开账号Response")]
        bool 多开账号(string wxid, string 账号);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/登陆30", ReplyAction="http://tempuri.org/IServer/登陆30Response")]
        ServiceReference2.登陆返回值 登陆30(string wxid, string 微信号, string 昵称, string 手机号, string 推荐人wxid, int 版本号, long 系统版本, long 机器码);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/登陆16", ReplyAction="http://tempuri.org/IServer/登陆16Response")]
        ServiceReference2.登陆返回值 登陆16(string wxid, string 微信号, string 昵称, string 手机号, string 推荐人wxid, int 版本号);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/登陆", ReplyAction="http://tempuri.org/IServer/登陆Response")]
        ServiceReference2.登陆返回值 登陆(string wxid, string 微信号, string 昵称, string 手机号, string 推荐人wxid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/机器码检验", ReplyAction="http://tempuri.org/IServer/机器码检验Response")]
        bool 机器码检验(string wxid, long 机器码);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/开启扫码提示服务", ReplyAction="http://tempuri.org/IServer/开启扫码提示服务Response")]
        string 开启扫码提示服务(string wxid, bool 开启);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/取分享说明", ReplyAction="http://tempuri.org/IServer/取分享说明Response")]
        ServiceReference2.分享说明返回值 取分享说明(string wxid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/取分享效果", ReplyAction="http://tempuri.org/IServer/取分享效果Response")]
        ServiceReference2.收益记录类[] 取分享效果(string wxid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/取收益记录", ReplyAction="http://tempuri.org/IServer/取收益记录Response")]
        ServiceReference2.收益记录类[] 取收益记录(string wxid, System.DateTime 起始时间);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/查询用户", ReplyAction="http://tempuri.org/IServer/查询用户Response")]
        ServiceReference2.用户类 查询用户(string wxid, string 微信号);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/自助修改推荐人", ReplyAction="http://tempuri.org/IServer/自助修改推荐人Response")]
        string 自助修改推荐人(string wxid, string 微信号);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/取用户数量", ReplyAction="http://tempuri.org/IServer/取用户数量Response")]
        int 取用户数量(string wxid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/取用户们", ReplyAction="http://tempuri.org/IServer/取用户们Response")]
        ServiceReference2.用户类[] 取用户们(string wxid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/取用户s", ReplyAction="http://tempuri.org/IServer/取用户sResponse")]
        ServiceReference2.用户类[] 取用户s(string wxid, System.DateTime Max时间);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/查找用户们", ReplyAction="http://tempuri.org/IServer/查找用户们Response")]
        ServiceReference2.用户类[] 查找用户们(string wxid, string s);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/心跳", ReplyAction="http://tempuri.org/IServer/心跳Response")]
        int 心跳(string wxid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/取会员时长", ReplyAction="http://tempuri.org/IServer/取会员时长Response")]
        System.TimeSpan 取会员时长(string wxid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/取会员信息", ReplyAction="http://tempuri.org/IServer/取会员信息Response")]
        ServiceReference2.会员信息 取会员信息(string wxid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/取推荐人数据", ReplyAction="http://tempuri.org/IServer/取推荐人数据Response")]
        ServiceReference2.推荐人类 取推荐人数据(string wxid);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IServer/微信收款成功")]
        void 微信收款成功(string wxid);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IServer/设置状态")]
        void 设置状态(string wxid, string 状态);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IServer/退出")]
        void 退出(string wxid);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IServer/卸载")]
        void 卸载(string wxid);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IServer/保存用户告知")]
        void 保存用户告知(string wxid, string s, string 客服微信号, int 试用天数, ServiceReference2.收费方式枚举 收费方式, string 软件名称, string 加群链接, string 充值链接);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/余额充值_取消", ReplyAction="http://tempuri.org/IServer/余额充值_取消Response")]
        void 余额充值_取消(string wxid, float 金额);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/充值码", ReplyAction="http://tempuri.org/IServer/充值码Response")]
        string 充值码(string wxid, [System.ServiceModel.MessageParameterAttribute(Name="充值码")] string 充值码1);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/置微信收款码", ReplyAction="http://tempuri.org/IServer/置微信收款码Response")]
        string 置微信收款码(string wxid, string 微信收款码, string 支付宝收款码);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/索要充值码", ReplyAction="http://tempuri.org/IServer/索要充值码Response")]
        string 索要充值码(string wxid, ServiceReference2.卡号类10充值码类型 类型);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/充值选择表", ReplyAction="http://tempuri.org/IServer/充值选择表Response")]
        ServiceReference2.充值选择表类 充值选择表(string wxid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/获取皮肤列表", ReplyAction="http://tempuri.org/IServer/获取皮肤列表Response")]
        string[] 获取皮肤列表();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/获取文件", ReplyAction="http://tempuri.org/IServer/获取文件Response")]
        byte[] 获取文件(string 文件路径);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/取讯飞语音合成文件", ReplyAction="http://tempuri.org/IServer/取讯飞语音合成文件Response")]
        byte[] 取讯飞语音合成文件(string wxid, string text, string 播报人, int 语速, int 语调, int 音量);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/获取阿里语音KeyToken", ReplyAction="http://tempuri.org/IServer/获取阿里语音KeyTokenResponse")]
        ServiceReference2.阿里语音KeyToken 获取阿里语音KeyToken(string wxid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/获取讯飞语音KeyToken", ReplyAction="http://tempuri.org/IServer/获取讯飞语音KeyTokenResponse")]
        ServiceReference2.阿里语音KeyToken 获取讯飞语音KeyToken(string wxid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/取百度访问令牌", ReplyAction="http://tempuri.org/IServer/取百度访问令牌Response")]
        string 取百度访问令牌(string wxid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/合并收款码链接", ReplyAction="http://tempuri.org/IServer/合并收款码链接Response")]
        string 合并收款码链接(string wxid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/取阿里旺旺下载地址", ReplyAction="http://tempuri.org/IServer/取阿里旺旺下载地址Response")]
        string 取阿里旺旺下载地址(string wxid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/获取微信收款声音", ReplyAction="http://tempuri.org/IServer/获取微信收款声音Response")]
        System.IO.Stream 获取微信收款声音(string wxid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/获取客服二维码", ReplyAction="http://tempuri.org/IServer/获取客服二维码Response")]
        byte[] 获取客服二维码(string wxid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/获取微信Call数据", ReplyAction="http://tempuri.org/IServer/获取微信Call数据Response")]
        int[] 获取微信Call数据(string wxid, string 微信版本);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/获取订购的需求s", ReplyAction="http://tempuri.org/IServer/获取订购的需求sResponse")]
        ServiceReference2.需求class[] 获取订购的需求s(string wxid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/获取所有需求s", ReplyAction="http://tempuri.org/IServer/获取所有需求sResponse")]
        ServiceReference2.需求class[] 获取所有需求s(string wxid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/添加需求", ReplyAction="http://tempuri.org/IServer/添加需求Response")]
        ServiceReference2.需求class 添加需求(string wxid, int 需求123, string 内容);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/切换需求", ReplyAction="http://tempuri.org/IServer/切换需求Response")]
        ServiceReference2.需求class 切换需求(string wxid, int 需求123, int 内容);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/Get搜索关键词数据", ReplyAction="http://tempuri.org/IServer/Get搜索关键词数据Response")]
        ServiceReference2.搜索关键词数据类 Get搜索关键词数据();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/Get语音合成人名称列表", ReplyAction="http://tempuri.org/IServer/Get语音合成人名称列表Response")]
        string[] Get语音合成人名称列表();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/天数排行榜", ReplyAction="http://tempuri.org/IServer/天数排行榜Response")]
        ServiceReference2.收益排行榜[] 天数排行榜(string wxid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/客户端异常", ReplyAction="http://tempuri.org/IServer/客户端异常Response")]
        void 客户端异常(异常记录 e);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/获取用户广告信息", ReplyAction="http://tempuri.org/IServer/获取用户广告信息Response")]
        ServiceReference2.用户广告信息 获取用户广告信息(string wxid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/设置用户广告信息", ReplyAction="http://tempuri.org/IServer/设置用户广告信息Response")]
        bool 设置用户广告信息(string wxid, ServiceReference2.用户广告信息 信息);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/用户下载设置", ReplyAction="http://tempuri.org/IServer/用户下载设置Response")]
        System.Collections.Generic.Dictionary<string, string> 用户下载设置(string wxid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/用户保存设置", ReplyAction="http://tempuri.org/IServer/用户保存设置Response")]
        void 用户保存设置(string wxid, System.Collections.Generic.Dictionary<string, string> keyValues);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/申请扫码获取文件", ReplyAction="http://tempuri.org/IServer/申请扫码获取文件Response")]
        int 申请扫码获取文件(string wxid, string 标题, string 文件类型);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/结束扫码获取文件", ReplyAction="http://tempuri.org/IServer/结束扫码获取文件Response")]
        void 结束扫码获取文件(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/上传收款通道", ReplyAction="http://tempuri.org/IServer/上传收款通道Response")]
        void 上传收款通道(string wxid, ServiceReference2.收款通道列表 收款通道列表);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/转天数", ReplyAction="http://tempuri.org/IServer/转天数Response")]
        string 转天数(string wxid, string 对方微信号, double 天数);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/下载收款通道", ReplyAction="http://tempuri.org/IServer/下载收款通道Response")]
        ServiceReference2.收款通道列表[] 下载收款通道(string wxid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/下载收款通道ById", ReplyAction="http://tempuri.org/IServer/下载收款通道ByIdResponse")]
        ServiceReference2.收款通道列表 下载收款通道ById(string wxid, string 通道名称);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/Get商家收款接口信息", ReplyAction="http://tempuri.org/IServer/Get商家收款接口信息Response")]
        ServiceReference2.商家收款接口信息 Get商家收款接口信息(string wxid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/Get支付宝提现账号", ReplyAction="http://tempuri.org/IServer/Get支付宝提现账号Response")]
        ServiceReference2.支付宝提现账号 Get支付宝提现账号(string wxid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/Set支付宝提现账号", ReplyAction="http://tempuri.org/IServer/Set支付宝提现账号Response")]
        bool Set支付宝提现账号(string wxid, string 账号, string 名称);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/提现到支付宝", ReplyAction="http://tempuri.org/IServer/提现到支付宝Response")]
        string 提现到支付宝(string wxid, string 账号, string 名称, float 提现金额);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServer/取个人支付宝接口信息", ReplyAction="http://tempuri.org/IServer/取个人支付宝接口信息Response")]
        string 取个人支付宝接口信息(string wxid);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IServerCallback {
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IServer/完成扫码")]
        void 完成扫码();
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IServer/充值天数完成")]
        void 充值天数完成(int 实际充值天数);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IServer/取消付款")]
        void 取消付款();
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IServer/收款码扫码通知")]
        void 收款码扫码通知(string 类型, float 金额, string 备注);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IServer/挤出")]
        void 挤出();
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IServer/服务器退出")]
        void 服务器退出();
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IServer/退出软件")]
        void 退出软件(string 理由);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IServer/处理扫码获取文件")]
        void 处理扫码获取文件(int id, byte[] bs);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IServer/扫码获取文件扫码成功")]
        void 扫码获取文件扫码成功(int id);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IServer/商家收款码扫码通知")]
        void 商家收款码扫码通知(string wxid, string 类型, float 金额, string 流水号, string 备注);
    }
}

#pragma warning restore 1591
