/*
 * Runs a settings popup that shows the player's head sprite, name, guid and version, and toggles
 * music and sound. Awake caches the widgets and fills the texts once. Each music or sound click
 * flips the SoundManager flag, redraws its two indicator objects and saves the setting. Show(true)
 * redraws and saves both settings on every call, and plays the opening animation only when the
 * dialog was hidden.
 */
using System;
using UnityEngine;

public class DlgSetting : MonoBehaviour
{
	UISprite m_head;
	UILabel m_Id;
	UILabel m_Name;
	GameObject m_ReName;
	GameObject m_ButtonMusic;
	GameObject m_ButtonSound;
	GameObject m_ButtonWake;
	Animation m_Panel;
	GameObject m_musicBack;
	GameObject m_musicCheck;
	GameObject m_SoundBack;
	GameObject m_SoundCheck;
	void Awake()
	{
		m_head=this.transform.Find("Panel/Head/headsprite").GetComponent<UISprite>();
		// The head sprite is set only when the widget exists, HeadName is loaded and the
		// constellation index falls inside it; otherwise the prefab's sprite stays.
		if(m_head&&elSingleton<DataBaseManager>.Instance.HeadName!=null&&elSingleton<Player>.Instance.m_constellation<elSingleton<DataBaseManager>.Instance.HeadName.Length)
		m_head.spriteName=elSingleton<DataBaseManager>.Instance.HeadName[elSingleton<Player>.Instance.m_constellation];
		m_Name=this.transform.Find("Panel/account/name").GetComponent<UILabel>();
		if(m_Name)
		{
			m_Name.text=elSingleton<Player>.Instance.getName();
		}
		m_Id=this.transform.Find("Panel/account/ID").GetComponent<UILabel>();
		if(m_Id)
		{
			m_Id.text=elSingleton<Player>.Instance.GetGuid().ToString();
		}
		m_ButtonMusic=this.transform.Find("Panel/music").gameObject;
		UIEventListener.Get(m_ButtonMusic).onClick = DoButtonMusic;
		m_ButtonSound=this.transform.Find("Panel/sound").gameObject;
		UIEventListener.Get(m_ButtonSound).onClick = DoButtonSound;
		m_ButtonWake=this.transform.Find("Panel/wake").gameObject;
		UIEventListener.Get(m_ButtonWake).onClick = DoButtonWake;
		m_musicBack=m_ButtonMusic.transform.Find("Background").gameObject;
		m_musicCheck=m_ButtonMusic.transform.Find("Checkmark").gameObject;
		m_SoundBack=m_ButtonSound.transform.Find("Background").gameObject;
		m_SoundCheck=m_ButtonSound.transform.Find("Checkmark").gameObject;
		UIEventListener.Get(this.transform.Find("Panel/Button-close").gameObject).onClick=ButtonNo;
		UILabel version=this.transform.Find("Panel/Version1/Labelversion").GetComponent<UILabel>();
		if(version)
		version.text=elPlatformConfig.Version;
		UILabel version2=this.transform.Find("Panel/Version2/Labelversion").GetComponent<UILabel>();
		if(version2)
			version2.text=elPlatformConfig.Version;
		m_Panel=this.transform.Find("Panel").animation;
	}
	void UpdateMusic()
	{	
		// Background is active while the setting is on and Checkmark while it is off, so exactly
		// one of the two shows.
		m_musicBack.SetActive(SoundManager.musicOn);
		m_musicCheck.SetActive(!SoundManager.musicOn);
		elSingleton<SoundManager>.Instance.SaveMusic();
	}
	
	void UpdateSound()
	{
		m_SoundBack.SetActive(SoundManager.soundOn);
		m_SoundCheck.SetActive(!SoundManager.soundOn);
		elSingleton<SoundManager>.Instance.SaveSound();
	}
	// Use this for initialization
	void Start () 
	{
		gameObject.SetActive(false);
	}
	
	void DoButtonRename(GameObject obj)
	{
		
	}
	void DoButtonMusic(GameObject obj)
	{
		SoundManager.musicOn=!SoundManager.musicOn;
		UpdateMusic();
	}
	void DoButtonSound(GameObject obj)
	{
		SoundManager.soundOn=!SoundManager.soundOn;
		UpdateSound();
	}
	void DoButtonWake(GameObject obj)
	{
		
	}
	void DoButtonClose(GameObject obj)
	{
		Show(false);
	}
	void ButtonNo(GameObject button)
	{
		// The click sound is found by object name on each press and played only while sound is on.
		if (SoundManager.soundOn)
			GameObject.Find("soundClick").audio.Play();
		Show(false);
	}
	public void Show(bool show)
	{
		if(show==true)
		{
			UpdateMusic();
			UpdateSound();
			if(IsShow()==false)
			{
				this.gameObject.SetActive(true);
				m_Panel.Play("tanchuang");
			}
		}
		else
		{
			if(IsShow())
			{
				// Only the closing animation plays. This method does not deactivate the object, so
				// IsShow stays true afterwards.
				m_Panel.Play("tanchuang_guanbi");
			}
			
		}
		
	}
	public bool IsShow()
	{
		return this.gameObject.activeSelf;
	}
	// Update is called once per frame
	void Update () 
	{
		
	}
	
}
