using System;
using UnityEngine;

/// <summary>
/// Root of the map scene "Mapscena".
/// </summary>
public class LevelSelectionScript : MonoBehaviour
{
	public DlgBox dlgBox;
	public bool m_TeachPaused = false;

	void Awake()
	{
		dlgBox = transform.Find("DlgBox").GetComponent<DlgBox>();
	}

	void Start()
	{
		// On the first start of a new day the day's gift key goes, so that DlgFriend.SetData
		// clears the per-friend gift flags.
		int today = DateTime.Now.Year * 10000 + DateTime.Now.Month * 100 + DateTime.Now.Day;
		int lastDay = 0;
		if (!elGameConfig.Get("LastDay", ref lastDay) || lastDay != today)
		{
			elGameConfig.Delete("DayGiveFriendTili");
			elGameConfig.Set("LastDay", today);
		}
	}

	public void PauseTeach(bool pause)
	{
		m_TeachPaused = pause;
	}
}
