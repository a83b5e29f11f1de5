/*
 * Shows a server mail list in a fixed set of rows and sends requests to receive or delete those
 * mails. Awake binds each MailUI to a row named box01, box02 and so on, and wires the row and
 * receive-all buttons. SetData decodes a list packet and fills the rows in packet order, so row i
 * holds mail i; DoReceive and ReceiveAll rely on this when they read ids back. Each request
 * carries the player's guid and is sent through elNetManager.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using EVVONIANet;
/// <summary>
/// Holds one row's widgets and the mail it shows. Because it is a struct kept in an array, it must
/// be changed through the array element, as DlgMail does; a copy in a local would update only the
/// copy.
/// </summary>
struct MailUI
{
	GameObject m_MainUI;
	UISprite m_touxiang;
	public GameObject m_jieshou;
	GameObject m_SpriteJieshou;
	GameObject m_SpriteShanchu;
	GameObject ex_prompt;
	UILabel m_text;
	UILabel m_number;
	UILabel m_Time;
	elMailInfo m_Info;
	public void Init(GameObject obj)
	{
		if(obj==null)
			return;
		m_MainUI=obj;
		m_touxiang=m_MainUI.transform.Find("touxiang").GetComponent<UISprite>();
		m_jieshou = m_MainUI.transform.Find("Button-jieshou").gameObject;
		m_SpriteJieshou=m_jieshou.transform.Find("jieshou").gameObject;
		m_SpriteShanchu=m_jieshou.transform.Find("shanchu").gameObject;
		m_text=m_MainUI.transform.Find("Label").GetComponent<UILabel>();
		m_number=m_MainUI.transform.Find("LabelCount").GetComponent<UILabel>();
		m_Time=m_MainUI.transform.Find("LabelTime").GetComponent<UILabel>();
		// Every row looks up the same prompt object, so each row's Show toggles it. After SetData,
		// the prompt ends up active only if at least one mail was shown.
		ex_prompt = GameObject.Find("ButtonMail/Sprite_exPrompt");
	}
	public void Show(bool show)
	{
		ex_prompt.SetActive(show);
		m_MainUI.SetActive(show);
	}
	public UInt16 GetMailId()
	{
		return m_Info.m_id;
	}
	public void SetInfo(elMailInfo info)
	{
		m_Info=info;
		// More than one attachment leaves the icon and count blank. Otherwise the first
		// attachment's icon and amount are shown.
		if(m_Info.m_attachCount>1)
		{
			m_touxiang.spriteName=String.Empty;
			m_number.text=String.Empty;
		}
		else
		{
			m_touxiang.spriteName=elSingleton<Player>.Instance.GetItemIcon(m_Info.m_attachId[0]);
			m_number.text=m_Info.m_attachNum[0].ToString();
		}
		if(m_Info.m_attachCount>0)
		{
			m_SpriteJieshou.SetActive(true);
			m_SpriteShanchu.SetActive(false);
		}
		else
		{
			m_SpriteJieshou.SetActive(false);
			m_SpriteShanchu.SetActive(true);
		}
		// The sender name is built from the char array and followed by the SendMail text. The
		// first attachment's item name is appended only when its id falls inside ItemName.
		string name = new string(m_Info.m_sender);
		string tip=name+LanguageManager.SendMail;
		if(m_Info.m_attachId.Length>0)
		{
			if(LanguageManager.ItemName.Length>m_Info.m_attachId[0])
				tip+=LanguageManager.ItemName[m_Info.m_attachId[0]];
		}
		m_text.text=tip;
		// m_expire_time is divided as seconds. For example, 90000 gives 1500 minutes, which is 1
		// day and 1 hour and is shown as days; 7200 gives 0 days and 2 hours and is shown as
		// hours. Whole days take priority and leftover hours are dropped.
		ulong minutes = m_Info.m_expire_time/60;
		ulong hours=minutes/60%24;
		ulong days=minutes/60/24;
		string str="";
		if (days>0)
			str=days.ToString()+LanguageManager.tian;
		else
			str=hours+LanguageManager.shi;
		m_Time.text=str;
	}
	public void Delete()
	{
		ushort[] list=new ushort[1];
		list[0]=m_Info.m_id;
		Packet_Mail_Del_CS cs = new Packet_Mail_Del_CS ();
		cs.m_guid = elSingleton<Player>.Instance.GetGuid();
		cs.m_mailNum = 1;
		// The single id is copied into the packet's own m_mailId array, and m_mailNum says how
		// many of its entries are used.
		Array.Copy (list, cs.m_mailId, list.Length);
		elSingleton<elNetManager>.Instance.Send(cs.PacketToByte(), false, true, false, false);
	}
	public void Receive()
	{
		ushort[] list=new ushort[1];
		list[0]=m_Info.m_id;
		Packet_Mail_Receive_CS cs = new Packet_Mail_Receive_CS ();
		cs.m_guid = elSingleton<Player>.Instance.GetGuid();
		cs.m_mailNum = 1;
		Array.Copy (list, cs.m_mailId, list.Length);
		elSingleton<elNetManager>.Instance.Send(cs.PacketToByte(), false, true, false, false);
	}
}
public class DlgMail : MonoBehaviour
{
	public int UICount;
	MailUI[] m_UIControl;
	int MailCount;
	// Use this for initialization
	void Awake()
	{
		m_UIControl=new MailUI[UICount];
		for(int i=0;i<UICount;i++)
		{
			String str;
			if(i<9)
			{
				// Numbers below 10 get a leading zero, so i = 0 finds box01, i = 8 finds box09 and
				// i = 9 finds box10. These are the names DoReceive parses.
				str="Panel/GameObject/List/Grid/box"+"0"+(i+1).ToString();
			}
			else
			{
				str="Panel/GameObject/List/Grid/box"+(i+1).ToString();
			}
			m_UIControl[i].Init(this.transform.Find(str).gameObject);
			UIEventListener.Get(m_UIControl[i].m_jieshou).onClick = DoReceive;
		}
		UIEventListener.Get(this.transform.Find("Panel/GameObject/Button-JieShou").gameObject).onClick =ReceiveAll;
		UIEventListener.Get(this.transform.Find("Panel/Button-close").gameObject).onClick=ButtonNo;
	}
	void Start () 
	{
		for(int i=0;i<UICount;i++)
		{
			m_UIControl[i].Show(false);
		}
		gameObject.SetActive(false);
	}
	void ButtonNo(GameObject button)
	{
		if (SoundManager.soundOn)
			GameObject.Find("soundClick").audio.Play();
		Show(false);
	}
	// Update is called once per frame
	void Update () 
	{
		
	}
	void DoReceive(GameObject obj)
	{
		string str=obj.transform.parent.transform.name;
		// The button's parent is the row. Dropping the first three characters of its name leaves
		// the number, so box07 gives 7 and row index 6.
		int index=int.Parse(str.Remove(0,3));
		m_UIControl[index-1].Receive();
	}
	void DoDelete(GameObject obj)
	{
		string str=obj.transform.parent.transform.name;
		int index=int.Parse(str.Remove(0,3));
		m_UIControl[index-1].Delete();
	}

	public void Show(bool show)
	{
		if(show==true)
		{
			if(IsShow()==false)
			{
				this.gameObject.SetActive(true);
				this.transform.Find("Panel").animation.Play("chuangkou_xialuo");
				this.transform.Find("PanelBack").animation.Play("tanchuang_back");
			}
		}
		else
		{
			if(IsShow())
			{
				this.transform.Find("Panel").animation.Play("chuangkou_xiaoshi");
				this.transform.Find("PanelBack").animation.Play("tanchuang_backguan");
			}
		}
	}
	public bool IsShow()
	{
		return this.gameObject.activeSelf;
	}
	public void SetData(byte[] pData)
	{
		Packet_Mail_List_SC scData = new Packet_Mail_List_SC ();
		scData.ByteToPacket (pData);
		// MailCount keeps the full count from the packet, which may exceed UICount. All rows are
		// hidden first so that rows from a longer earlier list do not stay visible.
		MailCount=scData.m_count;
		for(int j=0;j<UICount;j++)
		{
			m_UIControl[j].Show(false);
		}
		for(int i=0;i<UICount;i++)
		{
			if(i>=scData.m_count)
				continue;
			m_UIControl[i].Show(true);
			m_UIControl[i].SetInfo(scData.m_mailList[i]);
		}
	}
	public void ReceiveAll(GameObject obj)
	{
		// Only the mails shown in the rows are known, so the list holds at most UICount ids.
		ushort[] list=new ushort[Math.Min(MailCount, UICount)];
		// Ids are read from row 0 onward, in packet order. For example, with MailCount 12 and
		// UICount 10, the request carries the ids of rows 0 to 9.
		for(int i=0;i<list.Length;i++)
		{
			list[i]=m_UIControl[i].GetMailId();
		}
		Packet_Mail_Receive_CS cs = new Packet_Mail_Receive_CS ();
		cs.m_guid = elSingleton<Player>.Instance.GetGuid();
		cs.m_mailNum = (byte)list.Length;
		Array.Copy (list, cs.m_mailId, list.Length);
		elSingleton<elNetManager>.Instance.Send(cs.PacketToByte(), false, true, false, false);
	}
	public void DeleteAll(GameObject obj)
	{
		ushort[] list=new ushort[Math.Min(MailCount, UICount)];
		for(int i=0;i<list.Length;i++)
		{
			list[i]=m_UIControl[i].GetMailId();
		}
		Packet_Mail_Del_CS cs = new Packet_Mail_Del_CS ();
		cs.m_guid = elSingleton<Player>.Instance.GetGuid();
		cs.m_mailNum = (byte)list.Length;
		Array.Copy (list, cs.m_mailId, list.Length);
		elSingleton<elNetManager>.Instance.Send(cs.PacketToByte(), false, true, false, false);
	}
}
