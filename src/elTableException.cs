using System.IO;


//CodeSize是代码下标值
//DataSize是数据表的列数，必须等于前者
public sealed class elTableException : IOException
{
    /// <summary>
    /// Construct new <code>elTableException</code> instance
    /// specifying the exception message.
    /// </summary>
    /// <param name="message">The exception message.</param>
    internal elTableException(string message)
        : base(message)
    {
    }

    /// <summary>
    /// 格式化错误信息，生成异常类
    /// </summary>
    internal static elTableException ErrorReader(string format, params object[] args)
    {
        // format is a composite format string; a placeholder without a matching arg throws
        // FormatException instead.
        string str = string.Format(format, args);
        return new elTableException(str);
    }
}
