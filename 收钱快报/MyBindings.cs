using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace 收钱快报
{
    /// <summary>
    /// The client's binding: the elements of a 客户端加密器类, open to further elements.
    /// </summary>
    public class MyBindings : CustomBinding
    {
        public MyBindings(客户端加密器类 加密器) : base(加密器)
        {
        }
    }

    /// <summary>
    /// A TCP binding whose transport security encrypts the traffic.
    /// </summary>
    public class 客户端加密器类 : NetTcpBinding
    {
        public 客户端加密器类(TimeSpan SendTimeout) : base(SecurityMode.Transport)
        {
            this.SendTimeout = SendTimeout;
        }
    }
}
