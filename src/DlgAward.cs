/*
 * Drives a daily-award dialog of 30 slots, each with a "doing" and a "done" marker. Awake caches
 * every slot and marker by child path, hides them, resets the data and wires the close button.
 * Start then deactivates the dialog. Show(true) first needs HaveData: until SetData has run, it
 * only sends a reward request when the network is reachable and leaves the dialog hidden. SetData
 * fills one slot per call from an "index;isitem;..." string. It and UpdateDay mark slots below
 * Player.GetReward() as done and the slot equal to it as doing, moving Jinbi onto that slot.
 */
using UnityEngine;

public class DlgAward : MonoBehaviour {

#region vars and define
    GameObject[] AwardObj;
    GameObject[] AwardDone ;
    GameObject[] AwardDoing ;
    public GameObject Jinbi ;
    string[] AwardData;
    public bool HaveData = false;
    int AwardCount = 30;
#endregion
    // Use this for initialization
	void Awake () {
        AwardData = new string[AwardCount];
        AwardObj = new GameObject[AwardCount];
        AwardDone = new GameObject[AwardCount];
        AwardDoing = new GameObject[AwardCount];
        Jinbi = transform.Find("Panel/obj_award/jinbi").gameObject;
        for (int i = 0; i < AwardCount; i++)
        {
            // Slot numbers are padded to two digits: i = 0 gives "ButtonAward01", i = 8 gives
            // "ButtonAward09" and i = 9 gives "ButtonAward10". All 30 children, each with "doing"
            // and "done", must exist, or the .gameObject access throws.
            string name = "Panel/obj_award/ButtonAward" + (i+1);
            if (i < 9)
            {
                 name = "Panel/obj_award/ButtonAward0" + (i + 1);
            }
            AwardObj[i] = transform.Find(name).gameObject;
            AwardDoing[i] = AwardObj[i].transform.Find("doing").gameObject;
            AwardDoing[i].SetActive(false);
            AwardDone[i] = AwardObj[i].transform.Find("done").gameObject;
            AwardDone[i].SetActive(false);
        }
        Init();
        GameObject btn = transform.Find("Panel/Button-close").gameObject;
        UIEventListener.Get(btn).onClick = ButtonNo;
    }
	
	// Use this for initialization
	void Start () {
        // Runs after Awake, so the dialog starts hidden but its references are already cached.
        gameObject.SetActive(false);
	}
    
    void ButtonNo( GameObject button)
    {
        if (SoundManager.soundOn)
        {
            GameObject.Find("soundClick").audio.Play();
        }
        Show(false);
    }

    void Update()
    {
    }

    public void Show(bool show)
    {
        if (show)
        {
            // Without data, this call never opens the dialog. It sends Packet_LoginRewardSend(0,
            // false) when reachable and returns either way.
            if (!HaveData)
            {
                if (!elSingleton<elNetManager>.Instance.IsReachable())
                {
                    return;
                }
                elSingleton<elNetManager>.Instance.m_PacketHandler_Game.Packet_LoginRewardSend(0, false);
                return;
            }

            elSingleton<Player>.Instance.m_EveryAward = true;
            
            gameObject.SetActive(show);
            transform.Find("Panel").animation.Play("chuangkou_xialuo");
            transform.Find("PanelBack").animation.Play("tanchuang_back");
            
            // The teaching pause on Root's LevelSelectionScript is toggled only in the "Mapscena"
            // scene. Opening pauses it and closing resumes it.
            if (Application.loadedLevelName == "Mapscena")
            {
                GameObject.Find("Root").GetComponent<LevelSelectionScript>().PauseTeach(true);
            }
        }
        else
        {
            // The hide branch only plays the closing animations and does not call
            // SetActive(false).
            transform.Find("Panel").animation.Play("chuangkou_xiaoshi");
            transform.Find("PanelBack").animation.Play("tanchuang_backguan");

            if (Application.loadedLevelName == "Mapscena")
            {
                GameObject.Find("Root").GetComponent<LevelSelectionScript>().PauseTeach(false);
            }
        }
    }

    /// <summary>
    /// Empties every stored string, hides every slot and marker, and clears HaveData. The next
    /// Show(true) therefore sends a new request instead of opening.
    /// </summary>
    public void Init()
    {
        for (int i = 0; i < AwardCount; i++)
        {
            AwardData[i] = string.Empty;
            if (AwardObj[i])
            {
                AwardObj[i].SetActive(false);
            }
            
            AwardDoing[i].SetActive(false);
            AwardDone[i].SetActive(false);
        }
        HaveData = false;
    }

    /// <summary>
    /// With GetReward() = 3, slots 0–2 show done and slot 3 shows doing with Jinbi at its x and y
    /// and z = -50. Slots 4 and up show neither marker. Slot visibility itself is not changed.
    /// </summary>
    public void UpdateDay()
    {
        for (int i = 0; i < AwardCount; i++)
        {
            AwardDoing[i].SetActive(false);
            AwardDone[i].SetActive(false);
            if (i < elSingleton<Player>.Instance.GetReward())
            {
                AwardDone[i].SetActive(true);
            }
            else if (i == elSingleton<Player>.Instance.GetReward())
            {
                AwardDoing[i].SetActive(true);
                Jinbi.transform.localPosition = new Vector3(AwardObj[i].transform.localPosition.x, AwardObj[i].transform.localPosition.y, -50);
            }
        }
    }

    public void SetData(string dataStr)
    {
        // HaveData is set before any check, so even an out-of-range or non-item string counts as
        // data for Show.
        HaveData = true;
        //格式Index;isitem;itemId,name
        char[] comma = {','};
        char[] semicolon = { ';' };
        string[] temp = dataStr.Split(semicolon);
        // int.Parse throws FormatException on a non-numeric index or isitem field.
        int index = int.Parse(temp[0]);
        if (index < 0 || index >= AwardCount)
        {
            return;
        }
        AwardData[index] = dataStr;
        int isitem = int.Parse(temp[1]);
        UISprite icon = AwardObj[index].transform.Find("icon").GetComponent<UISprite>();
        // With isitem at or below 0, or no UISprite on "icon", the slot stays hidden as Init left
        // it. Its string is still stored.
        if (isitem<=0||!icon)
        {
            return;
        }

        AwardObj[index].SetActive(true);
        if (index < elSingleton<Player>.Instance.GetReward())
        {
            AwardDone[index].SetActive(true);
        }
        else if (index == elSingleton<Player>.Instance.GetReward())
        {
            AwardDoing[index].SetActive(true);
            Jinbi.transform.localPosition = new Vector3(AwardObj[index].transform.localPosition.x, AwardObj[index].transform.localPosition.y, -50);
        }
        UILabel label = AwardObj[index].transform.Find("Label").GetComponent<UILabel>();
        // For "4;1;12,abc", the icon becomes GetItemIcon(12) and the label becomes "abc". Any
        // isitem above 1 clears the sprite name and shows "1".
        if (isitem == 1)
        {
            string[] item = temp[2].Split(comma);
            icon.spriteName = elSingleton<Player>.Instance.GetItemIcon(int.Parse(item[0]));
            label.text = item[1];
        }
        else
        {
            icon.spriteName = string.Empty;
            label.text = "1";
        }
    }

    public bool IsShow()
    {
        // Reports the object's own active flag, which Show(true) sets and the hide branch leaves
        // unchanged.
        return gameObject.activeSelf;
    }

}
