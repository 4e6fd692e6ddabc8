/*
 * Marks a member with a Browsable flag, set by constructor or property.
 */
using System;

/// <summary>
/// 更多控制权限
/// </summary>
public class 可视Attribute : Attribute
{
    public 可视Attribute(bool browsable)
    {
        Browsable = browsable;
    }
    public bool Browsable { get; set; }
}
