/*
 * Runs one enemy that scrolls left across the screen, takes hits from the player's attacks and
 * skill, pays out gold and experience on death, and respawns further right after a delay. Hits
 * arrive through OnTriggerEnter2D and is_Enemy_Dmg, and FixedUpdate drives movement, the hit-delay
 * counter and the respawn countdown. Damage values are copied each step from Main_Player_Sc, which
 * also receives the gold, experience and Enemy_Count changes. Damage numbers come from four pools
 * of ten popups built in Awake, and coins come from Gold_manager_Sc's pool.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System;
using System.Collections.Generic;
public class Enemy_Sc : MonoBehaviour {
	public GameObject Player;
	public int enemy_Max_Hp;
	public int enemy_Now_Hp;
	public int Enemy_Lv;
	public int Dmg;
	public int SkillDmg;
	/// <summary>
	/// 0 means walking left; 1 means halted, either while touching the player or while dead.
	/// </summary>
	public int Enemy_State;
	public GameObject Enemy_Eff;
	public AudioClip Hit_Sound;
	public GameObject AudioManager;


	public GameObject Dmg_Text;
	public GameObject Cri_Dmg_Text;
	public GameObject Plus_Dmg;
	public GameObject Plus_Skill_Dmg;


	public List<GameObject> Plus_Dmg_List;
	public List<GameObject> Plus_Skill_Dmg_List;
	public List<GameObject> Dmg_List;
	public List<GameObject> Cri_Dmg_List;
	public SpriteRenderer[] this_Sprite_Render_List;
	public Transform Add_text_Point;

	/// <summary>
	/// Number of FixedUpdate steps between a "Player_Atk" contact and the "is_Dmg" animation
	/// trigger; it is rolled once in Awake from 3 to 8.
	/// </summary>
	public int Rand_Dmg_Time;
	public int Rand_Dmg_Count;
	
	public bool is_Hit;
	public bool is_Im_inThe_Game;
	/// <summary>
	/// Distance in x that the enemy jumps right on wrap-around or respawn, rolled once from 50 to
	/// 59.
	/// </summary>
	public int is_Rand_Pos;

	public bool is_Dead;

	public int ReBon_Count;

	public int this_Enemy_Level;
	
	public int Enemy_type;
	public GameObject Gold_Manager;

	public int this_rand_Cri;
	/// <summary>
	/// Marks that this enemy has already added one to Player_Sc.Enemy_Count, so repeated contacts
	/// count it only once until the respawn removes it again.
	/// </summary>
	public bool is_Count_OK;

	public Main_Player_Sc Player_Sc;
	
	void Awake(){
		
		this_Sprite_Render_List = gameObject.transform.GetComponentsInChildren<SpriteRenderer>();
		this_Enemy_Level =1;
		// The int overload excludes the upper bound, so these ranges are 50..59 and 3..8.
		is_Rand_Pos = UnityEngine.Random.RandomRange(50,60);
		Rand_Dmg_Time = UnityEngine.Random.RandomRange(3,9);

		Enemy_State = 0;
		Player = GameObject.FindGameObjectWithTag("Player");
		Gold_Manager = GameObject.FindGameObjectWithTag("Gold_Manager");
		AudioManager = GameObject.FindGameObjectWithTag("Sound_Manager");
		Player_Sc = Player.GetComponent<Main_Player_Sc>();
		if(Player != null){
			Dmg = Player_Sc.player_Atk;
		}
		// Each pool holds ten popups parented to the enemy and left inactive; a later hit uses the
		// first inactive one and shows nothing if all ten are busy.
		for(int i =0; i<10; i++){
			GameObject temp = Instantiate(Dmg_Text,Dmg_Text.transform.position,Quaternion.identity);
			if(temp != null){
				temp.transform.parent = gameObject.transform;
				temp.SetActive(false);
				Dmg_List.Add (temp);
			}
		}
		for(int i =0; i<10; i++){
			GameObject temp = Instantiate(Cri_Dmg_Text,Cri_Dmg_Text.transform.position,Quaternion.identity);
			if(temp != null){
				temp.transform.parent = gameObject.transform;
				temp.SetActive(false);
				Cri_Dmg_List.Add (temp);
			}
		}

		for(int i =0; i<10; i++){
			GameObject temp = Instantiate(Plus_Dmg,Dmg_Text.transform.position,Quaternion.identity);
			if(temp != null){
				temp.transform.parent = gameObject.transform;
				temp.SetActive(false);
				Plus_Dmg_List.Add (temp);
			}
		}
		for(int i =0; i<10; i++){
			GameObject temp = Instantiate(Plus_Skill_Dmg,Dmg_Text.transform.position,Quaternion.identity);
			if(temp != null){
				temp.transform.parent = gameObject.transform;
				temp.SetActive(false);
				Plus_Skill_Dmg_List.Add (temp);
			}
		}
	}
	void FixedUpdate () {
		
		// Refreshed every step, so upgrades to player attack or skill damage apply to the next hit
		// without any notification.
		Dmg = Player_Sc.player_Atk;
		SkillDmg = Player_Sc.Skill_Dmg;

		if(Enemy_State == 0){
			gameObject.transform.position -= Vector3.right*3f* Time.deltaTime;

			if(gameObject.transform.position.x < -10){
				// Subtracting Vector3.left moves right: at x = -10.05 with is_Rand_Pos 55, the
				// enemy reappears at x = 44.95 with health reset to 100.
				gameObject.transform.position -= Vector3.left * is_Rand_Pos ;
				enemy_Max_Hp = 100;
				enemy_Now_Hp = 100;
			}
		}
		// Releases the halt from touching the player once the player is back in state 0, unless
		// this enemy is dead.
		if(enemy_Now_Hp > 0 && Player_Sc.Player_State == 0){
			Enemy_State = 0;
		}
		if(is_Hit){
			Rand_Dmg_Count ++;
			if(Rand_Dmg_Count >= Rand_Dmg_Time){
				gameObject.GetComponent<Animator>().SetTrigger("is_Dmg");
				Rand_Dmg_Count = 0;
				is_Hit = false;
			}
		}

		if(is_Dead){
			Enemy_State = 1;
			ReBon_Count ++;
			// 60 fixed steps of death before respawning, which is 1.2 seconds at the default 0.02
			// s fixed step.
			if(ReBon_Count >= 60 ){
				gameObject.transform.position -= Vector3.left * is_Rand_Pos ;
				if(is_Count_OK){
					Player_Sc.Enemy_Count --;
				}
				gameObject.GetComponent<BoxCollider2D>().enabled = true;
				is_Count_OK = false;
				// Health grows by the new level on each respawn: 100 becomes 102, then 105, then
				// 109, until a wrap-around past x = -10 resets it to 100.
				this_Enemy_Level ++;
				enemy_Max_Hp += this_Enemy_Level;
				enemy_Now_Hp = enemy_Max_Hp;
				Enemy_State = 0;
				ReBon_Count = 0;
				is_Dead = false;
			}
		}
	}
	public void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag == "Player_Atk"){
			// The attack contact only starts the hit delay; damage itself is applied later by
			// is_Enemy_Dmg.
			if(!is_Count_OK){
				Player_Sc.Enemy_Count += 1;
				is_Count_OK = true;
			}
			is_Hit = true;
		}
		if(other.gameObject.tag == "Q_Dmg"){
			if(!is_Count_OK){
				Player_Sc.Enemy_Count += 1;
				is_Count_OK = true;
			}
			// A skill hit deals SkillDmg whatever the last normal hit's crit roll was.
			enemy_Now_Hp -= SkillDmg;

			// The bonus is a tenth of SkillDmg in integer division, multiplied by the item level:
			// SkillDmg 45 at level 2 adds 4 * 2 = 8.
			if(Player_Sc.Vip_Item_05_Lv >= 1){
				int plus_Dmg = SkillDmg / 10;
				enemy_Now_Hp -= plus_Dmg * Player_Sc.Vip_Item_05_Lv;
			}
		
			if(enemy_Now_Hp <= 0){
				// is_Dead guards the reward so that further hits during the 60-step death pay
				// nothing more; is_Dead is cleared only by the respawn.
				if(!is_Dead){
					Gold_Manager.GetComponent<Gold_manager_Sc>().is_GoldDrop(transform.position);
					Player_Sc.Gold_Text_ANim.GetComponent<Animator>().SetTrigger("is_Get_Gold");
					if(Enemy_type ==0){
						// Type 0 pays 50 gold plus 5 per player level and 5 experience, type 1
						// pays 70 plus 5 per level and 7, type 2 pays 100 plus 7 per level and 12,
						// and skin 1 adds one experience in each case.
						Player_Sc.Gold +=  50 + Player_Sc.Player_Level * 5;
						Player_Sc.is_Exp_Plus(5);
						if( Player_Sc.Skin_num == 1){
							Player_Sc.is_Exp_Plus(1);
						}
					}
					if(Enemy_type ==1){
						Player_Sc.Gold +=  70 + Player_Sc.Player_Level * 5;
						Player_Sc.is_Exp_Plus(7);
						if( Player_Sc.Skin_num == 1){
							Player_Sc.is_Exp_Plus(1);
						}
					}
					if(Enemy_type ==2){
						Player_Sc.Gold +=  100 + Player_Sc.Player_Level * 7;
						Player_Sc.is_Exp_Plus(12);
						if( Player_Sc.Skin_num == 1){
							Player_Sc.is_Exp_Plus(1);
						}
					}
					gameObject.GetComponent<Animator>().SetTrigger("is_Dead");
				}
			
				is_Dead = true;
			}
			for(int i =0; i< Dmg_List.Count; i++){
				// The skill popup always shows roughly double SkillDmg.
				if(Cri_Dmg_List[i].active==false){
					if(Player_Sc.Vip_Item_05_Lv >= 1){
						int plus_Dmg = SkillDmg /10;
						Plus_Skill_Dmg_List[i].GetComponent<Dmg_Text_Sc>().is_Dmg_Text(plus_Dmg * Player_Sc.Vip_Item_05_Lv, Add_text_Point.transform.position);
						Plus_Skill_Dmg_List[i].SetActive(true);
					}
					// Upper bound excluded, so SkillDmg 40 shows a value from 78 to 81.
					Cri_Dmg_List[i].GetComponent<Dmg_Text_Sc>().is_Dmg_Text(UnityEngine.Random.RandomRange(SkillDmg*2-2,SkillDmg*2+2),Add_text_Point.transform.position);
					Cri_Dmg_List[i].SetActive(true);
			
					return;
				}
			}
		}
		// Touching the player halts the enemy, because FixedUpdate moves it only in state 0.
		if(other.gameObject.tag == "Player"){
			Enemy_State = 1;
			if(!is_Count_OK){
				Player_Sc.Enemy_Count += 1;
				is_Count_OK = true;
			}
		}
	}
	
	public void is_Enemy_Dmg(){
		// A roll from 0 to 99 is critical when Cri is at least the roll: Cri 30 crits on 31 of the
		// 100 rolls, and Cri 99 or more always crits.
		this_rand_Cri = UnityEngine.Random.RandomRange(0, 100);
		AudioManager.GetComponent<SoundManager_Sc>().is_SoundPlay(0);
		if(Player_Sc.Vip_Item_03_Lv >= 1){
			int plus_Dmg = Dmg /10;
			enemy_Now_Hp -= plus_Dmg * Player_Sc.Vip_Item_03_Lv;
		}
		if(Player_Sc.Cri < this_rand_Cri){
			enemy_Now_Hp -= Dmg ;
		}
		if(Player_Sc.Cri >= this_rand_Cri){
			enemy_Now_Hp -= Dmg *2;
		}

		// The reward matches the skill-kill path in OnTriggerEnter2D, except that the death
		// animation is triggered before the coins drop here.
		if(enemy_Now_Hp <= 0){
			if(!is_Dead){
				gameObject.GetComponent<Animator>().SetTrigger("is_Dead");
				Gold_Manager.GetComponent<Gold_manager_Sc>().is_GoldDrop(transform.position);
				Player_Sc.Gold_Text_ANim.GetComponent<Animator>().SetTrigger("is_Get_Gold");
				if(Enemy_type ==0){
					Player_Sc.Gold +=  50 + Player_Sc.Player_Level * 5;
					Player_Sc.is_Exp_Plus(5);
					if( Player_Sc.Skin_num == 1){
						Player_Sc.is_Exp_Plus(1);
					}
				}
				if(Enemy_type ==1){
					Player_Sc.Gold +=  70 + Player_Sc.Player_Level * 5;
					Player_Sc.is_Exp_Plus(7);
					if( Player_Sc.Skin_num == 1){
						Player_Sc.is_Exp_Plus(1);
					}
				}
				if(Enemy_type ==2){
					Player_Sc.Gold +=  100 + Player_Sc.Player_Level * 7;
					Player_Sc.is_Exp_Plus(12);
					if( Player_Sc.Skin_num == 1){
						Player_Sc.is_Exp_Plus(1);
					}
				}
			}
			is_Dead = true;
		}
		if(Player_Sc.Cri < this_rand_Cri){
			for(int i =0; i< Dmg_List.Count; i++){
				if(Dmg_List[i].active==false){
					// The popup shows a number near Dmg, from Dmg-2 to Dmg+1, not the exact health
					// removed.
					Dmg_List[i].GetComponent<Dmg_Text_Sc>().is_Dmg_Text(UnityEngine.Random.RandomRange(Dmg-2,Dmg+2),Add_text_Point.transform.position);
					Dmg_List[i].SetActive(true);
					if(Player_Sc.Vip_Item_03_Lv >= 1){
						int plus_Dmg = Dmg /10;
						Plus_Dmg_List[i].GetComponent<Dmg_Text_Sc>().is_Dmg_Text(plus_Dmg * Player_Sc.Vip_Item_03_Lv, Add_text_Point.transform.position);
						Plus_Dmg_List[i].SetActive(true);
					}
					return;
				}
			}
		}
		// A roll at or below Cri shows the crit popup, as it dealt critical damage.
		if(Player_Sc.Cri >= this_rand_Cri){
			for(int i =0; i< Dmg_List.Count; i++){
				if(Cri_Dmg_List[i].active==false){
					Cri_Dmg_List[i].GetComponent<Dmg_Text_Sc>().is_Dmg_Text(UnityEngine.Random.RandomRange(Dmg*2-2,Dmg*2+2),Add_text_Point.transform.position);
					Cri_Dmg_List[i].SetActive(true);
					if(Player_Sc.Vip_Item_03_Lv >= 1){
						int plus_Dmg = Dmg /10;
						Plus_Dmg_List[i].GetComponent<Dmg_Text_Sc>().is_Dmg_Text(plus_Dmg * Player_Sc.Vip_Item_03_Lv, Add_text_Point.transform.position);
						Plus_Dmg_List[i].SetActive(true);
					}
					return;
				}
			}
		}
		// Reached only when no popup slot was free, since every branch that shows a popup returns
		// first.
		if(Player_Sc.Player_State == 0){
			Enemy_State = 0;
		}
	}
	/// <summary>
	/// 1 plays and 0 stops Enemy_Eff's particle system; any other value does nothing.
	/// </summary>
	public void is_ParticleOn(int num){
		if(num == 1){
			Enemy_Eff.GetComponent<ParticleSystem>().Play();
		}
		if(num == 0){
			Enemy_Eff.GetComponent<ParticleSystem>().Stop();
		}
	}
}
