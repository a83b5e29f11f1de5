using UnityEngine;

/// <summary>
/// Root of the level scene "GameScene": the dialogs, the tool bar and the prop tool in use.
/// </summary>
public class InGameManager : MonoBehaviour
{
	public DlgBox dlgBox;
	public GameObject toolBar;
	public PropToolsEnum m_PropToolsState = PropToolsEnum.None;
	public bool HaveTeachGem = false;
	GameObject m_BackEff;
	Transform m_Grid;
	Transform m_SwitchFrom;

	void Awake()
	{
		dlgBox = transform.Find("DlgBox").GetComponent<DlgBox>();
		m_BackEff = transform.Find("BackEff").gameObject;
		toolBar = GameObject.Find("ToolBar");
		m_Grid = GameObject.Find("Grid").transform;
	}

	// index 0 is ButtonItem01, the first tool after None.
	public void DoButtonUseItem(int index)
	{
		m_PropToolsState = (PropToolsEnum)(index + 1);
		m_SwitchFrom = null;
	}

	public void ShowBackEff(bool show)
	{
		m_BackEff.SetActive(show);
	}

	// The Switch tool: the first tile named is held, the second swaps places with it. A name that
	// is no tile of the Grid is passed over.
	public void DoPropSwitchTo(string name)
	{
		Transform tile = m_Grid.Find(name);
		if (tile == null)
			return;
		if (m_SwitchFrom == null)
		{
			m_SwitchFrom = tile;
			return;
		}
		Vector3 position = m_SwitchFrom.localPosition;
		m_SwitchFrom.localPosition = tile.localPosition;
		tile.localPosition = position;
		m_SwitchFrom = null;
	}
}
