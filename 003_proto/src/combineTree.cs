/*
 * Indexes child objects by a grid coordinate parsed from names of the form x_y and switches them
 * on or off. Start fills the index, logging and skipping duplicate coordinates; Set_Tree_State
 * reduces coordinates modulo 32 before lookup and ignores unknown ones.
 */
using UnityEngine;
using System.Collections.Generic;

public class combineTree : MonoBehaviour {

	public Dictionary<Vctor2,GameObject>m_list_Tree=new Dictionary<Vctor2,GameObject>();
	public Dictionary<Vctor2,GameObject>m_Tree_Combine=new Dictionary<Vctor2,GameObject>();

	void Start(){
		int _x_fgf = 0;
		int _x = 0;
		int _y = 0;
		_x_fgf = transform.parent.name.LastIndexOf ("_");
		foreach (Transform _tree in transform) {
			_x_fgf = _tree.name.LastIndexOf ("_");
			_x = int.Parse (_tree.name.Substring (0, _x_fgf));
			_y = int.Parse (_tree.name.Substring (_x_fgf + 1));
			Vctor2 _vec = new Vctor2 (_x, _y);
			if (m_list_Tree.ContainsKey (_vec)) {
				Log.E ("有重复的{0}_{1}" ,_vec.x,_vec.y);
			} else {
				m_list_Tree.Add (_vec, _tree.gameObject);
			}
		} 

	}
	public void Reset(){
		foreach(KeyValuePair<Vctor2,GameObject> _kv in m_list_Tree)
		{
			_kv.Value.SetActive (true);
		}

	}
	public void Set_Tree_State(Vctor2 vec,bool isActive){
		// E.g. (70, 5) maps to (6, 5); a negative coordinate keeps its sign under C# %.
		Vctor2 _new_v = new Vctor2 (vec.x % 32, vec.y % 32);

		if (isActive) {

			if (m_list_Tree.ContainsKey (_new_v)) {
				m_list_Tree [_new_v].SetActive (true);
			} 

		} else {
			if (m_list_Tree.ContainsKey (_new_v)) {
				m_list_Tree[_new_v].SetActive(false);
			}
		}
	}

}
