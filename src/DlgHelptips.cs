/*
 * Shows and hides a help pop-up whose only control is a close button; Start hides it after Awake
 * has wired that button.
 */
using UnityEngine;

public class DlgHelptips : MonoBehaviour
{
    void Awake()
    {
        GameObject buttonClose = transform.FindChild("Panel/Button-close").gameObject;
        UIEventListener.Get(buttonClose).onClick = ButtonNo;
    }

    void Start()
    {
        gameObject.SetActive(false);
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

    /// <summary>
    /// The open animations play only when the window is hidden, and the closing ones only when it
    /// is shown. Closing does not deactivate the object here.
    /// </summary>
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
