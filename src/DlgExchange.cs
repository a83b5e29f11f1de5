/*
 * Drives an exchange window in which items are traded for an amount of another item type. SetData
 * decodes a store packet into a 12-slot table indexed by cost type and fills the visible ChangeObj
 * rows from it. It then calls UpdateHave, which lights the store button's prompt when any entry is
 * affordable. Pressing a row's exchange button checks the player's count again and sends an
 * apply-voucher request. UpdateData refreshes the have/need counts later.
 */
using UnityEngine;

public class DlgExchange : MonoBehaviour
{
    /// <summary>
    /// Number of rows, named obj_exchange01 upward under Panel; Awake builds one ChangeObj per row.
    /// </summary>
    public int ChangeObjCount = 0;
    private ChangeObj[] m_ChangeObj = null;
	Animation Panel;
	Animation PanelBack;
	EVVONIANet.elItemStoreInfo[] m_itemStore = null;
	GameObject ex_prompt = null;//商店提示

    void Awake()
    {
        GameObject buttonClose = transform.FindChild("Panel/Button-close").gameObject;
        UIEventListener.Get(buttonClose).onClick = DoButtonClose;
		ex_prompt=GameObject.Find("ButtonExchange/Sprite_exPrompt");
		
		Panel= transform.FindChild("Panel").animation;
		PanelBack= transform.FindChild("PanelBack").animation;

        // ChangeObj is a struct, so m_ChangeObj[i].Init fills the array element itself rather than
        // a copy.
        m_ChangeObj = new ChangeObj[ChangeObjCount];
        string objData = string.Empty;
        for (int i = 0; i < ChangeObjCount; ++i)
        {
            objData = "Panel/obj_exchange" + (i + 1).ToString("00");
            m_ChangeObj[i].Init(transform.FindChild(objData).gameObject);
            UIEventListener.Get(m_ChangeObj[i].m_Exchange).onClick = DoButtonExchange;
        }
    }

    void Start()
    {
        for (int i = 0; i < ChangeObjCount; ++i)
        {
            m_ChangeObj[i].Show(false);
        }
		// The prompt starts hidden, with its parent's animation off, until UpdateHave finds an
		// affordable entry.
		ex_prompt.SetActive(false);
		ex_prompt.transform.parent.animation.enabled=false;
        gameObject.SetActive(false);
    }

    void DoButtonClose(GameObject obj)
    {
        Show(false);
    }

    void DoButtonExchange(GameObject obj)
    {
		// The row's number follows the 12-character prefix obj_exchange. For example,
		// obj_exchange03 leaves 03, which parses to 3, and subtracting one gives slot 2.
		int num=int.Parse(obj.transform.parent.transform.name.Remove(0, 12))-1;
		if(num<0 || num>=ChangeObjCount)
			return;

		// 数量不够
		if(elSingleton<Player>.Instance.GetItemCount(m_itemStore[num].m_expendType)<m_itemStore[num].m_expendValue)
		{
			// The not-enough message appears only in the Mapscena level; elsewhere the press is
			// dropped without feedback.
			if(Application.loadedLevelName == "Mapscena")
			{
                LevelSelectionScript lss = GameObject.Find("Root").GetComponent<LevelSelectionScript>();
                lss.dlgBox.Show(true, LanguageManager.lackitem, null, null, true, false);
			}
			return;
		}
		
		EVVONIANet.Packet_ApplyVoucher_CS cs = new EVVONIANet.Packet_ApplyVoucher_CS();
        cs.m_guid = elSingleton<Player>.Instance.GetGuid();
		cs.m_elementType = m_itemStore[num].m_expendType;
		cs.m_elementNum = m_itemStore[num].m_expendValue;
		cs.m_itemType = m_itemStore[num].m_itemId;
		cs.m_itemNum = (ushort)m_itemStore[num].m_stackCount;
        elSingleton<elNetManager>.Instance.Send(cs.PacketToByte(), false, false, false, false);
    }

    public void SetData(byte[] pData)
    {
		EVVONIANet.Packet_Item_Store_SC pPacket = new EVVONIANet.Packet_Item_Store_SC();
		pPacket.ByteToPacket(pData);
		
		// A fresh table is built on every call, so entries from an earlier packet do not survive.
		m_itemStore = new EVVONIANet.elItemStoreInfo[12];
		
		for(int i=0; i<pPacket.m_dataNum; ++i)
		{
			if(pPacket.m_itemStore[i].m_IsShow != 2)
			    continue;
			
			// The slot comes from the cost type, so a cost type of 23 lands in slot 3. Types below
			// 20 or above 31 are dropped, and a later entry with the same type overwrites an
			// earlier one.
			int index = pPacket.m_itemStore[i].m_expendType - 20;
			if(index >=0 && index<12)
			{
				m_itemStore[index] = pPacket.m_itemStore[i];
			}
		}
		
		// Every row is hidden first, so slots missing from this packet do not keep old content.
		for (int i=0; i<ChangeObjCount; ++i)
        {
            m_ChangeObj[i].Show(false);
        }

        // Each slot set above shows its entry; the others stay hidden.
        for(int i=0; i<ChangeObjCount && i<m_itemStore.Length; ++i)
        {
			if(m_itemStore[i].m_IsShow == 2)
				m_ChangeObj[i].SetData(m_itemStore[i]);
        }
		
		UpdateHave();
    }
	
	/// <summary>
	/// Turns on the store button's prompt and its animation if any entry is affordable; empty
	/// slots are passed over.
	/// </summary>
	public void UpdateHave()
	{
		// Nothing happens until Awake has found the prompt and SetData has built the table.
		if(ex_prompt==null || m_itemStore==null)
			return;
		ex_prompt.SetActive(false);
		ex_prompt.transform.parent.animation.enabled=false;
		
		// The scan stops at the first affordable entry; when none is affordable, the prompt stays
		// off.
		for(int i=0; i<m_itemStore.Length; ++i)
		{
			if(m_itemStore[i].m_IsShow == 2 && elSingleton<Player>.Instance.GetItemCount(m_itemStore[i].m_expendType) >= m_itemStore[i].m_expendValue)
			{
				ex_prompt.SetActive(true);
				ex_prompt.transform.parent.animation.enabled=true;
				return;
			}
		}
	}

    public void UpdateData()
    {
        // Refreshes each row up to the shorter of the two arrays, including hidden rows.
        for (int i = 0; i < m_ChangeObj.Length; ++i)
        {
            if (i >= m_itemStore.Length)
                break;
            m_ChangeObj[i].UpdateData(m_itemStore[i]);
        }
		
		UpdateHave();
    }

    public void Show(bool show)
    {
        if (show)
        {
            // These guards stop a repeated call from replaying the open or close animation.
            if (!IsShow())
            {
                gameObject.SetActive(show);
                transform.FindChild("Panel").animation.Play("chuangkou_xialuo");
				transform.FindChild("PanelBack").animation.Play("tanchuang_back");
            }
        }
        else
        {
            if (IsShow())
            {
                transform.FindChild("Panel").animation.Play("chuangkou_xiaoshi");
				transform.FindChild("PanelBack").animation.Play("tanchuang_backguan");
            }
        }
    }
	
	public bool IsShow()
    {
        return gameObject.activeSelf;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

/// <summary>
/// Holds one exchange row's widgets. Init must run first, because the other methods use the
/// references it caches.
/// </summary>
struct ChangeObj
{
	private GameObject m_MainUI;
	
	private UISprite FragmentSprite;	// 图片, Button上
	private UILabel m_Numlabel;		// 显示消耗(xx/xx)
	private UILabel m_AwardLabel;	// 显示获得
	
	private GameObject buttonSprite1;
	private GameObject buttonSprite2;
	
	public GameObject m_Exchange;
	
	public void Init(GameObject MainUI)
	{
		// With no row object, every field keeps its default and Show does nothing.
		if(!MainUI)
			return;
		
		m_MainUI = MainUI;
        FragmentSprite = m_MainUI.transform.FindChild("obj_award/icon").gameObject.GetComponent<UISprite>();
		m_Numlabel = m_MainUI.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        m_AwardLabel = m_MainUI.transform.FindChild("obj_award/Label").gameObject.GetComponent<UILabel>();
        m_Exchange = m_MainUI.transform.FindChild("Button_exchange").gameObject;
		buttonSprite1 = m_MainUI.transform.FindChild("Button_exchange/Background01").gameObject;
        buttonSprite2 = m_MainUI.transform.FindChild("Button_exchange/Background02").gameObject;
	}

    public void SetData(EVVONIANet.elItemStoreInfo data)
    {
        FragmentSprite.spriteName = elSingleton<Player>.Instance.GetItemIcon(data.m_itemId);
        m_AwardLabel.text = LanguageManager.awardtext + data.m_stackCount.ToString();
        UpdateData(data);
        Show(true);
    }

	public void UpdateData(EVVONIANet.elItemStoreInfo data)
	{
		// Shows have/need: holding 3 of 5 needed gives 3/5 with Background01 active, while holding
		// 5 or more switches to Background02.
		m_Numlabel.text = elSingleton<Player>.Instance.GetItemCount(data.m_expendType).ToString() + "/" + data.m_expendValue.ToString();
		
		if (elSingleton<Player>.Instance.GetItemCount(data.m_expendType)>=data.m_expendValue)
		{
            if (buttonSprite1)
                buttonSprite1.SetActive(false);

            if (buttonSprite2)
                buttonSprite2.SetActive(true);
		}
        else
        {
            if (buttonSprite1)
                buttonSprite1.SetActive(true);

            if (buttonSprite2)
                buttonSprite2.SetActive(false);
        }
	}
	
	public void Show(bool show)
	{
		if(m_MainUI)
            m_MainUI.SetActive(show);
	}
}
