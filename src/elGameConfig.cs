using UnityEngine;

/// <summary>
/// Saved integer settings by key, kept through PlayerPrefs.
/// </summary>
public static class elGameConfig
{
	public static void Set(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
	}

	// False, and value untouched, when the key is not stored.
	public static bool Get(string key, ref int value)
	{
		if (!PlayerPrefs.HasKey(key))
			return false;
		value = PlayerPrefs.GetInt(key);
		return true;
	}

	public static void Delete(string key)
	{
		PlayerPrefs.DeleteKey(key);
	}
}
