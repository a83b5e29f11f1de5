/*
 * Fills a popup with the player's constellation name and date, fixed category labels, a randomly
 * picked note and four rows of five stars. Awake caches the widgets, writes the texts and hides
 * every star, and Start then deactivates the object. Each Show(true) recomputes the stars from the
 * player's destiny values, while Show(false) and the close button only play the closing
 * animations.
 */
using UnityEngine;

public class DlgLuck : MonoBehaviour
{
	UILabel m_name;
	UILabel m_date;
	UILabel m_all;
	UILabel m_love;
	UILabel m_money;
	UILabel m_work;
	UILabel m_Note;
	UISprite[] m_AllStar;
	UISprite[] m_LoveStar;
	UISprite[] m_MoneyStar;
	UISprite[] m_WorkStar;
	// Use this for initialization
	void Start () 
	{
		gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	void Awake()
	{
		m_name=this.transform.Find("Panel/LabelName").GetComponent<UILabel>();
		m_date=this.transform.Find("Panel/LabelDate").GetComponent<UILabel>();
		m_all=this.transform.Find("Panel/LabelAllT").GetComponent<UILabel>();
		m_love=this.transform.Find("Panel/LabelLove").GetComponent<UILabel>();
		m_money=this.transform.Find("Panel/LabelMoney").GetComponent<UILabel>();
		m_work=this.transform.Find("Panel/LabelWork").GetComponent<UILabel>();
		m_Note=this.transform.Find("Panel/LabelNote").GetComponent<UILabel>();
		// Name and date are read once here, so a later change to m_constellation does not show
		// until a new Awake.
		m_name.text=LanguageManager.XingzuoName[elSingleton<Player>.Instance.m_constellation];
		m_date.text=LanguageManager.XingzuoData[elSingleton<Player>.Instance.m_constellation];
		m_all.text=LanguageManager.zongyunshi;
		m_love.text=LanguageManager.aiqing;
		m_money.text=LanguageManager.caiyun;
		m_work.text=LanguageManager.gongzuo;
		// Random.Range with int bounds excludes the maximum, so index is a valid slot. The note is
		// chosen once per Awake and stays the same across every later Show.
		int index = UnityEngine.Random.Range(0,LanguageManager.XingzuoYunShi.Length);
		m_Note.text=LanguageManager.XingzuoYunShi[index];
		UIEventListener.Get(this.transform.Find("Panel/Button-close").gameObject).onClick=ButtonNo;
		
		m_AllStar=new UISprite[5];
		m_LoveStar=new UISprite[5];
		m_MoneyStar=new UISprite[5];
		m_WorkStar=new UISprite[5];
		for(int i=0;i<5;i++)
		{
			// ToString("00") pads the number, so i = 0..4 looks up star01 to star05 under each
			// category node.
			m_AllStar[i]=this.transform.Find("Panel/All/star"+(i+1).ToString("00")+"/sprite_stra02").GetComponent<UISprite>();
			m_LoveStar[i]=this.transform.Find("Panel/Love/star"+(i+1).ToString("00")+"/sprite_stra02").GetComponent<UISprite>();
			m_MoneyStar[i]=this.transform.Find("Panel/Money/star"+(i+1).ToString("00")+"/sprite_stra02").GetComponent<UISprite>();
			m_WorkStar[i]=this.transform.Find("Panel/Work/star"+(i+1).ToString("00")+"/sprite_stra02").GetComponent<UISprite>();
			m_AllStar[i].enabled=false;
			m_LoveStar[i].enabled=false;
			m_MoneyStar[i].enabled=false;
			m_WorkStar[i].enabled=false;
		}
	}
	void ButtonNo(GameObject button)
	{
		if (SoundManager.soundOn)
			GameObject.Find("soundClick").audio.Play();
		Show(false);
	}
	public void Show(bool show)
	{
		if(show==true)
		{
			// Opening animations play only when the dialog was hidden, but the stars below are
			// recomputed on every call.
			if(IsShow()==false)
			{
				this.gameObject.SetActive(true);
				this.transform.Find("Panel").animation.Play("tanchuang");
				this.transform.Find("PanelBack").animation.Play("tanchuang_back");
			}
			// Integer division by 20 turns each value into a star count. For example, 73/20 = 3
			// lights stars 0 to 2, any value of 100 or more lights all five, and any value below
			// 20 lights none.
			int lLove = elSingleton<Player>.Instance.m_DestinyLove/20;
			int lMoney = elSingleton<Player>.Instance.m_DestinyMoney/20;
			int lWork = elSingleton<Player>.Instance.m_DestinyWork/20;
			int lAll = elSingleton<Player>.Instance.m_DestinyScore/20;
			for(int i=0;i<5;i++)
			{
				m_LoveStar[i].enabled = i<lLove;
				m_MoneyStar[i].enabled = i<lMoney;
				m_WorkStar[i].enabled = i<lWork;
				m_AllStar[i].enabled = i<lAll;
			}
		}
		else
		{
			if(IsShow())
			{
				// Only the closing animations play here. This method does not deactivate the
				// object, so IsShow keeps returning true.
				this.transform.Find("Panel").animation.Play("tanchuang_guanbi");
				this.transform.Find("PanelBack").animation.Play("tanchuang_backguan");
			}
		}

	}
	public bool IsShow()
	{
		return this.gameObject.activeSelf;
	}
}
