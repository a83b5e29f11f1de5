using System.Collections;

namespace evvonia.Table
{
    /// <summary>
    /// 处理表中每一行数据的回调函数: the row's columns after the key, the key, and the table.
    /// </summary>
    public delegate void SerializableTable(ArrayList valuesList, string skey, Hashtable _hash);

    /// <summary>
    /// A table read from Tables/: its file, its load, and the handling of one row.
    /// </summary>
    public interface ITableOperate
    {
        string GetInstanceFile();
        bool LoadTable(Hashtable _tab);
        void SerializableTable(ArrayList valuesList, string skey, Hashtable _hash);
    }
}
