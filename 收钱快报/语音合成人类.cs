/*
 * Turns text into speech for the payment announcements. A 语音合成人类 holds a voice and its speed,
 * pitch and volume. Choosing a name from a provider's table sets the voice code, and for Baidu it
 * also sets a 语音合成方法类 that keeps a ready request URL, rebuilt whenever a setting changes.
 * Synthesis downloads the sound for the encoded text and, when the reply is too short to be sound,
 * refreshes the access token and tries once more. 运行 loads an assembly from a path and calls its
 * methods by name through reflection.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace 收钱快报
{
    public class 语音合成人类
    {
        /// <summary>
        /// Keys are the whole 'name|voice|scene' string, so 名称 must be set to that full text to
        /// match. The value is the voice id.
        /// </summary>
        public static Dictionary<string,string> 阿里语音合成播报人编号词典 = new Dictionary<string, string>()
            {
                {"小云|标准女声|通用场景", "Xiaoyun"},
                {"小刚|标准男声|通用场景", "Xiaogang"},
                {"若兮|温柔女声|通用场景", "Ruoxi"},
                {"思琪|温柔女声|通用场景", "Siqi"},
                {"思佳|标准女声|通用场景", "Sijia"},
                {"思诚|标准男声|通用场景", "Sicheng"},
                {"艾琪|温柔女声|通用场景", "Aiqi"},
                {"艾佳|标准女声|通用场景", "Aijia"},
                {"艾诚|标准男声|通用场景", "Aicheng"},
                {"艾达|标准男声|通用场景", "Aida"},
                {"宁儿|标准女声|通用场景", "Ninger"},
                {"瑞琳|标准女声|通用场景", "Ruilin"},
                {"思悦|温柔女声|客服场景", "Siyue"},
                {"艾雅|严厉女声|客服场景", "Aiya"},
                {"艾夏|亲和女声|客服场景", "Aixia"},
                {"艾美|甜美女声|客服场景", "Aimei"},
                {"艾雨|自然女声|客服场景", "Aiyu"},
                {"艾悦|温柔女声|客服场景", "Aiyue"},
                {"艾婧|严厉女声|客服场景", "Aijing"},
                {"小美|甜美女声|客服场景", "Xiaomei"},
                {"思婧|严厉女声|客服场景", "Sijing"},
                {"艾硕|自然男声|客服场景", "Aishuo"},
                {"思彤|儿童音  |童声场景", "Sitong"},
                {"小北|萝莉女声|童声场景", "Xiaobei"},
                {"艾彤|儿童音  |童声场景", "Aitong"},
                {"艾薇|萝莉女声|童声场景", "Aiwei"},
                {"艾宝|萝莉女声|童声场景", "Aibao"},
                {"艾娜|浙普女声|客服场景", "Aina"},
                {"伊娜|浙普女声|客服场景", "Yina"},
                {"姗姗|粤语女声|方言场景", "Shanshan"},
                {"小玥|四川话女声|方言场景", "Xiaoyue"},
                {"青青|台湾话女声|方言场景", "Qingqing"},
                {"翠姐|东北话女声|方言场景", "Cuijie"},
                {"小泽|湖南重口音男声|方言场景", "Xiaoze"},
                {"Lydia|英中双语女声|英文场景", "Lydia"},
           };
        public 语音合成方法类 合成方法;
        internal int _语速;
        internal int _音调;
        internal string _名称;
        public int _音量;

        private void 重置()
        {if (合成方法 != null) 合成方法.更新url();
        }

        /// <summary>
        /// The cache path uses the voice code, not the display name: 度小美 at speed, pitch and volume
        /// 50 gives the folder 0_50_50_50.
        /// </summary>
        public string 取声音路径(string 短语)
        {
            return 功能函数.合成声音路径(短语, _名称, _语速, _音调, _音量);
        }

        public int 语速
        {
            get { return _语速; }
            // Each setter rebuilds the request URL, so the next synthesis uses the new value.
            set { _语速 = value; 重置(); }
        }

        public int 音量
        {
            get { return _音量; }
            set { _音量 = value; 重置(); }
        }

        public int 音调
        {
            get { return _音调; }
            set { _音调 = value; 重置(); }
        }

        public byte[] 合成(String 短语)
        {            byte[] data = null;
            try
            {
                // Any failure gives null. This includes a voice with no synthesis method, whose
                // null 合成方法 throws here.
                data = 合成方法.合成(短语);
            }
            catch {
            }
            return data;
        }
      
        public string 名称
        {
            get { return _名称; }
            set
            {
                合成方法 = null;
                // TryGetValue writes the voice code into _名称. A failed lookup clears it, and the
                // next branch or the final else sets it again. Only a Baidu name gets a synthesis
                // method; the others keep just their code.
                if (百度语音合成.播报人编号词典.TryGetValue(value, out _名称))
                {
                    合成方法 = new 百度语音合成 { 播报人 = this }; 重置();
                }
                else if (阿里语音合成播报人编号词典.TryGetValue(value, out _名称))
                {
                }
                else if (讯飞语音合成.播报人编号词典.TryGetValue(value, out _名称))
                {
                }
                else
                {
                    // An unknown name is kept as given, and 重置 then does nothing because 合成方法 is
                    // null.
                    _名称 = value;
                    重置();
                }
            }
        }
        public 语音合成人类(string 名称, int 音量, int 音调, int 语速)
        {
            _语速 = 语速;
            _音调 = 音调;
            _音量 = 音量;
            // 名称 is set last because its setter builds the URL from speed, pitch and volume, which
            // must already hold their values.
            this.名称 = 名称;
        }
    }

    public abstract class 语音合成方法类
    {
        public 语音合成人类 播报人;
        internal string url;

        public abstract void 更新url();

        public virtual void 更新tok()
        {
            更新url();
        }
        public byte[] 下载数据(string url)
        {
            return new WebClient().DownloadData(url);
        }

        public virtual byte[] 合成(String 内容)
        {
            String Url编码 = 功能函数.UrlEncode(内容);
            // Turns HttpUtility's output into the form where a space is %20, * is %2A and ~ stays
            // as it is.
            String d = Url编码.Replace("+", "%20");
            d = d.Replace("*", "%2A");
            d = d.Replace("%7E", "~");
            try
            {
                // The encoded text is appended directly, so url has to end with the text
                // parameter, as the Baidu URL does with tex=.
                byte[] data = 下载数据(url + d);
                // A reply under 2000 bytes is not taken as sound. The token is refreshed and the
                // download is tried once more, and that second result is returned whatever its
                // size.
                if (data.Length < 2000)
                {
                    更新tok();
                    data = 下载数据(url + d);
                }
                return data;
            }
            catch (Exception)
            {
            }
            return null;
        }
    }

    public class 百度语音合成 : 语音合成方法类
    {
        public 百度语音合成()
        {

        }
        public 百度语音合成(String t)
        {
            tok = t;
        }

        public static Dictionary<string, string> 播报人编号词典 = new Dictionary<string, string>()
        {
            { "度小美", "0"},
            { "度小宇", "2"},
            { "度逍遥", "3"},
            { "度丫丫", "4"},
            { "度博文", "106"},
            { "度小童", "110"},
            { "度小萌", "111"},
            { "度米朵", "103"},
            { "度小娇", "5"},
        };
        /// <summary>
        /// Shared by all instances, so the one-argument constructor and 更新tok change it for every
        /// voice.
        /// </summary>
        private static String tok = "YOUR_BAIDU_ACCESS_TOKEN";

        /// <summary>
        /// Maps 0–100 onto 0–15. Up to 54 it takes a tenth, rounded down: 50 gives 5 and 54 gives
        /// 5. Above that it is 5 plus a fifth of the excess over 50, rounded down: 55 gives 6 and
        /// 100 gives 15.
        /// </summary>
        private int 映射0_100to0_5_15(int 值)
        {
            if (值 <= 54)
            {
                return (int)((值) * 0.1f);
            }
            return (5 + (int)(((值 - 50) * 2.0f)) / 10);
        }

        public override void 更新url()
        {
            // Built with no text, so the URL ends with an empty tex= that 合成 fills with the
            // encoded phrase.
            url = 合成url(null,播报人._名称,播报人._语速,播报人._音调,播报人._音量);
        }

        public String 合成url(String text, String 播报人, int 语速, int 语调, int 音量)
        {
            return "http://tsn.baidu.com/text2audio"
       + string.Format("?&lan=zh&ctp=1&cuid=13345&vol={0}&aue=6", 映射0_100to0_5_15(音量))
       + string.Format("&spd={0}&pit={1}&per={2}&tok={3}&tex={4}", 映射0_100to0_5_15(语速), 映射0_100to0_5_15(语调),
       播报人, tok, text);
        }

        public byte[] 合成(String text, String 播报人, int 语速, int 语调, int 音量)
        {
            String url = 合成url(text, 播报人, 语速, 语调, 音量);
            byte[] data = new WebClient().DownloadData(url);
            if (data.Length < 1024)
                return null;
            return data;
        }

        public override void 更新tok()
        {
            // Gets a fresh token from the server; base.更新tok then rebuilds the URL with it.
            tok = 在线服务.取百度访问令牌();
            base.更新tok();
        }
    }

    public class 讯飞语音合成
    {
        public 讯飞语音合成()
        {

        }
        public static Dictionary<string, string> 播报人编号词典 = new Dictionary<string, string>()
            {
                { "讯飞小燕", "xiaoyan"},
                { "讯飞许久", "aisjiuxu"},
                { "讯飞小萍", "aisxping"},
                { "讯飞小婧", "aisjinger"},
                { "讯飞许小宝", "aisbabyxu"},

           };
    }

    public class 运行
    {
        private class 方法包
        {
            string 模块路径;
            Version 版本;
            string 对象类型;
            string 方法名称;
            object[] 参数列表;
        }

        #region 第三方流程控制接口
        /// <summary>
        /// Loads the assembly at the path, finds the type by its full name and calls its public
        /// static method with these arguments.
        /// </summary>
        public static Object 执行方法(String 模块路径, String 对象类型, String 方法名称, Object[] 参数列表)
        {
            Type type = 获取模块类型(模块路径, 对象类型);
            return 执行方法(方法名称, 参数列表, type);
        }

        public static Object 执行方法(String 方法名称, Object[] 参数列表, Type type)
        {
            System.Object retval = type.InvokeMember(方法名称,
                System.Reflection.BindingFlags.Static |
                System.Reflection.BindingFlags.Public |
                System.Reflection.BindingFlags.InvokeMethod,
                null, null, 参数列表);
            return retval;
        }

        public static Type 获取模块类型(String 模块路径, 
            String 对象类型)
        {
            System.Reflection.Assembly 程序集 = System.Reflection.Assembly.UnsafeLoadFrom(模块路径);
            Type 类型 = 程序集.GetType(对象类型);
            return 类型;
        }

        public static Object 执行对象方法(String 模块路径, String 对象类型, String 方法名称, Object[] 参数列表)
        {
            System.Reflection.Assembly 程序集 = System.Reflection.Assembly.LoadFile(模块路径);
            Type 类型 = 程序集.GetType(对象类型);
            // CreateInstance uses the public parameterless constructor, and GetMethod finds a
            // public method by name alone.
            Object obj = 程序集.CreateInstance(对象类型);
            System.Reflection.MethodInfo method = 类型.GetMethod(方法名称);
            return method.Invoke(obj, 参数列表);
        }
        #endregion
    }
}
