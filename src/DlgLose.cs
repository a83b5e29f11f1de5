/*
 * Offers two item bundles for gems in a pop-up. SetItem parses two description strings into the
 * six LoseItem slots and into the old and new prices shown on the left and right buttons. A button
 * press sends a purchase request if the player has enough gems. ItemConvertL or ItemConvertR then
 * adds that bundle's items to the player and hides its button. Closing or calling ResetItem shows
 * both buttons again.
 */
using UnityEngine;

public class DlgLose : MonoBehaviour
{
    private GameObject m_ButtonLeft = null;
    private GameObject m_ButtonRight = null;
    /// <summary>
    /// Replaced in Awake with six slots: 0 to 2 form the left bundle and 3 to 5 the right.
    /// </summary>
    public LoseItem[] m_Item ;
    private UILabel m_LeftOld = null;
    private UILabel m_LeftNew = null;
    private UILabel m_RightOld = null;
    private UILabel m_RightNew = null;
    /// <summary>
    /// The gem prices charged, taken from the new price that SetItem parses.
    /// </summary>
    private int m_leftJiage;
    private int m_RightJiage;
	
    void Awake()
    {
        m_ButtonLeft = transform.FindChild("Panel/ButtonLeft").gameObject;
        UIEventListener.Get(m_ButtonLeft).onClick = DoButtonLR;
        m_ButtonRight = transform.FindChild("Panel/ButtonRight").gameObject;
        UIEventListener.Get(m_ButtonRight).onClick = DoButtonLR;

        m_Item = new LoseItem[6];
        for (int i = 0; i < m_Item.Length; ++i)
        {
            m_Item[i].Init(transform.FindChild("Panel/item" + (i + 1)).gameObject);
        }
		m_LeftOld=m_ButtonLeft.transform.FindChild("LabelOld").GetComponent<UILabel>();
		m_RightOld=m_ButtonRight.transform.FindChild("LabelOld").GetComponent<UILabel>();
		m_LeftNew=m_ButtonLeft.transform.FindChild("LabelNew").GetComponent<UILabel>();
		m_RightNew=m_ButtonRight.transform.FindChild("LabelNew").GetComponent<UILabel>();
    }

    void Start()
    {
        gameObject.SetActive(false);
    }

    public void ResetItem()
    {
        for (int lp = 0; lp < m_Item.Length; ++lp)
        {
            m_Item[lp].Reset();
        }
		m_ButtonLeft.SetActive(true);
		m_ButtonRight.SetActive(true);
    }

    public void DoButtonLR(GameObject obj)
    {
        // The buttons are told apart by name, so the two must have different names.
        if (obj.name == m_ButtonLeft.name)
        {
            // The request carries 2, the side (1 for left, 2 for right) and the price; nothing is
            // sent when AmpleGem refuses.
            if(elSingleton<Player>.Instance.AmpleGem(m_leftJiage))
              elSingleton<elNetManager>.Instance.m_PacketHandler_Purchase.Packet_ItemConvertSend(2, 1,m_leftJiage);
        }
        else if (obj.name == m_ButtonRight.name)
        {
          if(elSingleton<Player>.Instance.AmpleGem(m_RightJiage))
          {
            elSingleton<elNetManager>.Instance.m_PacketHandler_Purchase.Packet_ItemConvertSend(2, 2, m_RightJiage);
          }
        }
    }

    //购买左2礼包
    public void ItemConvertL(int _leftJiage)
    {
        for (int i = 0; i < 3; i++)
            elSingleton<Player>.Instance.AddItemCount(m_Item[i].m_data.ItemId, (uint)m_Item[i].m_data.ItemCount, true);
      
        GameObject root = GameObject.Find("Root");
        // The success message appears only in GameScene.
        if (root != null && Application.loadedLevelName == "GameScene")
            root.transform.GetComponent<InGameManager>().dlgBox.Show(true, LanguageManager.BuySucc);

        // Hiding the button blocks a second purchase until ResetItem or closing shows it again.
        m_ButtonLeft.SetActive(false);
    }

    //购买右一礼包
    public void ItemConvertR(int _RightJiage)
    {
        for (int j = 3; j < 6; j++)
            elSingleton<Player>.Instance.AddItemCount(m_Item[j].m_data.ItemId, (uint)m_Item[j].m_data.ItemCount, true);

        GameObject root = GameObject.Find("Root");
        if (root != null && Application.loadedLevelName == "GameScene")
            root.transform.GetComponent<InGameManager>().dlgBox.Show(true, LanguageManager.BuySucc);

        m_ButtonRight.SetActive(false);
    }

    public void SetItem(string[] str)
    {
        ResetItem();

        char[] split1 = { ';' };
        char[] split2 = { ',' };

        // Each string has four parts separated by semicolons, and each part holds two numbers
        // separated by a comma. For example, 101,2;102,1;103,5;60,30 gives items 101 x2, 102 x1
        // and 103 x5, shows 60 as the old price and 30 as the new one, and charges 30. A string
        // that is too short or not numeric makes the indexing or int.Parse throw.
        for (int i = 0; i < 2; i++)
        {
            string[] temp = str[i].Split(split1);

            for (int j = 0; j < 3; j++)
            {
                string[] temp2 = temp[j].Split(split2);

                StrItem item = new StrItem();
                int itemId = int.Parse(temp2[0]);
                int count = int.Parse(temp2[1]);
                item.Init(itemId, count, 0);

                m_Item[j + i * 3].SetItem(item);
            }

            string[] temp3 = temp[3].Split(split2);
            int oldNum = int.Parse(temp3[0]);
            int newNum = int.Parse(temp3[1]);
			if(i==0)
			{
				m_LeftOld.text = oldNum.ToString();
				m_LeftNew.text = newNum.ToString();
                m_leftJiage = newNum;
            }
			else
			{
				m_RightOld.text = oldNum.ToString();
				m_RightNew.text = newNum.ToString();
                m_RightJiage = newNum;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
	
    public void Show(bool show)
    {
        if (show)
        {
            if (!IsShow())
            {
                gameObject.SetActive(show);
                transform.FindChild("Panel").animation.Play("tanchuang");
                transform.FindChild("PanelBack").animation.Play("tanchuang_back");
            }
        }
        else
        {
            if (IsShow())
            {
				// Closing shows both buttons again for the next offer.
				if(m_ButtonLeft)
					m_ButtonLeft.SetActive(true);
				if(m_ButtonRight)
                	m_ButtonRight.SetActive(true);
                transform.FindChild("Panel").animation.Play("tanchuang_guanbi");
                transform.FindChild("PanelBack").animation.Play("tanchuang_backguan");
            }
        }
    }
	
	public bool IsShow()
    {
        return gameObject.activeSelf;
    }
}
