/*
 * Handles clicks on the item buttons and on the "ItemTIps" object, telling them apart by the
 * clicked object's own name. A button click hands the item number to InGameManager and then, by
 * the tool state that call leaves, shows the selection effect and a tip. It also dims the fight
 * background. Clicking "ItemTIps" cancels the active tool and restores the view. The shared state
 * is mana.m_PropToolsState.
 */
using UnityEngine;

public class PropEvent : MonoBehaviour
{
	public InGameManager mana;
	private GameObject background ;
	private Transform myTransform;
	
	GameObject btnShuffle;
	GameObject btnKillOne;
	GameObject btnSetSuper;
	GameObject btnSwitch;
	GameObject btnSwapSoFar;
	public ParticleSystem tubiao_dianji;
	private ParticleSystem tubiao_xuanzhong;
	
	private UITexture sprite_bg;
	
	private GameObject itemTips;
	private UISprite tips_icon;
	private UILabel tips_shuoming;
	
	void Awake(){
		
		mana = GameObject.Find("Root").GetComponent<InGameManager>();
		btnShuffle = GameObject.Find("ButtonItem01").gameObject;
		btnKillOne = GameObject.Find("ButtonItem02").gameObject;
		btnSetSuper = GameObject.Find("ButtonItem03").gameObject;
		btnSwitch = GameObject.Find("ButtonItem04").gameObject;
		btnSwapSoFar = GameObject.Find("ButtonItem05").gameObject;
		tubiao_dianji = GameObject.Find("tubiao_dianji").particleSystem;
		tubiao_xuanzhong = GameObject.Find("tubiao_xuanzhong_02").particleSystem;
		sprite_bg = GameObject.Find("Sprite_fight_ditu").GetComponent<UITexture>();
		
		itemTips = GameObject.Find("ItemTIps");
		tips_icon = itemTips.transform.Find("Sprite_icon").GetComponent<UISprite>();
		tips_shuoming = itemTips.transform.Find("Label_info").GetComponent<UILabel>();
	
	}
	
	// Use this for initialization
	void Start () {
		
	}

	public void ClickEff(){
		// Only the Switch, SwapSoFar and KillOne tools get the selection effect and tip. Other
		// states leave the view unchanged.
		if(mana.m_PropToolsState == PropToolsEnum.Switch || mana.m_PropToolsState == PropToolsEnum.SwapSoFar || mana.m_PropToolsState == PropToolsEnum.KillOne)
		{
			tubiao_xuanzhong.gameObject.SetActive(true);
			animation.Play("animaButtonHit");
			
			if(mana.m_PropToolsState == PropToolsEnum.Switch){
				tips_icon.spriteName = "item4";
				tips_shuoming.text = LanguageManager.SwitchText;
			}else if(mana.m_PropToolsState == PropToolsEnum.SwapSoFar){
				tips_icon.spriteName = "item5";
				tips_shuoming.text = LanguageManager.SwapSoFarText;
			}else if(mana.m_PropToolsState == PropToolsEnum.KillOne){
				tips_icon.spriteName = "item2";
				tips_shuoming.text = LanguageManager.KillOneText;
			}
			
			mana.ShowBackEff(true);
			mana.toolBar.animation.Play("itemChange");
			
			// Dims the background to 0.2 grey. The cancel branch in OnClick restores full white.
			sprite_bg.color = new Color(0.2f,0.2f,0.2f,1);
			
			tubiao_xuanzhong.Play();
		}
		
	}
	
	void OnClick(){
		
		if(name.Contains("ButtonItem")){
			// Remove(0, 10) drops the 10 characters of "ButtonItem", so "ButtonItem03" gives 3 and
			// DoButtonUseItem(2) receives a zero-based index.
			int itemindex = int.Parse(name.Remove(0,10));
			// The click effect moves to this button and plays only when no tool was active before
			// this click.
			if(mana.m_PropToolsState == PropToolsEnum.None)
			{
				tubiao_dianji.transform.localPosition = this.transform.localPosition;
				tubiao_dianji.Play();	
			}
			
			mana.DoButtonUseItem(itemindex-1);
			
			// Must come after DoButtonUseItem, since ClickEff reads the tool state that call
			// leaves.
			ClickEff();
		}
		
		if(name == "ItemTIps"){
			//如果翻了宝石的话
			if(mana.HaveTeachGem){
				return;
			}
			mana.m_PropToolsState = PropToolsEnum.None;
			
			tubiao_xuanzhong.gameObject.SetActive(false);
			sprite_bg.color = new Color(1,1,1,1);
			
			mana.toolBar.animation.Play("itemChange02");
			mana.ShowBackEff(false);
			
			// The tip icon "item2" is the one ClickEff sets for KillOne. Only then is the object
			// "Grid/miaozhunjing(Clone)" destroyed.
			if(tips_icon.spriteName == "item2"){
				GameObject missile = GameObject.Find("Grid/miaozhunjing(Clone)");
				Destroy(missile);
			}
		}
		
		// Runs after both branches for any clicked object, passing that object's name while the
		// Switch tool is active.
		if(mana.m_PropToolsState == PropToolsEnum.Switch ){
			
			mana.DoPropSwitchTo(name);
			
		}
	}

	// Update is called once per frame
	void Update () {

	}
}
