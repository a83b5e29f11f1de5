/*
 * Drives one item slot. Init caches the slot's bubble, icon and count widgets, and SetItem fills
 * them from a StrItem and shows the slot. Reset and Show(false) clear the icon, the count and the
 * stored data, then hide the slot.
 */
using System;
using UnityEngine;
public struct LoseItem
{
	public GameObject m_MainUI;
	public UISprite m_qipao;
	public UISprite m_Item;
	public UILabel m_Num;
	public StrItem m_data;
	public void Init(GameObject obj)
	{
		if(obj==null)
			return;
		m_MainUI=obj;
		m_qipao = m_MainUI.transform.Find("Sprite-qipao").GetComponent<UISprite>();
		m_Item=m_MainUI.transform.Find("Sprite-item0").GetComponent<UISprite>();
		m_Num=m_MainUI.transform.Find("Label-num0").GetComponent<UILabel>();
	}
	public void SetItem(StrItem item)
	{
		m_data = item;
		// A zero count stores the item but leaves the widgets and visibility as they were.
		if(item.ItemCount==0)
			return;
		m_Item.spriteName=elSingleton<Player>.Instance.GetItemIcon(item.ItemId);
		m_Num.text=item.ItemCount.ToString();
		Show(true);
	}
	public void Reset()
	{
		m_Item.spriteName=String.Empty;
		m_Num.text=String.Empty;
		m_data.Reset();
		Show(false);
	}
	public void Show(bool show)
	{
		if(show==false)
		{
			m_Item.spriteName=String.Empty;
			m_Num.text=String.Empty;
			m_data.Reset();
		}
		if(m_MainUI)
			m_MainUI.SetActive(show);
	}
}
