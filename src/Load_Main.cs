/*
 * Pages through a list of story panels with next and back buttons, showing one panel at a time
 * indexed by num, and loads scene index 1 to start the main game.
 */
using UnityEngine;
using System.Collections.Generic;

public class Load_Main : MonoBehaviour {
	public List<GameObject> Story_List;
	public int num;
	public GameObject Next_Bt;
	public GameObject Re_Bt;
	public GameObject Story_Imge;
	public int Max_Page;
	void Awake () {
		num =0;
		Screen.SetResolution(720,1280,true);
		// Stops the device screen from dimming while this scene runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	public void is_Load_MainGame(){
		Application.LoadLevel(1);
	}
	public void is_Next(){
		// Hides the Next button when on page Max_Page, yet still advances once more, so Story_List
		// needs at least Max_Page + 2 entries.
		if(num == Max_Page){
			Next_Bt.SetActive(false);
		}
		if(num < Max_Page+1){
			for(int i =0; i<Story_List.Count; i++ ){
				Story_List[i].SetActive(false);
			}
			num++;
			Story_List[num].SetActive(true);
		}
	}
	public void is_RE(){
		// num never drops below 0, so going back always shows the Next button again.
		if(num >= 0){
			Next_Bt.SetActive(true);
		}
		if(num > 0){
			for(int i =0; i<Story_List.Count; i++ ){
				Story_List[i].SetActive(false);
			}
			num--;
			Story_List[num].SetActive(true);
		}
	}
	public void is_On_Stroy(){
		Story_Imge.SetActive(true);
		Story_Imge.GetComponent<Animator>().SetTrigger("is_Move");
	}
	/// <summary>
	/// Resets to the first panel and hides all the others.
	/// </summary>
	public void is_Start(){
		num = 0;
		Next_Bt.SetActive(true);
		for(int i =0; i<Story_List.Count; i++ ){
			Story_List[i].SetActive(false);
		}
		Story_List[0].SetActive(true);
	}
}
