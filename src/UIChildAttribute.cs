/*
 * Two field attributes that only carry lookup data for InitAllChildren. UIChild holds one object
 * name, and UIList holds a name prefix, an inclusive numbered range and an order flag.
 */
using System;

[AttributeUsage(AttributeTargets.Field, AllowMultiple = true, Inherited = false)]
public class UIChildAttribute : Attribute
{
    private string m_strObjectName;
    public UIChildAttribute(string gameObjectName)
    {
        m_strObjectName = gameObjectName;
    }

    public string ObjectName { get { return m_strObjectName; } }
}

[AttributeUsage(AttributeTargets.Field, AllowMultiple = true, Inherited = false)]
public class UIListAttribute : Attribute
{
    public UIListAttribute(string prefix, int begin, int end, bool reverse = false)
    {
        m_strNamePrefix = prefix;
        Begin = begin;
        End = end;
        Reverse = reverse;
    }
    /// <summary>The form whose range is given by named arguments (minNumber/maxNumber, ChildArrayType/maxNum).</summary>
    public UIListAttribute(string prefix) : this(prefix, 0, 0)
    {
    }
    /// <summary>
    /// These are named-argument aliases. minNumber and ChildArrayType both set Begin, maxNumber and
    /// maxNum both set End, and reserve sets Reverse, so [UIList("Btn", minNumber = 1, maxNumber =
    /// 4)] gives Begin 1 and End 4.
    /// </summary>
    public int minNumber { get { return Begin; } set { Begin = value; } }
    public int maxNumber { get { return End; } set { End = value; } }
    public int ChildArrayType { get { return Begin; } set { Begin = value; } }
    public int maxNum { get { return End; } set { End = value; } }
    public bool reserve { get { return Reverse; } set { Reverse = value; } }
    public bool deactivate { get; set; }
    private string m_strNamePrefix;
    public string NamePrefix { get { return m_strNamePrefix; } }
    public int Begin { get; private set; }
    public int End { get; private set; }
    public bool Reverse { get; private set; }
}
