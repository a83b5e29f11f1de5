/*
 * Implements ITableOperate for "servers.txt" with empty behaviour. LoadTable returns true without
 * reading the file, SerializableTable discards each row, and Content and Type stay null and 0.
 */
using System;
using System.Collections;

namespace evvonia.Table
{
    /// <summary>
    /// 用户中心
    /// </summary>
    [Serializable]
    public class elTableServers : ITableOperate
    {
        const string TAB_FILE_DATA = "servers.txt";

        string m_Content;
        int m_Type;

        public elTableServers()
        {

        }

        public string GetInstanceFile()
        {
            return TAB_FILE_DATA;
        }

        public string Content
        {
            get { return m_Content; }
        }

        public int Type
        {
            get { return m_Type; }
        }

        public bool LoadTable(Hashtable _tab)
		{
            return true;
        }

        public void SerializableTable(ArrayList valuesList, string skey, Hashtable _hash)
        {
        }
    }
}
