/*
 * Loads the random-name table. LoadTable hands its file and SerializableTable, as the row handler,
 * to elTableManager.ReaderPList. Each row handled becomes a new record, stored in the given
 * Hashtable under its integer key. A row needs a non-empty key and exactly two columns, surname
 * then given name; otherwise an elTableException is thrown.
 */
using System;
using System.Collections;

namespace evvonia.Table
{
/// <summary>
/// 随机名字: a surname and a given name by id.
/// </summary>
[Serializable]
public class elTableRandomName : ITableOperate
{
    const string TAB_FILE_DATA = "random_name.txt";

    string m_Surname;
    string m_Name;

	public enum _ID
	{
		INVLAID_INDEX = -1,
		ID_SURNAME = 0,
		ID_NAME,
		MAX_RECORD,
	}

	public string GetInstanceFile()
	{
		return TAB_FILE_DATA;
	}

    public string Surname
    {
        get { return m_Surname; }
    }

    public string Name
    {
        get { return m_Name; }
    }

    public bool LoadTable(Hashtable _tab)
    {
        if (!elTableManager.ReaderPList(GetInstanceFile(), SerializableTable, _tab))
        {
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

        // MAX_RECORD is 2, so a row with one column or three columns fails here.
        if (valuesList.Count != (int)_ID.MAX_RECORD)
        {
            throw elTableException.ErrorReader("Load {0} error as CodeSize:{1} not Equal DataSize:{2}", GetInstanceFile(), _ID.MAX_RECORD, valuesList.Count);
        }

        // Convert.ToInt32 throws FormatException for a key that is not a number.
        int nID = Convert.ToInt32(skey);
        // Each row gets its own record; the instance doing the load keeps no names itself.
        elTableRandomName tabRecord = new elTableRandomName();
        tabRecord.m_Surname = valuesList[(int)_ID.ID_SURNAME] as string;
        tabRecord.m_Name = valuesList[(int)_ID.ID_NAME] as string;
        // Hashtable.Add throws ArgumentException if two rows share an id.
        _hash.Add(nID, tabRecord);
    }
}
}
