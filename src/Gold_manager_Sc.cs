/*
 * Keeps a pool of 100 inactive coins under this object and, for each drop request, launches the
 * first inactive one toward Gold_Up_Pos.
 */
using UnityEngine;
using System.Collections.Generic;

public class Gold_manager_Sc : MonoBehaviour {
	public List<GameObject> Gold_List;
	public GameObject GoldImg;
	public Transform Gold_Up_Pos;
	
	void Awake(){
		for(int i =0; i<100; i++){
			GameObject temp = Instantiate(GoldImg,GoldImg.transform.position,Quaternion.identity);
			if(temp != null){
				temp.GetComponent<Gold_Move_Sc>().Player = GameObject.FindGameObjectWithTag("Player");
				temp.transform.parent = gameObject.transform;
				temp.SetActive(false);
				Gold_List.Add (temp);
			}
		}
	}
	public void is_GoldDrop(Vector3 pos){
		// When all 100 coins are in flight, the request is ignored and no coin appears.
		for(int i =0; i< Gold_List.Count; i++){
			if(Gold_List[i].active==false){
				Gold_List[i].GetComponent<Gold_Move_Sc>().is_Gold_Drop(pos, Gold_Up_Pos.position);
				Gold_List[i].SetActive(true);
				return;
			}
		}
	}
}
