/*
 * Runs the friend window, which lists friends as FriendBox cells. From it the player can request
 * the add list, switch into a delete mode, or send a heart to every friend not yet given one.
 * m_IsFriendState chooses the layout: 0 is the normal list, 2 is the delete mode entered from 0,
 * and 1 is a state set through Init and shown with the add note. SetData rebuilds the cells from a
 * friend-list packet and opens the window. Cells are pooled: ResetCell and UpdateData move them
 * into a grave list off the grid, and CellReviveFromGrave reuses them before cloning new ones from
 * the FriendBox prefab.
 */
using UnityEngine;
using System.Collections.Generic;

public class DlgFriend : MonoBehaviour
{
	GameObject cellObj;

	public byte m_IsFriendState = 0;

	GameObject m_button1 = null; // 添加好友
	GameObject m_button2 = null; // 删除好友
	public GameObject m_List = null;
    public GameObject m_Del = null;
	GameObject m_AddNote = null;
	GameObject m_FriendNote = null;
    GameObject ButtonAll = null;
	
	List<GameObject> CellObjGrave = null;
	
	GameObject m_Grid = null;
	UIScrollView scroll = null;
	UIGrid m_UIGrid = null;

	LevelSelectionScript levelSelection;
    void Awake()
    {
		// Prefab cloned by CellReviveFromGrave when the grave is empty.
		cellObj = (GameObject)Resources.Load("GamePrefab/FriendBox");

        GameObject buttonClose = transform.FindChild("Panel/Button-close").gameObject;
        UIEventListener.Get(buttonClose).onClick = ButtonNo;
        m_button1 = transform.FindChild("Panel/Button01").gameObject;
        UIEventListener.Get(m_button1).onClick = ButtonAddList;
        m_button2 = transform.FindChild("Panel/Button02").gameObject;
        UIEventListener.Get(m_button2).onClick = ButtonDeleteList;
		m_List = m_button2.transform.FindChild("Friendlist").gameObject;
        m_Del = m_button2.transform.FindChild("Del").gameObject;
		m_AddNote = transform.FindChild("Panel/AddNote").gameObject;
		m_FriendNote = transform.FindChild("Panel/frinedNote").gameObject;
        ButtonAll = transform.FindChild("Panel/ButtonAll").gameObject;
        UIEventListener.Get(ButtonAll).onClick = ButtonTiliAll;
		
		m_Grid = transform.FindChild("Panel/FriendList/Grid").gameObject;
		m_UIGrid = m_Grid.GetComponent<UIGrid>();
		scroll = transform.FindChild("Panel/FriendList").GetComponent<UIScrollView>();
		
		levelSelection=GameObject.Find("Root").GetComponent<LevelSelectionScript>();
    }

    void Start()
    {
        gameObject.SetActive(false);
    }
	
	void ButtonAddList(GameObject button)
    {
		if (!elSingleton<elNetManager>.Instance.IsReachable())
		{
			return;
		}
		
		// Requests are ignored while the shared message box is open.
		if(levelSelection && levelSelection.dlgBox && levelSelection.dlgBox.IsShow())
			return;
		
		elSingleton<elNetManager>.Instance.m_PacketHandler_Game.Packet_FriendAddListSend();
    }
	
	void ButtonTiliAll(GameObject button)
    {
		if (!elSingleton<elNetManager>.Instance.IsReachable())
		{
			return;
		}
		
		if(levelSelection && levelSelection.dlgBox && levelSelection.dlgBox.IsShow())
			return;
		
		// Gifting is allowed only in the normal list state.
		if(m_IsFriendState!=0)
			return;
		
		EVVONIANet.Packet_Friend_Give_CS cs = new EVVONIANet.Packet_Friend_Give_CS();
		cs.m_guid = elSingleton<Player>.Instance.GetGuid();
		
		int count=0;
		for(int i = 0; i < m_Grid.transform.childCount; ++i)
		{
			// At most MAX_GIVE friends go into one packet; the rest are left for a later press.
			if(count>=EVVONIANet.Packet_Friend_Give_CS.MAX_GIVE)
				break;
			
			FriendBox fb = m_Grid.transform.GetChild(i).GetComponent<FriendBox>();
			// Friends already gifted today are left out.
			int given = 0;
			if(elGameConfig.Get("FriendTili" + fb.D_guid, ref given))
				continue;
			// The friend is marked as gifted and its button hidden before the packet is sent, so a
			// later press skips it.
			fb.m_ButtonTili.SetActive(false);
			elGameConfig.Set("FriendTili" + fb.D_guid,1);	
			
			cs.m_giveInfo[count].m_friendGuid = fb.D_guid;
			cs.m_giveInfo[count].m_itemType = (byte)EVVONIACommon.MyItemElementType.MIET_HEART;
			cs.m_giveInfo[count].m_itemNum = 1;
			++count;
		}
		// When no friend is left to gift, nothing is sent.
		if(count<=0)
			return;
		
		cs.m_giveInfoNum = (byte)count;
        elSingleton<elNetManager>.Instance.Send(cs.PacketToByte(), false, false, false, false);
    }
	
	void ButtonDeleteList(GameObject button)
    {
		// From the normal state, a press switches every cell to its delete button and redraws the
		// window. From state 1 or 2, it returns to state 0 and asks the server for the list again,
		// which SetData then rebuilds.
		if (m_IsFriendState == 0)
        {
            m_IsFriendState = 2;
			for(int i = 0; i < m_Grid.transform.childCount; ++i)
			{	
				FriendBox fb = m_Grid.transform.GetChild(i).GetComponent<FriendBox>();
				fb.m_ButtonAdd.SetActive(false);
				fb.m_ButtonDel.SetActive(true);
				fb.m_ButtonTili.SetActive(false);
			}
            Show(true);
        }
		else if (m_IsFriendState == 2)
		{
			// Offline, the press is ignored and the state is kept.
			if (!elSingleton<elNetManager>.Instance.IsReachable())
			{
				return;
			}
			
			m_IsFriendState = 0;
            elSingleton<elNetManager>.Instance.m_PacketHandler_Game.Packet_RequestFriendDataSend();
		}
		else if (m_IsFriendState == 1)
        {
			if (!elSingleton<elNetManager>.Instance.IsReachable())
			{
				return;
			}
			
            m_IsFriendState = 0;
            elSingleton<elNetManager>.Instance.m_PacketHandler_Game.Packet_RequestFriendDataSend();
        }
    }

    void ButtonNo(GameObject button)
    {
        if (SoundManager.soundOn)
            GameObject.Find("soundClick").audio.Play();

		Show(false);
    }
	
	
	
    // Update is called once per frame
    void Update()
    {
	
    }

    public void Show(bool show)
    {
        if (show)
        {
            // Give-all is offered only in state 0.
            ButtonAll.SetActive(m_IsFriendState == 0);
			
            if (m_IsFriendState == 0)
            {
                m_button1.SetActive(true);
                m_button2.SetActive(true);
				m_List.SetActive(false);
                m_Del.SetActive(true);
				m_FriendNote.SetActive(true);
				m_AddNote.SetActive(false);
            }
            else if (m_IsFriendState == 1)
            {
				m_button1.SetActive(false);
                m_button2.SetActive(true);
				m_List.SetActive(true);
                m_Del.SetActive(false);
				m_FriendNote.SetActive(false);
                m_AddNote.SetActive(true);
            }
			else if (m_IsFriendState == 2)
			{
				m_button1.SetActive(false);
                m_button2.SetActive(true);
				m_List.SetActive(true);
                m_Del.SetActive(false);
				m_FriendNote.SetActive(true);
                m_AddNote.SetActive(false);
			}
			
            if (!IsShow())
            {
                gameObject.SetActive(show);
                transform.FindChild("Panel").animation.Play("chuangkou_xialuo");
				transform.FindChild("PanelBack").animation.Play("tanchuang_back");
            }
			
			UpdateGrid();
        }
        else
        {
            if (IsShow())
            {
				// Closing sends every cell to the grave and then destroys the grave, so a reopened
				// window builds new cells.
				ResetCell();
				if(CellObjGrave != null)
				{
					for(int i=0; i<CellObjGrave.Count; ++i)
					{
						Destroy(CellObjGrave[i]);
					}
					CellObjGrave.Clear();
				}

                transform.FindChild("Panel").animation.Play("chuangkou_xiaoshi");
				transform.FindChild("PanelBack").animation.Play("tanchuang_backguan");
            }
        }
    }
	
	public void UpdateGrid()
	{
		for(int i=0; i<m_Grid.transform.childCount; ++i)
		{
			// Every cell is first put at the same local position; repositionNow then makes the
			// UIGrid lay them out again.
			m_Grid.transform.GetChild(i).transform.localPosition = Vector3.one;
		}
		m_UIGrid.enabled = true;
		m_UIGrid.repositionNow = true;
		scroll.UpdatePosition();
	}
	
	public bool IsShow()
    {
        return gameObject.activeSelf;
    }
	
	/// <summary>
	/// Clears the cells and sets the layout state that the next Show uses.
	/// </summary>
	public void Init(byte state)
	{
		ResetCell();
		m_IsFriendState = state;
	}
	
	/// <summary>
	/// Adds one cell for the given friend, reusing a pooled cell if one exists.
	/// </summary>
	public void SetAddData(int idx, ulong Guid, string name, byte constellation)
	{
		GameObject obj = CellReviveFromGrave();
		FriendBox box = obj.transform.GetComponent<FriendBox>();
		
		box.SetInfo(Guid, name, constellation);
	}
	
    public void SetData(byte[] pData)
    {
		EVVONIANet.Packet_Friend_List_SC pPacket = new EVVONIANet.Packet_Friend_List_SC();
		pPacket.ByteToPacket(pData);
		
		int Isload = 0;
		// When Get finds no DayGiveFriendTili entry, the entry is set and each listed friend's
		// FriendTili mark is deleted, so those friends can be gifted again.
		if (!elGameConfig.Get("DayGiveFriendTili", ref Isload))
        {
            elGameConfig.Set("DayGiveFriendTili", 1);
			for(int i = 0; i < pPacket.m_count; ++i)
			{
				elGameConfig.Delete("FriendTili" + pPacket.m_friendList[i].m_id);	
			}
        }
		
		// Old cells go to the grave first, so each friend in the packet ends up with exactly one
		// cell.
		ResetCell();
		for(int i=0; i<pPacket.m_count; ++i)
		{
			GameObject obj = CellReviveFromGrave();
			FriendBox box = obj.transform.GetComponent<FriendBox>();
			
			box.SetInfo(pPacket.m_friendList[i], m_IsFriendState);
		}

        Show(true);
    }
	
	void ResetCell()
	{
		if(!m_Grid)
			return;
	
		// Runs backward because each moved cell leaves the grid, which would shift the indices of
		// the children after it.
		for (int i = (m_Grid.transform.childCount - 1); i >= 0; --i)
        {
			CellDeadToGrave(m_Grid.transform.GetChild(i).gameObject);
        }
	}
	
	// 不用删除，放入墓地
	public void CellDeadToGrave(GameObject obj)
	{
		if(CellObjGrave == null)
			CellObjGrave = new List<GameObject>();
		
		// The cell is reparented two levels above the grid and moved 10000 units away, which
		// removes it from the grid's child count and from view.
		obj.transform.parent = m_Grid.transform.parent.parent;
		obj.transform.Translate(10000,10000,0);
		CellObjGrave.Add(obj);
	}
	
	// 从墓地中抽选一个可用的
	public GameObject CellReviveFromGrave()
	{
		// A new cell gets its button handlers wired once here; pooled cells keep theirs, so reuse
		// skips this step.
		if(CellObjGrave==null || CellObjGrave.Count<=0)
		{
			GameObject newCell = Instantiate( cellObj ) as GameObject;
            newCell.transform.parent = m_Grid.transform;
            newCell.transform.localPosition = Vector3.zero;
			newCell.transform.localScale =  Vector3.one;
			newCell.name="box";
			
			FriendBox friendbox = newCell.GetComponent<FriendBox>();		
            UIEventListener.Get(friendbox.m_ButtonTili).onClick = friendbox.ButtonTili;
            UIEventListener.Get(friendbox.m_ButtonAdd).onClick = friendbox.ButtonAdd;
            UIEventListener.Get(friendbox.m_ButtonDel).onClick = friendbox.ButtonDel;
		
            return newCell;
		}
		
		// The oldest pooled cell is reused and reset to the grid's origin and unit scale.
		GameObject obj = CellObjGrave[0];
		obj.transform.parent = m_Grid.transform;
        obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale =  Vector3.one;
		CellObjGrave.RemoveAt(0);
		return obj;
	}
	
	public void UpdateData(ulong guid)
	{
		for (int i = 0; i < m_Grid.transform.childCount; ++i)
        {
			GameObject obj = m_Grid.transform.GetChild(i).gameObject;
			FriendBox friendbox = obj.transform.GetComponent<FriendBox>();
			// Only the first cell with this guid is removed.
			if (friendbox.D_guid == guid)
            {
				CellDeadToGrave(obj);
				UpdateGrid();
				return;
            }
        }
	}
}
