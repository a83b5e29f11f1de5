using System.Collections.Generic;

/// <summary>
/// The player's state; the fields are what the login fills in. Items are counted by id.
/// </summary>
public class Player
{
	public ulong m_guid;
	public string m_name = string.Empty;
	public int m_reward;	// daily rewards taken
	public bool m_EveryAward;
	public int m_constellation;
	public int m_DestinyLove;
	public int m_DestinyMoney;
	public int m_DestinyWork;
	public int m_DestinyScore;
	Dictionary<int, uint> m_ItemCount = new Dictionary<int, uint>();

	public ulong GetGuid()
	{
		return m_guid;
	}

	public string getName()
	{
		return m_name;
	}

	public int GetReward()
	{
		return m_reward;
	}

	public uint GetItemCount(int id)
	{
		uint count;
		m_ItemCount.TryGetValue(id, out count);
		return count;
	}

	public void AddItemCount(int id, uint count, bool save)
	{
		m_ItemCount[id] = GetItemCount(id) + count;
	}

	public bool AmpleGem(int price)
	{
		return GetItemCount((int)EVVONIACommon.MyItemElementType.MIET_GEM) >= price;
	}

	public string GetItemIcon(int id)
	{
		return "item" + id;
	}
}
