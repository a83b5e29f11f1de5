using UnityEngine;
using EVVONIANet;

/// <summary>
/// One cell of DlgFriend's list: a friend, or a player to add, with the buttons of the list's
/// state.
/// </summary>
public class FriendBox : MonoBehaviour
{
	public GameObject m_ButtonTili = null;	// 送体力
	public GameObject m_ButtonAdd = null;
	public GameObject m_ButtonDel = null;
	public ulong D_guid = 0;
	UILabel m_Name = null;
	UISprite m_Head = null;

	void Awake()
	{
		m_ButtonTili = transform.Find("ButtonTili").gameObject;
		m_ButtonAdd = transform.Find("ButtonAdd").gameObject;
		m_ButtonDel = transform.Find("ButtonDel").gameObject;
		m_Name = transform.Find("Label_name").GetComponent<UILabel>();
		m_Head = transform.Find("Sprite_head").GetComponent<UISprite>();
	}

	// A cell of the add list.
	public void SetInfo(ulong guid, string name, byte constellation)
	{
		D_guid = guid;
		m_Name.text = name;
		m_Head.spriteName = elSingleton<DataBaseManager>.Instance.HeadName[constellation];
		ShowButtons(false, true, false);
	}

	// state as DlgFriend's: 0 gift, 1 add, 2 delete. The gift button stays hidden once this
	// friend was gifted.
	public void SetInfo(elFriendInfo info, byte state)
	{
		SetInfo(info.m_id, new string(info.m_name), info.m_constellation);
		int given = 0;
		ShowButtons(state == 0 && !elGameConfig.Get("FriendTili" + D_guid, ref given), state == 1, state == 2);
	}

	void ShowButtons(bool tili, bool add, bool del)
	{
		m_ButtonTili.SetActive(tili);
		m_ButtonAdd.SetActive(add);
		m_ButtonDel.SetActive(del);
	}

	// Gifts one heart to this friend, as DlgFriend's gift-all does for all.
	public void ButtonTili(GameObject button)
	{
		if (!elSingleton<elNetManager>.Instance.IsReachable())
			return;
		Packet_Friend_Give_CS cs = new Packet_Friend_Give_CS();
		cs.m_guid = elSingleton<Player>.Instance.GetGuid();
		cs.m_giveInfo[0].m_friendGuid = D_guid;
		cs.m_giveInfo[0].m_itemType = (byte)EVVONIACommon.MyItemElementType.MIET_HEART;
		cs.m_giveInfo[0].m_itemNum = 1;
		cs.m_giveInfoNum = 1;
		elSingleton<elNetManager>.Instance.Send(cs.PacketToByte(), false, false, false, false);
		m_ButtonTili.SetActive(false);
		elGameConfig.Set("FriendTili" + D_guid, 1);
	}

	public void ButtonAdd(GameObject button)
	{
		SendAndRemove(new Packet_Friend_Add_CS());
	}

	public void ButtonDel(GameObject button)
	{
		SendAndRemove(new Packet_Friend_Del_CS());
	}

	void SendAndRemove(elFriendPacket cs)
	{
		if (!elSingleton<elNetManager>.Instance.IsReachable())
			return;
		cs.m_guid = elSingleton<Player>.Instance.GetGuid();
		cs.m_friendGuid = D_guid;
		elSingleton<elNetManager>.Instance.Send(cs.PacketToByte(), false, false, false, false);
		GameObject.Find("DlgFriend").GetComponent<DlgFriend>().UpdateData(D_guid);
	}
}
