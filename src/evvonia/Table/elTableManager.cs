/*
 * Loads tab-separated text tables and caches two of them, random names and sensitive words, in
 * static Hashtables keyed by int ID. ReaderPList reads a file and feeds each row to a per-table
 * callback that fills the given Hashtable. The getters load a table lazily when its Hashtable is
 * empty. The InitTable coroutine clears and reloads both, one per frame, and the ByID lookups go
 * through the getters.
 */
namespace evvonia.Table
{
    using System;    
    using System.IO;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    [Serializable]
    public class elTableManager
    {
        public static bool IsLoadFromLocal = false;
        static Hashtable g_Randomname = new Hashtable();
        static Hashtable g_SensitiveWord = new Hashtable();

        /**
         *   ReaderPList
         *   @param fileName [加载的数据表文件名]
         *   @param _fun [处理表中每一行数据的回调函数]
         *   @param _hash [存放表数据的容器]
         */
        static public bool ReaderPList(string fileName,SerializableTable _fun, Hashtable _hash)
        {
			// Only the text before the first dot is kept, so "sensitive_word.txt" becomes
			// "Tables/sensitive_word". Resources.Load takes paths without the extension; the disk
			// check looks for the file with its own name, "Tables/sensitive_word.txt".
			string name = fileName.Split('.')[0];
			string fullPath = "Tables/"+name;
			string filePath = "Tables/"+fileName;
			string[] lines;
            // A file on disk wins over the bundled resource. The relative path is resolved against
            // the process working directory.
            if(System.IO.File.Exists(filePath))
			{
				Debug.LogWarning("load from txt");
				StreamReader sr=null;
				sr=File.OpenText(filePath);
				string nowStr=sr.ReadToEnd();
				sr.Close();
				// Lines are split on '\n' only, so a CRLF file keeps '\r' at the end of each
				// line's last field.
				lines = nowStr.Split(new char[] { '\n' });
			}else{
				Debug.LogWarning("load from localdata");
				TextAsset textAsset = Resources.Load(fullPath, typeof(TextAsset)) as TextAsset;   
				lines = textAsset.text.Split(new char[] { '\n' });
			}
            foreach (var line in lines)
            {
                // Blank lines are skipped.
                if (string.IsNullOrEmpty(line)) continue;
                var values = line.Split(new char[] { '\t' });

                if (values.Length == 0) continue;

                string skey = values[0];
                // An empty first field, as in "\tabc", stops the read and returns false. Rows
                // already handed to the callback stay in the Hashtable.
                if (string.IsNullOrEmpty(skey)) return false;

                // For "7\tfoo\tbar", the key is "7" and the callback gets ["foo", "bar"].
                ArrayList valuesList = new ArrayList();
                for (int i = 1; i < values.Length; i ++)
                {
                    valuesList.Add(values[i]);
                }

				_fun( valuesList, skey, _hash);
            }  

            return true;
        }

        static public Hashtable GetRandomname()
        {
            // Loads only while the cache is empty. A table that yields no rows is re-read on every
            // call.
            if (g_Randomname.Count == 0)
            {
                elTableRandomName tab = new elTableRandomName();
                tab.LoadTable(g_Randomname);
            }

            return g_Randomname;
        }

        static public Hashtable GetSensitiveWord()
        {
            if (g_SensitiveWord.Count == 0)
            {
                elTableSensitiveWord tab = new elTableSensitiveWord();
                tab.LoadTable(g_SensitiveWord);
            }

            return g_SensitiveWord;
        }

        /// <summary>
        /// Coroutine that loads one table per frame into the same shared tables the getters fill,
        /// emptying each first.
        /// </summary>
        public System.Collections.IEnumerator InitTable()
        {
            // Clearing first keeps a reload from re-adding existing keys, which Hashtable.Add
            // would reject with an exception.
            g_Randomname.Clear();
            elTableRandomName s_TabRandomName = new elTableRandomName();
            if (s_TabRandomName.LoadTable(g_Randomname))
            {
                Debug.Log("Load Table:" + s_TabRandomName.GetInstanceFile() + " OK! Record("+g_Randomname.Count+")");
            }
            // Yielding lets a StartCoroutine caller spread the two loads over separate frames.
            yield return null;

            g_SensitiveWord.Clear();
            elTableSensitiveWord s_TabSensitiveWord = new elTableSensitiveWord();
            if (s_TabSensitiveWord.LoadTable(g_SensitiveWord))
            {
                Debug.Log("Load Table:" + s_TabSensitiveWord.GetInstanceFile() + " OK! Record(" + g_SensitiveWord.Count + ")");
            }
            yield return null;
        }

        static public elTableRandomName GetRandomnameByID(int nIndex)
        {
            // Keys are ints, so lookup needs the int ID. The "as" cast gives null for an entry of
            // another type.
            if (GetRandomname().ContainsKey(nIndex))
            {
                return g_Randomname[nIndex] as elTableRandomName;
            }
            return null;
        }

        static public elTableSensitiveWord GetSensitiveWordByID(int nIndex)
        {
            if (GetSensitiveWord().ContainsKey(nIndex))
            {
                return g_SensitiveWord[nIndex] as elTableSensitiveWord;
            }
            return null;
        }
    }
}
