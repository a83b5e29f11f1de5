/*
 * Runs a reusable pop-up message box with a yes button and a no button. Show(true) sets the text
 * and stores the caller's handlers in two static events. It also lays out the buttons, plays the
 * open animations and can start a countdown that closes the box. Show(false) clears the handlers
 * and plays the closing animations. Each button handler calls the stored event first and only then
 * decides whether to close, so a handler that reopens the box with new content keeps it on screen.
 */
using System;
using UnityEngine;
using System.Collections;

public class DlgBox : MonoBehaviour
{
    public static event EventHandler m_EventYes;
    public static event EventHandler m_EventNo;
    public GameObject m_btnYes = null;
    public GameObject m_btnNo = null;
	UILabel m_Text = null;
	int m_CloseTime = 0;
	float m_ArPosX = 0;
	
	/// <summary>
	/// Set when Show(true) is called while the box is already active, so the button press that led
	/// to it does not close the new message.
	/// </summary>
	bool m_NeedAgain = false;
    void Awake()
    {
		m_btnYes = transform.FindChild("Panel/Button-sure").gameObject;
        m_btnNo = transform.FindChild("Panel/Button-close").gameObject;
		m_Text = transform.FindChild("Panel/Textbox").GetComponent<UILabel>();
        UIEventListener.Get(m_btnYes).onClick = ButtonYes;
        UIEventListener.Get(m_btnNo).onClick = ButtonNo;
		
		m_ArPosX = transform.FindChild("Panel/position").transform.localPosition.x;
    }

    void Start()
    {
        gameObject.SetActive(false);
    }

    void ButtonYes(GameObject button)
    {
        if (m_EventYes != null)
        {
            m_EventYes(null, null);
        }
        // When a handler called Show(true) during the event, the box stays open and the flag is
        // consumed here.
        if (!m_NeedAgain)
        {
            Show(false);
        }
        else
        {
            m_NeedAgain = false;
        }
    }

    void ButtonNo(GameObject button)
    {
        if (SoundManager.soundOn)
            GameObject.Find("soundClick").audio.Play();

        if (m_EventNo != null)
        {
            m_EventNo(null, null);
        }

        if (!m_NeedAgain)
        {
            Show(false);
        }
        else
        {
            m_NeedAgain = false;
        }
    }
	
    // Update is called once per frame
    void Update()
    {
        
    }

    public void Show(bool show, string text = "", EventHandler EventYes = null, EventHandler EventNo = null, bool btnYes = true, bool btnNo = true, int time = 0)
    {
        // Handlers are cleared on every call, so closing or a timeout never invokes the previous
        // caller's callbacks.
        m_EventYes = null;
        m_EventNo = null;
		
        if (show)
        {
            m_NeedAgain = this.gameObject.activeSelf;
			m_Text.text = text;

			if (EventYes != null)
				m_EventYes += EventYes;
			
			if (EventNo != null)
				m_EventNo += EventNo;
			
			m_CloseTime = time;
			
            // Deactivating the object before reactivating it below also stops any countdown
            // coroutine left from an earlier message.
            gameObject.SetActive(false);

            m_btnYes.SetActive(btnYes);
            m_btnNo.SetActive(btnNo);

  		    // 处理按钮摆设
  		    if(m_btnYes.activeSelf && m_btnNo.activeSelf)
  		    {
            	// With both buttons, yes sits 90 units left of the centre and no 90 units right,
            	// so a centre of 0 gives -90 and 90. No takes yes's y and z.
            	m_btnYes.transform.localPosition = new Vector3(m_ArPosX - 90, m_btnYes.transform.localPosition.y, m_btnYes.transform.localPosition.z);
  		    	m_btnNo.transform.localPosition = new Vector3(m_ArPosX + 90, m_btnYes.transform.localPosition.y, m_btnYes.transform.localPosition.z);
  		    }
  		    else
  		    {
            	m_btnYes.transform.localPosition = new Vector3(m_ArPosX, m_btnYes.transform.localPosition.y, m_btnYes.transform.localPosition.z);
  		    }

			gameObject.SetActive(show);
			transform.FindChild("Panel").animation.Play("tanchuang");
			transform.FindChild("PanelBack").animation.Play("tanchuang_back");
			if(m_CloseTime>0)
				StartCoroutine(CloseDlgTime());
        }
        else
        {
            m_NeedAgain = false;
			transform.FindChild("Panel").animation.Play("tanchuang_guanbi");
			transform.FindChild("PanelBack").animation.Play("tanchuang_backguan");
        }
    }
	
	IEnumerator CloseDlgTime()
    {
    	// For a time of 3, the count goes from 3 to 2, 2 to 1 and 1 to 0, with a one-second wait
    	// after each step, so the box closes about three seconds after opening.
    	while(m_CloseTime > 0)
    	{
    		m_CloseTime--;
    		yield return new WaitForSeconds(1);
    	}
    	
		m_CloseTime=0;
		Show(false);
    }
	
	public bool IsShow()
    {
        return gameObject.activeSelf;
    }
}
