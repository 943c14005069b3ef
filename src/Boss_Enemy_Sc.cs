/*
 * Runs a boss enemy whose health is kept in shared boss fields on the player's Main_Player_Sc, so
 * every hit copies the local HP back there and onto the boss HP slider and its text. Taps call
 * is_Enemy_Dmg and skill colliders tagged Q_Dmg arrive through OnTriggerEnter2D. Both subtract
 * damage, spend a stored extra health bar when HP runs out, pay rewards on the final kill, and
 * show numbers from damage text pools filled in Awake. Touching the player loads HP and shows the
 * slider. FixedUpdate watches for zero HP, then after a countdown raises the shared boss max HP
 * and disables the boss.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using System;

public class Boss_Enemy_Sc : MonoBehaviour
{

    public GameObject Player;
    public Main_Player_Sc Player_Sc;

    public int enemy_Max_Hp;
    /// <summary>
    /// Extra health bars left. When HP reaches zero while this is above 0, it drops by one and HP
    /// refills to enemy_Max_Hp instead of the boss dying.
    /// </summary>
    public int enemy_Max_Hp2;
    public int enemy_Now_Hp;

    public int Enemy_Lv;

    public int Dmg;
    public int SkillDmg;
    /// <summary>
    /// Last crit roll from is_Enemy_Dmg, 1 to 99, since the int overload excludes 100.
    /// </summary>
    public int this_rand_Cri;
    public int Enemy_State;
    public GameObject Enemy_Eff;

    public AudioClip Hit_Sound;

    public GameObject AudioManager;

    public GameObject Dmg_Text; //달린 데미지 텍스트
    public GameObject Cri_Dmg_Text; //달린 크리티컬 데미지 텍스트

    public GameObject Plus_Dmg_Text;

    public GameObject Plus_Skill_Dmg_Text;

    /// <summary>
    /// Pools of inactive text objects. A slot counts as free while it is inactive, and Dmg_Text_Sc
    /// deactivates itself after falling.
    /// </summary>
    public List<GameObject> Dmg_List;
    public List<GameObject> Cri_Dmg_List;

    public List<GameObject> Plus_Dmg_Dmg_List;

    public List<GameObject> Plus_Skill_Dmg_List;

    public SpriteRenderer[] this_Sprite_Render_List;

    public Transform Add_text_Point;
    public int Rand_Dmg_Time;
    public int Rand_Dmg_Count;
    public bool is_Hit;
    public bool is_Im_inThe_Game;

    public int is_Rand_Pos;

    public bool is_Dead;
    public int ReBon_Count;

    public int this_Enemy_Level;
    public int Enemy_type;
    public GameObject Gold_Manager;

    /// <summary>
    /// Fixed steps counted since death. At 25 the boss resets and is disabled.
    /// </summary>
    public int Count;

    public int is_Last_boss;

    public GameObject Ending_Cut;

    /// <summary>
    /// Last loot roll. Only 6 gives a box.
    /// </summary>
    public int a;
    void Awake()
    {
        // Collected once, including the sprites of every child.
        this_Sprite_Render_List = gameObject.transform.GetComponentsInChildren<SpriteRenderer>();
        this_Enemy_Level = 1;
        // Integer ranges exclude the upper bound, so these give 15 to 24 and 3 to 8.
        is_Rand_Pos = UnityEngine.Random.RandomRange(15,25);
        Rand_Dmg_Time = UnityEngine.Random.RandomRange(3,9); 
        Enemy_State = 0;
        Player = GameObject.FindGameObjectWithTag("Player");
        AudioManager = GameObject.FindGameObjectWithTag("Sound_Manager");
        // Player_Sc must exist before FixedUpdate and the hit handlers run, because they read it
        // without checks.
        Player_Sc = Player.GetComponent<Main_Player_Sc>();
        if (Player != null)
        {
            Dmg = Player_Sc.player_Atk;
        }

        // Pool sizes are 15 normal texts, 10 crit texts, 15 bonus texts and 15 skill-bonus texts.
        // Bonus slots are picked by the same index as the main text, so each pool must be at least
        // as large as the one that indexes it.
        for (int i = 0; i < 15; i++)
        {
            GameObject Obj;

            Obj = Instantiate(Dmg_Text, Dmg_Text.transform.position, Quaternion.identity);

            if (Obj != null)
            {
                Obj.transform.parent = gameObject.transform;
                Obj.SetActive(false);
                Dmg_List.Add(Obj);
            }
        }

        for (int i = 0; i < 10; i++)
        {
            GameObject Obj;

            Obj = Instantiate(Cri_Dmg_Text, Cri_Dmg_Text.transform.position, Quaternion.identity);

            if (Obj != null)
            {
                Obj.transform.parent = gameObject.transform;
                Obj.SetActive(false);
                Cri_Dmg_List.Add(Obj);
            }
        }

        for (int i = 0; i < 15; i++)
        {
            GameObject Obj;

            // Both bonus pools spawn at the normal damage text's position.
            Obj = Instantiate(Plus_Dmg_Text, Dmg_Text.transform.position, Quaternion.identity);

            if (Obj != null)
            {
                Obj.transform.parent = gameObject.transform;
                Obj.SetActive(false);
                Plus_Dmg_Dmg_List.Add(Obj);
            }
        }

        for (int i = 0; i < 15; i++)
        {
            GameObject Obj;

            Obj = Instantiate(Plus_Skill_Dmg_Text, Dmg_Text.transform.position, Quaternion.identity);

            if (Obj != null)
            {
                Obj.transform.parent = gameObject.transform;
                Obj.SetActive(false);
                Plus_Skill_Dmg_List.Add(Obj);
            }
        }
    }

    void FixedUpdate()
    {

        // Refreshed every step, so attack or skill upgrades on the player apply to the next hit.
        Dmg = Player_Sc.player_Atk;
        SkillDmg = Player_Sc.Skill_Dmg;

        if (enemy_Now_Hp <= 0)
        {
            // Turning off the collider stops further hits from entering while the countdown runs.
            GetComponent<BoxCollider2D>().enabled = false;
            is_Dead = true;
            Player_Sc.Enemy_Count = 0;
        }
        if (is_Dead == true)
        {
            if (is_Last_boss == 1)
            {
                if (Ending_Cut != null)
                {
                    Ending_Cut.SetActive(true);
                    Ending_Cut.GetComponent<Animator>().SetTrigger("is_Open");
                    Player_Sc.Player_State = 3; //마지막 보스를 죽이면 3
                }
            }
            Count++;

            if (Count >= 25)
            {
                // Boss max HP grows in steps. Below 9999 it rises by 1000, so 5000 becomes 6000.
                // The next check sees the new value, so 9500 first becomes 10500 and then gains
                // 10500/85 = 123, giving 10623.
                if (Player_Sc.Enemy_Boss_MaxHp < 9999)
                {
                    Player_Sc.Enemy_Boss_MaxHp += 1000;
                    enemy_Now_Hp = Player_Sc.Enemy_Boss_NowHP;
                }
                if (Player_Sc.Enemy_Boss_MaxHp < 2000000000 && Player_Sc.Enemy_Boss_MaxHp >= 9999)
                {
                    // Each step adds one 85th. A value just under 2,000,000,000 gains at most
                    // about 23.5 million, which stays below int.MaxValue.
                    int Add_Hp = Player_Sc.Enemy_Boss_MaxHp / 85;
                    Player_Sc.Enemy_Boss_MaxHp += Add_Hp;
                    enemy_Now_Hp = Player_Sc.Enemy_Boss_NowHP;           
                }
                if (Player_Sc.Enemy_Boss_MaxHp >= 2000000000)
                {
                    // From the cap on, kills add an extra health bar instead of more HP.
                    Player_Sc.Enemy_Boss_MaxHp2 += 1;
                    Player_Sc.Enemy_Boss_MaxHp = 2000000000;
                    Player_Sc.Enemy_Boss_NowHP = 2000000000;
                }

                // The next boss starts at full health.
                Player_Sc.Enemy_Boss_NowHP = Player_Sc.Enemy_Boss_MaxHp;

                // 적을 다시 살린다.
                Player_Sc.ScrollCount = 0;
                Player_Sc.Enemy_Count = 0;
                Player_Sc.is_Boss_On = 0;
                is_Dead = false;
                Count = 0;
                gameObject.GetComponent<BoxCollider2D>().enabled = true;
                Player_Sc.Enemy_Kill_num++;
                Player_Sc.Boss_enemy_Hp_Slider.SetActive(false);
                // Disabling the object ends FixedUpdate for this boss until it is enabled again.
                gameObject.SetActive(false);
            }
        }
    }
    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player_Atk")
        {
            gameObject.GetComponent<Animator>().SetTrigger("is_Dmg"); //어택 애니메이션 실행
        }

        if (other.gameObject.tag == "Player")
        {
            // The boss reads its HP from the shared player fields on contact, so damage done to an
            // earlier instance carries over.
            enemy_Max_Hp = Player_Sc.Enemy_Boss_MaxHp;
            enemy_Now_Hp = Player_Sc.Enemy_Boss_NowHP;
            Player_Sc.Boss_enemy_Hp_Slider.SetActive(true);
            Player_Sc.Boss_enemy_Hp_Slidertext1.text = enemy_Now_Hp + "";
            // The "X" count is shown only when extra bars exist. Otherwise the text keeps its
            // previous enabled state.
            if (Player_Sc.Enemy_Boss_MaxHp2 >= 1)
            {
                Player_Sc.Boss_enemy_Hp_Slidertext2.enabled = true;
                enemy_Max_Hp2 = Player_Sc.Enemy_Boss_MaxHp2;
                Player_Sc.Boss_enemy_Hp_Slidertext2.text = "X" + enemy_Max_Hp2;
            }
            Player_Sc.Boss_enemy_Hp_Slider.GetComponent<Slider>().maxValue = enemy_Max_Hp;
            Player_Sc.Boss_enemy_Hp_Slider.GetComponent<Slider>().value = enemy_Now_Hp;
            Player_Sc.is_Boss_On = 1;
            Player_Sc.Enemy_Count += 1;
        }

        if (other.gameObject.tag == "Q_Dmg")
        {
            // A skill hit deals SkillDmg whatever the last tap's crit roll was.
            enemy_Now_Hp -= SkillDmg;

            if (Player_Sc.Vip_Item_05_Lv >= 1)
            {
                // Skill bonus is a tenth of SkillDmg per level, in integer division. With SkillDmg
                // 95 and level 2 it is 9 × 2 = 18.
                int plus_Dmg = SkillDmg / 10;
                enemy_Now_Hp -= plus_Dmg * (Player_Sc.Vip_Item_05_Lv);
            }
            Player_Sc.Enemy_Boss_NowHP = enemy_Now_Hp;

            Enemy_State = 1;
            Player_Sc.Boss_enemy_Hp_Slider.GetComponent<Slider>().value = enemy_Now_Hp;
            Player_Sc.Boss_enemy_Hp_Slidertext1.text = enemy_Now_Hp + "";
            // Rewards are paid only when no extra bar remains and the boss is not already dead.
            if (enemy_Now_Hp <= 0 && enemy_Max_Hp2 <= 0 && is_Dead == false)
            {
                gameObject.GetComponent<Animator>().SetTrigger("is_Dead"); //죽는 애니매이션 실행
                Player_Sc.Gold_Text_ANim.GetComponent<Animator>().SetTrigger("is_Get_Gold"); //12.02
                // Rolls 1 to 14, so a box drops with a chance of 1 in 14.
                a = UnityEngine.Random.RandomRange(1,15);
                if (a==6)
                {
                    Player_Sc.Box += 1;
                    Player_Sc.BoxText.text = Player_Sc.Box + "";

                    Player_Sc.PopUP.GetComponent<PopUP_Sc>().is_PopUP("수수께끼 상자를 획득했습니다.");
                }
                Debug.Log("화면에 적 : " + Player_Sc.Enemy_Count);
                // Gold rises by 300 plus 15 per player level, so level 10 gives 450.
                Player_Sc.Gold += 300 + (Player_Sc.Player_Level * 15);
                Player_Sc.is_Exp_Plus(Player_Sc.Player_Level + 10);
                for (int i = 0; i < 10; i++)
                {
                    Gold_Manager.GetComponent<Gold_manager_Sc>().is_GoldDrop(gameObject.transform.position);
                }
            }

            // Runs after the kill check, so it spends an extra bar only when one is left.
            if (enemy_Now_Hp <= 0 && enemy_Max_Hp2 > 0)
            {
                enemy_Max_Hp2 -= 1;
                Player_Sc.Boss_enemy_Hp_Slidertext2.text = "X" + enemy_Max_Hp2;
                enemy_Now_Hp = enemy_Max_Hp;
                Player_Sc.Enemy_Boss_NowHP = enemy_Now_Hp;
                Player_Sc.Boss_enemy_Hp_Slider.GetComponent<Slider>().value = enemy_Now_Hp;
                Player_Sc.Boss_enemy_Hp_Slidertext1.text = enemy_Now_Hp + "";
            }

            // Skill hits always use the crit pool, and the shown number is about double SkillDmg,
            // from 2×SkillDmg−2 to 2×SkillDmg+1. The first free crit slot is used and the loop
            // stops.
            for (int i = 0; i < Cri_Dmg_List.Count; i++)
            {
                if (Cri_Dmg_List[i].active==false)
                {

                    if (Player_Sc.Vip_Item_05_Lv >= 1)
                    {
                        int plus_Dmg = SkillDmg / 10;
                        // Uses the skill-bonus slot with the same index, whether or not it is
                        // active.
                        Plus_Skill_Dmg_List[i].GetComponent<Dmg_Text_Sc>().is_Dmg_Text(plus_Dmg * Player_Sc.Vip_Item_05_Lv, Add_text_Point.transform.position);
                        Plus_Skill_Dmg_List[i].SetActive(true);
                    }

                    Cri_Dmg_List[i].GetComponent<Dmg_Text_Sc>().is_Dmg_Text(UnityEngine.Random.RandomRange(SkillDmg*2-2, SkillDmg*2+2), Add_text_Point.transform.position);
                    Cri_Dmg_List[i].SetActive(true);
                    break;
                }
            }
        }

    }

    /// <summary>
    /// Handles one tap. It subtracts Dmg and any bonus, syncs the shared HP and slider, then
    /// handles kill, extra bar and damage text in that order.
    /// </summary>
    public void is_Enemy_Dmg()
    {
        this_rand_Cri = UnityEngine.Random.RandomRange(1, 100);
        AudioManager.GetComponent<SoundManager_Sc>().is_SoundPlay(0);
        enemy_Now_Hp -= Dmg;
        // Tap bonus is Dmg/10 per level. With Dmg 57 and level 3 it is 5 × 3 = 15, for 72 in
        // total.
        if (Player_Sc.Vip_Item_03_Lv >= 1)
        {
            int plus_Dmg = Dmg / 10;
            enemy_Now_Hp -= plus_Dmg * (Player_Sc.Vip_Item_03_Lv);
        }
        Player_Sc.Enemy_Boss_NowHP = enemy_Now_Hp;
        Player_Sc.Boss_enemy_Hp_Slider.GetComponent<Slider>().value = enemy_Now_Hp;
        Player_Sc.Boss_enemy_Hp_Slidertext1.text = enemy_Now_Hp + "";

        // A tap kill drops gold 11 times, once here and 10 times in the loop below. It also clears
        // the player's boss flags right away.
        if (enemy_Now_Hp <= 0 && enemy_Max_Hp2 <= 0 && is_Dead == false)
        {
            Gold_Manager.GetComponent<Gold_manager_Sc>().is_GoldDrop(gameObject.transform.position);
            Player_Sc.Gold_Text_ANim.GetComponent<Animator>().SetTrigger("is_Get_Gold"); //12.02
            gameObject.GetComponent<Animator>().SetTrigger("is_Dead"); //죽는 애니매이션 실행
            Debug.Log("화면에 적 : " + Player_Sc.Enemy_Count);
            // Rolls 1 to 19, so the tap box chance is 1 in 19.
            a = UnityEngine.Random.RandomRange(1, 20);
            if (a == 6)
            {
                Player_Sc.Box += 1;
                Player_Sc.BoxText.text = Player_Sc.Box + "";

                Player_Sc.PopUP.GetComponent<PopUP_Sc>().is_PopUP("수수께끼 상자를 획득했습니다.");
            }
            Player_Sc.Gold += 300 + (Player_Sc.Player_Level * 15);
            Player_Sc.is_Exp_Plus(23);
            Player_Sc.ScrollCount = 0;
            Player_Sc.is_Boss_On = 0;
            for (int i = 0; i < 10; i++)
            {
                Gold_Manager.GetComponent<Gold_manager_Sc>().is_GoldDrop(gameObject.transform.position);
            }
        }

        if (enemy_Now_Hp <= 0 && enemy_Max_Hp2 > 0)
        {
            enemy_Max_Hp2 -= 1;
            Player_Sc.Boss_enemy_Hp_Slidertext2.text = "X" + enemy_Max_Hp2;
            enemy_Now_Hp = enemy_Max_Hp;
            Player_Sc.Enemy_Boss_NowHP = enemy_Now_Hp;
            Player_Sc.Boss_enemy_Hp_Slider.GetComponent<Slider>().value = enemy_Now_Hp;
            Player_Sc.Boss_enemy_Hp_Slidertext1.text = enemy_Now_Hp + "";
        }

        // Cri is compared to the roll. A roll at or below Cri shows the crit text.
        if (Player_Sc.Cri < this_rand_Cri)
        {
            // The roll only picks which text is shown and its number. HP was already reduced by
            // Dmg above. The normal text shows Dmg−2 to Dmg+1.
            for (int i = 0; i < Dmg_List.Count; i++)
            {
                if (Dmg_List[i].active == false)
                {
                    Dmg_List[i].GetComponent<Dmg_Text_Sc>().is_Dmg_Text(UnityEngine.Random.RandomRange(Dmg - 2, Dmg + 2), Add_text_Point.transform.position);
                    Dmg_List[i].SetActive(true);

                    if (Player_Sc.Vip_Item_03_Lv >= 1)
                    {
                        int plus_Dmg = Dmg / 10;
                        Plus_Dmg_Dmg_List[i].GetComponent<Dmg_Text_Sc>().is_Dmg_Text(plus_Dmg * Player_Sc.Vip_Item_03_Lv, Add_text_Point.transform.position);
                        Plus_Dmg_Dmg_List[i].SetActive(true);
                    }

                    // Returning after one shown text means the Enemy_State reset at the end runs
                    // only when no slot was free.
                    return;
                }
            }
        }

        if (Player_Sc.Cri >= this_rand_Cri)
        {
            for (int i = 0; i < Cri_Dmg_List.Count; i++)
            {
                if (Cri_Dmg_List[i].active == false)
                {
                    Cri_Dmg_List[i].GetComponent<Dmg_Text_Sc>().is_Dmg_Text(UnityEngine.Random.RandomRange(Dmg * 2 - 2, Dmg * 2 + 2), Add_text_Point.transform.position);
                    Cri_Dmg_List[i].SetActive(true);

                    if (Player_Sc.Vip_Item_03_Lv >= 1)
                    {
                        int plus_Dmg = Dmg / 10;
                        Plus_Dmg_Dmg_List[i].GetComponent<Dmg_Text_Sc>().is_Dmg_Text(plus_Dmg * Player_Sc.Vip_Item_03_Lv, Add_text_Point.transform.position);
                        Plus_Dmg_Dmg_List[i].SetActive(true);
                    }

                    return;
                }
            }
        }

        if (Player_Sc.Player_State == 0)
        {
            Enemy_State = 0;
        }

    }

    /// <summary>
    /// Passing 1 plays the effect and 0 stops it. Any other value does nothing.
    /// </summary>
    public void is_ParticleOn(int num)
    {
        if (num==1)
        {
            Enemy_Eff.GetComponent<ParticleSystem>().Play();
        }
        if (num == 0)
        {
            Enemy_Eff.GetComponent<ParticleSystem>().Stop();
        }
    }

    /// <summary>
    /// Passing 1 marks the boss dead, which starts the FixedUpdate countdown. Other values are
    /// ignored.
    /// </summary>
    public void isDead_Ok(int num)
    {
        if (num == 1)
        {
            is_Dead = true;
        }
    }
    /// <summary>
    /// Sets fixed health of 1000 with no extra bars. This changes only the local fields, not the
    /// shared player values.
    /// </summary>
    public void is_Rivive()
    {
        enemy_Now_Hp = 1000;
        enemy_Max_Hp2 = 0;
        enemy_Max_Hp = 1000;
    }
}
