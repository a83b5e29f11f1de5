/*
 * Reads "sensitive_word.txt" through elTableManager.ReaderPList. Each row becomes a new
 * elTableSensitiveWord keyed by its int ID, with Content taken from the first value column.
 */
using System;
using System.IO;
using System.Collections;

namespace evvonia.Table
{
/// <summary>
/// 敏感词库
/// </summary>
[Serializable]
public class elTableSensitiveWord : ITableOperate
{
    const string TAB_FILE_DATA = "sensitive_word.txt";

    string m_Content;

	/// <summary>
	/// 枚举用于取值
	/// </summary>
	public enum _ID
	{
		INVLAID_INDEX = -1,
		ID_CONTENT = 0,
		ID_TEMP,///无用
		/// <summary>
		/// MAX_RECORD equals 2, the exact number of fields required after the key.
		/// </summary>
		MAX_RECORD,
	}

    public elTableSensitiveWord()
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

    public bool LoadTable(Hashtable _tab)
    {
        if (!elTableManager.ReaderPList(GetInstanceFile(), SerializableTable, _tab))
        {
            // A false return from ReaderPList is turned into an elTableException instead of
            // returning false.
            throw elTableException.ErrorReader("Load File{0} Fail!!!", GetInstanceFile());
        }
        return true;
    }

    public void SerializableTable(ArrayList valuesList, string skey, Hashtable _hash)
    {
        if (string.IsNullOrEmpty(skey))
        {
            throw elTableException.ErrorReader("Read File{0} as key is Empty Fail!!!", GetInstanceFile());
        }

        // A row such as "3\tword\tx" passes. One with one or three value fields throws.
        if (valuesList.Count != (int)_ID.MAX_RECORD)
        {
            throw elTableException.ErrorReader("Load {0} error as CodeSize:{1} not Equal DataSize:{2}", GetInstanceFile(), _ID.MAX_RECORD, valuesList.Count);
        }

        // A non-numeric key makes Convert.ToInt32 throw, and a repeated ID makes Hashtable.Add
        // throw.
        int nID = Convert.ToInt32(skey);
        elTableSensitiveWord tabRecord = new elTableSensitiveWord();
        tabRecord.m_Content = valuesList[(int)_ID.ID_CONTENT] as string;
        _hash.Add(nID, tabRecord);
    }
}
}
