/// <summary>
/// Holds either a fixed value or a 构造方法 delegate with its 包, which Get invokes on every call; 加
/// stores both ints in a 包 under 加法参数 keys and evaluates a summing delegate.
/// </summary>
public delegate object 构造方法(包 包);

public class 变量表达式
{
    private enum 加法参数 : int
    {
        被加数 = 0,
        加数 = 1,
    }
    public 变量表达式(object 值) => 无需计算 = 值;

    public 变量表达式(构造方法 构造函数, 包 包)
    {
        this.构造函数 = 构造函数;
        this.包 = 包;
    }
    public object Get()
    {
        if (构造函数 is null) return 无需计算;
        return 构造函数(包);
    }
    /// <summary>
    /// 加(int 被加数, int 加数)
    /// </summary>
    public static int 加(int 被加数, int 加数)
    {
        包 包 = new 包();
        包.Set((ulong)加法参数.被加数, 被加数);
        包.Set((ulong)加法参数.加数, 加数);
        // The casts unbox, so both entries must hold int; 2 and 3 give 5.
        var 表达式 = new 变量表达式((参数)=> ((int)参数.Get((ulong)加法参数.被加数) + (int)参数.Get((ulong)加法参数.加数)), 包);

        return (int)表达式.Get();
    }
    private class Get方法 
    {
        private string 模块名称;
        private string 方法名称;
    }
    
    private 构造方法 构造函数;
    private 包 包;
    private object 无需计算;
}
