using UnityEngine;
using System.Collections.Generic;

//跟tile关系很近的复用类，简化复用仓
public class ObjGrave : MonoBehaviour
{
	private List<GameObject> CellObjGrave;
	private GameObject cellObj ;
	private GameObject m_InParent;
	private GameObject m_OutParent;
	
	public ObjGrave(GameObject obj,GameObject inP ,GameObject OutP){
		cellObj = obj ;
		m_InParent = inP;
		m_OutParent = OutP;
	}

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	/// <summary>
	/// The active children of the in-parent are pooled first, so this destroys every tile, whether
	/// active or pooled.
	/// </summary>
	public void ClearCell(){
		this.ResetCell();
		if(CellObjGrave != null){
			for(int i = 0 ;i < CellObjGrave.Count;i++){
				Destroy(CellObjGrave[i]);
			}
			CellObjGrave.Clear();
		}
			
	}
	
	public void ResetCell(){
		if(!m_InParent){
			return;
		}
		
		// Pooled tiles stay under the in-parent and are only deactivated, so a revive reactivates
		// them in place; only the active ones are pooled here.
		for(int j = m_InParent.transform.childCount-1; j >=0; j--){
			if(m_InParent.transform.GetChild(j).gameObject.activeSelf)
				CellDeadToGrave(m_InParent.transform.GetChild(j).gameObject);
		}
	}
	
	public void CellDeadToGrave(GameObject obj){
		if(CellObjGrave == null){
			CellObjGrave = new List<GameObject>();
		}
		obj.SetActive(false);
		CellObjGrave.Add(obj); 
		
	}
	
	/// <summary>
	/// The oldest pooled tile is reused first. With an empty or never-created pool, a new copy
	/// named "box" is made under the in-parent.
	/// </summary>
	public GameObject CellReviveFromGrave(){
		if(CellObjGrave == null || CellObjGrave.Count <= 0 ){
			GameObject newObj = Instantiate(cellObj) as GameObject;
			newObj.transform.parent = m_InParent.transform;
			newObj.transform.localPosition = Vector3.zero;
			newObj.transform.localScale = Vector3.one;
			newObj.name = "box";
			return newObj;
		}

		GameObject obj = CellObjGrave[0];
		obj.transform.parent = m_InParent.transform;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		obj.SetActive(true);
		
		CellObjGrave.RemoveAt(0);
		return obj;
	}


}
