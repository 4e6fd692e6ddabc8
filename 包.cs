using System.Collections.Generic;

/// <summary>
/// Values stored under number keys.
/// </summary>
public class 包
{
    private readonly Dictionary<ulong, object> 值s = new Dictionary<ulong, object>();

    public void Set(ulong 键, object 值)
    {
        值s[键] = 值;
    }

    public object Get(ulong 键)
    {
        值s.TryGetValue(键, out object 值);
        return 值;
    }
}
