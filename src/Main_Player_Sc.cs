/*
 * Runs the player side of an auto-battling runner in Unity: it scrolls a parallax background while
 * running, switches to attacking on enemy contact, and holds level, gold, gems, skill levels and
 * cooldowns, VIP items, skins, rebirth and loot boxes. Start loads state through Save_Manager_Sc
 * and applies fresh defaults unless is_Save_OK is 1. It then starts two loops: Save_Co saves every
 * 0.3 s and Player_Ai ticks every 0.1 s of scaled time. Each tick advances cooldowns, the
 * double-speed timer and VIP income, refreshes the UI and recomputes Time.timeScale, so every
 * tick-counted timer speeds up with the game. FixedUpdate scrolls the background and clamps
 * values; the other public methods change this shared state and push it to the UI.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Main_Player_Sc : MonoBehaviour
{
    public GameObject Save_Manager;
    public GameObject PopUP;
    public GameObject Fade;
    public GameObject Rain;
    /// <summary>
    /// The background lists are indexed in parallel: is_Scroll_BG hides entry i in all three and
    /// shows the same new index in each, so each must hold at least Back_Back_Ground_List.Count
    /// items.
    /// </summary>
    public List<GameObject> Back_Ground_List;
    public List<GameObject> Back_Back_Ground_List;
    public List<GameObject> Back_Back_Back_Ground_List;
    /// <summary>
    /// Near layer, moved left at 6 units per second and snapped back to its Awake position once x
    /// reaches -33.6.
    /// </summary>
    public GameObject Back_Ground;
    /// <summary>
    /// Far layer, moved left at 0.25 units per second and snapped back once x reaches -11.5.
    /// </summary>
    public GameObject Back_Back_Ground;
    /// <summary>
    /// Every entry needs a Boss_Enemy_Sc; is_Scroll_BG shows one at a time and writes the boss HP
    /// fields into it.
    /// </summary>
    public List<GameObject> Enemy_List;
    public List<GameObject> Enemy_BossList;

    public List<GameObject> Skin01;
    public List<GameObject> Skin02;
    public List<GameObject> Skin03;

    /// <summary>
    /// 0 is the default look; 1 and 2 are the bought skins, set by is_SkinOn_Off.
    /// </summary>
    public int Skin_num;
    public int Skin_01_Buy_Ok, Skin_02_Buy_Ok;
    /// <summary>
    /// Set to 10 by skin 1 and cleared only when skin 0 is chosen.
    /// </summary>
    public int Skin_Gold_Bonus;
    /// <summary>
    /// Added into Time.timeScale wherever it's recomputed; skin 2 sets 0.2.
    /// </summary>
    public float Skin_Speed_Bonus;
    public int Skin_Exp_Bonus;
    public List<GameObject> Skin_Buy_Bt;
    public int ScrollCount;
    /// <summary>
    /// While 1, FixedUpdate forces the attack state on every physics step, and Player_Ai won't
    /// return to running.
    /// </summary>
    public int is_Boss_On;
    public GameObject Boss_Enemy;
    /// <summary>
    /// Player_Ai switches back to running when this is 0 or below and no boss is up, clamping it to
    /// 0.
    /// </summary>
    public int Enemy_Count;
    /// <summary>
    /// Index into Enemy_List of the enemy now shown; is_Rivive resets that entry.
    /// </summary>
    public int Enemy_Kind;
    public List<GameObject> Skill_Icon_List;
    public List<GameObject> Vip_Item_List;
    public GameObject Vip_Item_Buy_Bt;
    /// <summary>
    /// Captured in Awake; the scroll code snaps each layer back to exactly these points.
    /// </summary>
    public Vector3 Old_Back_Gorund_Pos;
    public Vector3 Old_BackBack_Gorund_Pos;
    public GameObject Player_ANim;

    public int Player_State; // 0 : Run   1: Atk   2: Die   3: End

    public GameObject SoundManager;
    public GameObject SoundManager2;
    /// <summary>
    /// Counts near-layer wraps; at 2 the background theme changes and it goes back to 0.
    /// </summary>
    public int is_BackGround_Change_Count;

    public int player_Atk, player_Old_Atk;
    public int now_Enemy_Num;
    public int Skill_Dmg;

    public int Player_Level;
    public int Max_Exp, Now_Exp;

    /// <summary>
    /// Vip is the gem count, spent on skins and raised by boxes, rebirth, the ending and VIP item
    /// 2.
    /// </summary>
    public int Gold, Vip;

    public string PlayerMoney_String;

    /// <summary>
    /// 1 while double-speed mode runs; adds 0.8 to the time scale until Db_Speed_Mode_Slider
    /// drains.
    /// </summary>
    public int Db_Speed_On;
    public GameObject Bff_Img;




    /// <summary>
    /// Skill_Point pays for Q, W and E levels; R_Skill_Point, earned every sixth level, pays only
    /// for R.
    /// </summary>
    public int Skill_Point , R_Skill_Point;

    public int Cri;

    /* 보스몹용 변수 */
    public int Enemy_Boss_MaxHp, Enemy_Boss_NowHP, Enemy_Boss_MaxHp2;
    /* 처치몹 킬수용 변수 */
    public int Enemy_Kill_num;
    public string Enemy_KIll_Num_Text;
    public Text Enemy_Kill_text;
    /* 그 외 뽀로기 */
    public int Vip_Item_01_Lv, Vip_Item_01_Count, Vip_Item_01_MaxCount;
    public Text Vip_Item_01_Text;
    public GameObject Vip_01_Slider;
    public int Vip_Item_02_Lv, Vip_Item_02_Count, Vip_Item_02_MaxCount;
    public Text Vip_Item_02_Text;
    public GameObject Vip_02_Slider;
    public int Vip_Item_03_Lv;
    public Text Vip_Item_03_Text;
    public int Vip_Item_04_Lv;
    public float Vip_Item_04_Speed;
    public Text Vip_Item_04_Text;
    public int Vip_Item_05_Lv;
    public Text Vip_Item_05_Text;

    public Text Player_Level_Text;

    public Text Vip_Text;
    public string Vip_Text_String;

    public Text Gold_Text;
    public GameObject Gold_Text_ANim;



    public Slider Exp_Slider;
    public Slider Db_Speed_Mode_Slider;
    public GameObject Boss_enemy_Hp_Slider;
    public Text Boss_enemy_Hp_Slidertext1;
    public Text Boss_enemy_Hp_Slidertext2;
    public int Q_Skill_Lv;
    public int W_Skill_Lv;
    public int E_Skill_Lv;
    public int R_Skill_Lv;

    public GameObject R_Eff;

    /// <summary>
    /// Ready is 1 when a skill can fire; Cool is its cooldown progress from 0 to 1, mirrored on the
    /// icon slider.
    /// </summary>
    public int Q_Skill_Ready, W_Skill_Ready, E_Skill_Ready, R_Skill_Ready;
    public float Q_Skill_Cool, W_Skill_Cool, E_Skill_Cool, R_Skill_Cool;
    public int BackGound_Kind;

    public GameObject Item_01;
    public int item_01_Lv, item_01_Cost, item_01_Atk;

    public GameObject Item_02;
    public int item_02_Lv, item_02_Cost, item_02_Atk;

    public GameObject Item_03;
    public int item_03_Lv, item_03_Cost, item_03_Atk;

    public GameObject Item_04;
    public int item_04_Lv, item_04_Cost, item_04_Atk;

    public GameObject Item_05;
    public int item_05_Lv, item_05_Cost, item_05_Atk;

    public GameObject Item_06;
    public int item_06_Lv, item_06_Cost, item_06_Atk;


    /// <summary>
    /// Read right after Game_Load in Start; Save_Co sets it to 1 after each save.
    /// </summary>
    public int is_Save_OK;

    public Text Atk_Text;
    public string Atkkkk_Texttt;

    public GameObject Lv_Eff_Anim;

    public Text Rivive_Gold_Text;
    public string Rivive_Gold_Text_String;
    public Text Rivive_Vip_Text;
    public string Rivive_Vip_Text_String;
    /// <summary>
    /// Rivive_Num counts rebirths made at 400 or more kills, and each one raises later rebirth
    /// payouts by 1,000,000 gold.
    /// </summary>
    public int Rivive_Gold, Rivive_Vip, Rivive_Num;

    public GameObject Eending_Comic;

    /// <summary>
    /// Unopened loot boxes; each successful is_Box_Open spends one.
    /// </summary>
    public int Box;
    public Text BoxText;

    public int CooPoon1;
    public int CooPoon2;
    public int CooPoon3;
    public int CooPoon4;
    public int CooPoon5;
    public int CooPoon6;
    public int CooPoon7;
    public int CooPoon8;
    public int CooPoon9;
    public int CooPoon10;

    /// <summary>
    /// Runs before Start, so these defaults are in place before Game_Load is called.
    /// </summary>
    private void Awake()
    {
        Screen.SetResolution(720, 1280, true);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Max_Exp = 100;
        player_Atk = 15;
        Player_Level = 1;
        Vip = 10;

        // Must be taken before any scrolling, since is_Scroll_BG resets the layers to these exact
        // positions.
        Old_Back_Gorund_Pos = Back_Ground.transform.position; Old_BackBack_Gorund_Pos = Back_Back_Ground.transform.position;
        // Replaces the Inspector value with the object tagged "PopUp".
        PopUP = GameObject.FindGameObjectWithTag("PopUp");

        // Taken from the level as it stands in Awake, before Game_Load runs in Start; this value
        // is added into every time-scale computation.
        Vip_Item_04_Speed = Vip_Item_04_Lv;


        Vip_Item_01_MaxCount = 20;
        // At one increment per 0.1 s Player_Ai tick, 20 ticks is 2 s and 3000 ticks is 300 s of
        // scaled time.
        Vip_Item_02_MaxCount = 3000;
        Enemy_Boss_MaxHp = 1000;Enemy_Boss_MaxHp2 = 0;
        Enemy_Boss_NowHP = 1000;


        Box = 1;BoxText.text = Box + string.Empty;
    }

    void Start()
    {
        
        // The check below runs after loading, so it sees whatever value Game_Load leaves in
        // is_Save_OK.
        Save_Manager.GetComponent<Save_Manager_Sc>().Game_Load();
        // Any value other than 1 is treated as a first run: currency, stats, boss HP and counters
        // are reset, and every shop item goes back to its start level.
        if (is_Save_OK != 1)
        {
            Gold = 100;
            Max_Exp = 100;
            player_Atk = 15;
            Player_Level = 1;
            Box = 1; BoxText.text = Box + string.Empty;
            Vip = 10;
            Gold_Text.text = Gold + string.Empty;
            Player_Level_Text.text = Player_Level + string.Empty;
            Vip_Item_01_MaxCount = 20;
            Vip_Item_02_MaxCount = 3000;
            Enemy_Boss_MaxHp = 1000; Enemy_Boss_MaxHp2 = 0;
            Enemy_Boss_NowHP = 1000;

            CooPoon1 = 0;
            CooPoon2 = 0;
            CooPoon3 = 0;
            CooPoon4 = 0;
            CooPoon5 = 0;
            CooPoon6 = 0;
            CooPoon7 = 0;
            CooPoon8 = 0;
            CooPoon9 = 0;
            CooPoon10 = 0;

            Item_01.GetComponent<State_UP_Sc>().is_Rivive();
            Item_02.GetComponent<State_UP_Sc>().is_Rivive();
            Item_03.GetComponent<State_UP_Sc>().is_Rivive();
            Item_04.GetComponent<State_UP_Sc>().is_Rivive();
            Item_05.GetComponent<State_UP_Sc>().is_Rivive();
            Item_06.GetComponent<State_UP_Sc>().is_Rivive();
            Time.timeScale = 1f;
            
        }
        // Both loops run for the object's lifetime; they are started by name, so StopCoroutine
        // with the same string stops them.
        StartCoroutine("Player_Ai");
        StartCoroutine("Save_Co");

    }
    void FixedUpdate()
    {
        // The background scrolls only while running; attacking, dying or the end state freezes it.
        if (Player_State == 0)
        {
            is_Scroll_BG(BackGound_Kind);
        }
        // Checked on every physics step, so a boss keeps the player attacking even if something
        // else sets the state to running.
        if(is_Boss_On == 1)
        {
            Player_State = 1;
            Player_ANim.GetComponent<Animator>().SetBool("is_Atk", true) ;
        }
        // State 3 turns off the player's trigger collider so no further enemies are engaged;
        // is_EndingOK turns it back on.
        if (Player_State == 3)
        {
            GetComponent<BoxCollider2D>().enabled = false;
        }
        // The cap sits 47,483,647 below int.MaxValue.
        if(Gold >= 2100000000)
        {
            Gold = 2100000000;
        }
        // Attack has a ceiling of 999,999,999; skill damage, computed from it, has its own ceiling
        // in is_Skill_SHot.
        if(player_Atk >= 999999999)
        {
            player_Atk = 999999999;
        }
    }

    public IEnumerator Save_Co()
    {
        while (true)
        {
            // Saves every 0.3 s of scaled time, so at a time scale of 2 this runs about every 0.15
            // s of real time.
            Save_Manager.GetComponent<Save_Manager_Sc>().Game_Save();
            is_Save_OK = 1;
            yield return new WaitForSeconds(0.3f);
            
        }
    }
  
    public IEnumerator Player_Ai()
    {
        while (true)
        {
            // With no enemy left and no boss up, the player returns to running, so FixedUpdate
            // resumes scrolling toward the next spawn.
            if(Enemy_Count <= 0 && is_Boss_On == 0)
            {
                Enemy_Count = 0;
                Player_State = 0;
                Player_ANim.GetComponent<Animator>().SetBool("is_Atk", false);
            }
            // The timers inside these calls count Player_Ai ticks, not seconds.
            is_Skill_Cool();
            is_2XMode_On();
            is_Text_DongGiHwa();
            is_Skill_Point();
            is_VipItem();
            // Recomputed every tick, so speed changes take effect within 0.1 s. Example: VIP speed
            // 0, skin 0.2, double mode on gives 1 + 0 + 0.2 + 0.8 = 2.0.
            if(Db_Speed_On == 1)
            {
                Time.timeScale = (1f + Vip_Item_04_Speed +Skin_Speed_Bonus + 0.8f);
            }
            if (Db_Speed_On == 0)
            {
                Time.timeScale = (1f + Vip_Item_04_Speed + Skin_Speed_Bonus);
            }


            // The #,### pattern adds group separators, so 1234567 shows as 1,234,567; for 0 it
            // yields an empty string.
            Atkkkk_Texttt = string.Format("{0:#,###}", player_Atk);
            Atk_Text.text = "공격력 : " + Atkkkk_Texttt;

            Enemy_KIll_Num_Text = string.Format("{0:#,###}", Enemy_Kill_num);
            Enemy_Kill_text.text = "적처치 : " + Enemy_KIll_Num_Text;
            // WaitForSeconds uses scaled time, so a higher time scale runs this loop, and every
            // timer it drives, faster in real time.
            yield return new WaitForSeconds(0.1f);
        }

    }
    public void OnTriggerEnter2D(Collider2D other)
    {
        // Contact with an Enemy-tagged collider stops the run and starts the attack animation, and
        // FixedUpdate then stops scrolling.
        if (other.gameObject.tag == "Enemy")
        {
            Player_State = 1;
            Player_ANim.GetComponent<Animator>().SetBool("is_Atk", true);
        }
    }

    public void Run_Player()
    {
        Player_ANim.GetComponent<Animator>().SetBool("is_Atk", false);
        Player_State = 0;
    }

    /// <summary>
    /// Fires a skill only while attacking (state 1), when its level is at least 1 and its Ready
    /// flag is 1. num 1 is Q, 2 is E, 3 is R and 4 is W, which differs from is_Skill_SHot, where 2
    /// is W and 4 is R. Firing clears Ready and the cooldown, shows the icon's closed overlay and
    /// sets the matching animator trigger.
    /// </summary>
    public void is_QSkill(int num)
    {
        if (Player_State == 1)
        {
           
            if (num == 1 && Q_Skill_Ready == 1 && Q_Skill_Lv >= 1)
            {
                Skill_Icon_List[0].GetComponent<SKill_Icon_Sc>().Close_Skill.SetActive(true);
                Q_Skill_Ready = 0; Q_Skill_Cool = 0f;
                Skill_Icon_List[0].GetComponent<SKill_Icon_Sc>().Cool_Slider.value = Q_Skill_Cool;
                SoundManager.GetComponent<SoundManager_Sc>().is_SoundPlay(1);
                Player_ANim.GetComponent<Animator>().SetTrigger("is_Q");
            }
            if (num == 2 && E_Skill_Ready == 1 && E_Skill_Lv >= 1)
            {
                Skill_Icon_List[2].GetComponent<SKill_Icon_Sc>().Close_Skill.SetActive(true);
                E_Skill_Ready = 0; E_Skill_Cool = 0f;
                Skill_Icon_List[2].GetComponent<SKill_Icon_Sc>().Cool_Slider.value = E_Skill_Cool;
                Player_ANim.GetComponent<Animator>().SetTrigger("is_E");
            }
            if (num == 3 && R_Skill_Ready == 1 && R_Skill_Lv >= 1)
            {
                // R also restarts its particle effect on R_Eff before the animation trigger.
                R_Eff.SetActive(true);
                R_Eff.GetComponent<ParticleSystem>().Play();
                Skill_Icon_List[3].GetComponent<SKill_Icon_Sc>().Close_Skill.SetActive(true);
                R_Skill_Ready = 0; R_Skill_Cool = 0f;
                Skill_Icon_List[3].GetComponent<SKill_Icon_Sc>().Cool_Slider.value = R_Skill_Cool;
                Player_ANim.GetComponent<Animator>().SetTrigger("is_R");
            }
            // W uses the is_Q2 trigger and plays sounds on both sound managers.
            if (num == 4 && W_Skill_Lv >= 1 && W_Skill_Ready == 1)
            {
                Skill_Icon_List[1].GetComponent<SKill_Icon_Sc>().Close_Skill.SetActive(true);
                W_Skill_Ready = 0;W_Skill_Cool = 0f;
                Skill_Icon_List[1].GetComponent<SKill_Icon_Sc>().Cool_Slider.value = W_Skill_Cool;
                Player_ANim.GetComponent<Animator>().SetTrigger("is_Q2");
                SoundManager.GetComponent<SoundManager_Sc>().is_SoundPlay(1);
                SoundManager2.GetComponent<SoundManager_Sc>().is_SoundPlay(0);
            }
        }
    }

    /// <summary>
    /// Player_Ai calls this once per tick to lift finished overlays and advance running cooldowns.
    /// </summary>
    public void is_Skill_Cool()
    {
        // Overlays are lifted here, before the cooldowns advance, so an icon opens on the tick
        // after its skill becomes ready.
        if (Q_Skill_Lv > 0 && Q_Skill_Cool >= 1f)
        {
            Skill_Icon_List[0].GetComponent<SKill_Icon_Sc>().Close_Skill.SetActive(false);
        }
        if (W_Skill_Lv > 0 && W_Skill_Cool >= 1f)
        {
            Skill_Icon_List[1].GetComponent<SKill_Icon_Sc>().Close_Skill.SetActive(false);
        }
        if (E_Skill_Lv > 0 && E_Skill_Cool >= 1f)
        {
            Skill_Icon_List[2].GetComponent<SKill_Icon_Sc>().Close_Skill.SetActive(false);
        }
        if (R_Skill_Lv > 0 && R_Skill_Cool >= 1f)
        {
            Skill_Icon_List[3].GetComponent<SKill_Icon_Sc>().Close_Skill.SetActive(false);
        }

        // Per-tick steps are Q 0.014, W 0.012, E 0.018 and R 0.0015. These take about 72, 84, 56
        // and 667 ticks, roughly 7.2, 8.4, 5.6 and 66.7 s of scaled time. Once Ready is 1 the
        // value stops growing until the skill is used again.
        if (Q_Skill_Ready == 0)
        {
            Q_Skill_Cool += 0.014f;
            Skill_Icon_List[0].GetComponent<SKill_Icon_Sc>().Cool_Slider.value = Q_Skill_Cool;
            if (Q_Skill_Cool >= 1f)
            {
                Q_Skill_Ready = 1;
            }
        }
        if (W_Skill_Ready == 0)
        {
            W_Skill_Cool += 0.012f;
            Skill_Icon_List[1].GetComponent<SKill_Icon_Sc>().Cool_Slider.value = W_Skill_Cool;
            if (W_Skill_Cool >= 1f)
            {
                W_Skill_Ready = 1;
            }
        }
        if (E_Skill_Ready == 0)
        {
            E_Skill_Cool += 0.018f;
            Skill_Icon_List[2].GetComponent<SKill_Icon_Sc>().Cool_Slider.value = E_Skill_Cool;
            if (E_Skill_Cool >= 1f)
            {
                E_Skill_Ready = 1;
            }
        }
        if (R_Skill_Ready == 0)
        {
            R_Skill_Cool += 0.0015f;
            Skill_Icon_List[3].GetComponent<SKill_Icon_Sc>().Cool_Slider.value = R_Skill_Cool;
            if (R_Skill_Cool >= 1f)
            {
                R_Skill_Ready = 1;
            }
        }
    }

    /// <summary>
    /// Damage uses integer division. With attack 15 and Q level 2, Q does 15 + (15/5)*2 = 21. Below
    /// attack 5, the Q bonus is 0. Each skill's damage is computed in long and capped at
    /// 2,000,000,000, so a large attack or level can't wrap it negative.
    /// </summary>
    public void is_Skill_SHot(int num)
    {
        player_Old_Atk = player_Atk;


        // num 0 clears the damage; any num outside 0 to 4 leaves Skill_Dmg as it was.
        if (num == 0)
        {
            Skill_Dmg = 0;
        }
        if (num == 1)
        {
            Skill_Dmg = (int)System.Math.Min(player_Atk + ((long)(player_Atk / 5) * Q_Skill_Lv), 2000000000);
        }
        if (num == 2)
        {
            Skill_Dmg = (int)System.Math.Min(player_Atk + ((long)(player_Atk / 4) * W_Skill_Lv), 2000000000);
        }
        if (num == 3)
        {
            Skill_Dmg = (int)System.Math.Min(player_Atk + ((long)(player_Atk / 6) * E_Skill_Lv), 2000000000);
        }
        if (num == 4)
        {
            // R doesn't divide the attack: it does 4 × attack × level, so attack 15 at R level 2
            // gives 120.
            Skill_Dmg = (int)System.Math.Min(((long)player_Atk + player_Atk + player_Atk + player_Atk) * R_Skill_Lv, 2000000000);
        }
       
    }
 

    /// <summary>
    /// Moves both layers left by scaled delta time, which inside FixedUpdate is the fixed step.
    /// Each near-layer wrap spawns the next enemy, and every second wrap changes the theme.
    /// </summary>
    public void is_Scroll_BG(int num)
    {
        Back_Back_Ground.transform.position -= Vector3.right * 0.25f * Time.deltaTime; 
        Back_Ground.transform.position -= Vector3.right * 6f * Time.deltaTime;

        // -33.6 is an absolute x, so the distance covered before a wrap depends on the start
        // position saved in Awake.
        if (Back_Ground.transform.position.x <= -33.6f)
        {
            Back_Ground.transform.position = Old_Back_Gorund_Pos;
            ScrollCount++;
            // ScrollCount is only ever incremented, so this holds on every wrap.
            if (ScrollCount >= 1)
            {
                is_BackGround_Change_Count++;
                // Only one enemy is shown at a time, so all are hidden before one is picked.
                for (int i = 0; i < Enemy_List.Count; i++)
                {
                    Enemy_List[i].active = false;
                }

                // The last entry of Enemy_List is kept for the appearance at exactly 999 kills.
                // Any other kill count picks one of the others. Enemy_Kind names the boss shown, so a
                // save during that fight loads the same boss.
                if (Enemy_Kill_num == 999)
                {
                    Enemy_Kind = Enemy_List.Count - 1;
                    Enemy_List[Enemy_List.Count - 1].SetActive(true);
                    Enemy_List[Enemy_List.Count - 1].GetComponent<Boss_Enemy_Sc>().enemy_Now_Hp = Enemy_Boss_MaxHp;
                    Enemy_List[Enemy_List.Count - 1].GetComponent<Boss_Enemy_Sc>().enemy_Max_Hp = Enemy_Boss_MaxHp;
                    Enemy_List[Enemy_List.Count - 1].GetComponent<Boss_Enemy_Sc>().enemy_Max_Hp2 = Enemy_Boss_MaxHp2;
                }
                if (Enemy_Kill_num != 999)
                {
                    // With int arguments RandomRange excludes the max, so with 5 entries this
                    // picks indexes 0 to 3.
                    Enemy_Kind = Random.RandomRange(0, Enemy_List.Count - 1);
                    Enemy_List[Enemy_Kind].SetActive(true);
                    // Whichever enemy is chosen starts from the current boss HP fields.
                    Enemy_List[Enemy_Kind].GetComponent<Boss_Enemy_Sc>().enemy_Now_Hp = Enemy_Boss_MaxHp;
                    Enemy_List[Enemy_Kind].GetComponent<Boss_Enemy_Sc>().enemy_Max_Hp = Enemy_Boss_MaxHp;
                    Enemy_List[Enemy_Kind].GetComponent<Boss_Enemy_Sc>().enemy_Max_Hp2 = Enemy_Boss_MaxHp2;
                }
                

            }
        }

        // Evaluated on every step, but the count changes only on a wrap.
        if (is_BackGround_Change_Count >= 2)
        {
            for (int i = 0; i < Back_Back_Ground_List.Count; i++)
            {
                Back_Back_Ground_List[i].active = false;
                Back_Ground_List[i].active = false;
                Back_Back_Back_Ground_List[i].active = false;
            }
            // The fade animation is triggered in the same step as the layer swap.
            Fade.GetComponent<Animator>().SetTrigger("is_Move");
            // The int max is exclusive, so every theme index can come up, including the current
            // one.
            BackGound_Kind = Random.RandomRange(0, Back_Back_Ground_List.Count);
            Back_Back_Ground_List[BackGound_Kind].active = true;
            Back_Ground_List[BackGound_Kind].active = true;
            Back_Back_Back_Ground_List[BackGound_Kind].active = true;

            is_BackGround_Change_Count = 0;

            // Themes 1 and 3 get rain on a 1-in-2 roll (RandomRange(0, 2) gives 0 or 1). If the
            // roll fails, rain keeps its earlier state; every other theme turns it off.
            if (BackGound_Kind == 1 || BackGound_Kind == 3)
            {
                if (Random.RandomRange(0, 2) == 1)
                {
                    Rain.active = true;
                }
            }
            else
            {
                Rain.active = false;
            }
        }

        // The far layer wraps on its own, independently of spawning.
        if (Back_Back_Ground.transform.position.x <= -11.5f)
        {
            Back_Back_Ground.transform.position = Old_BackBack_Gorund_Pos;
        }


    }

    /// <summary>
    /// Levels up at most once per call and drops any leftover experience. Example: Now 90, Max 100,
    /// +30 raises the level, sets Now to 0 and Max to 200.
    /// </summary>
    public void is_Exp_Plus(int num)
    {
        Now_Exp += num;
        if(Now_Exp >= Max_Exp)
        {
            Player_Level++;Player_Level_Text.text = Player_Level + string.Empty;
            Max_Exp += 100; Now_Exp = 0;
            Skill_Point++;

            Lv_Eff_Anim.GetComponent<Animator>().SetTrigger("is_Move");
            // Every level gives one Q/W/E point; levels 6, 12, 18 and so on also give an R point.
            if((Player_Level % 6) == 0)
                R_Skill_Point++;
        }
    }
    /// <summary>
    /// Applies double speed at once instead of waiting for the next Player_Ai tick.
    /// </summary>
    public void is_2X_Mode()
    {
        Db_Speed_On = 1;
        Time.timeScale = (1f + Vip_Item_04_Speed + Skin_Speed_Bonus + 0.8f) ;
        Bff_Img.SetActive(true);
    }
    public void is_2XMode_On()
    {
        if (Db_Speed_On == 1)
        {
            // Drains 0.0003 per tick, so a full slider of 1 lasts about 3,334 ticks, roughly 333 s
            // of scaled time.
            Db_Speed_Mode_Slider.value -= 0.0003f;
            if (Db_Speed_Mode_Slider.value <= 0f)
            {
                Bff_Img.SetActive(false);
                Db_Speed_On = 0;
                Time.timeScale = (1f + Vip_Item_04_Speed + Skin_Speed_Bonus);
                // Refilled to 1 so the next activation starts full.
                Db_Speed_Mode_Slider.value = 1f;
            }
        }
    }


    /// <summary>
    /// Player_Ai calls this every tick to push experience, gems, VIP item levels and gold to the
    /// UI, using the same #,### formatting.
    /// </summary>
    public void is_Text_DongGiHwa()
    {
        Exp_Slider.maxValue = Max_Exp;
        Exp_Slider.value = Now_Exp;

        Vip_Text_String = string.Format("{0:#,###}", Vip);
        Vip_Text.text = Vip_Text_String;
        Vip_Item_01_Text.text = "+" + Vip_Item_01_Lv;
        Vip_Item_02_Text.text = "+" + Vip_Item_02_Lv;
        Vip_Item_03_Text.text = "+" + Vip_Item_03_Lv;
        Vip_Item_04_Text.text = "+" + Vip_Item_04_Lv;
        Vip_Item_05_Text.text = "+" + Vip_Item_05_Lv;

        PlayerMoney_String = string.Format("{0:#,###}", Gold);

        Gold_Text.text = PlayerMoney_String + "Gold";
    }

    /// <summary>
    /// Shows the point badge and count on the Q, W and E icons when regular points remain, and on R
    /// when R points remain. Badges are hidden again once the points are spent.
    /// </summary>
    public void is_Skill_Point()
    {
        if(Skill_Point >= 1)
        {
            if (Skill_Icon_List != null)
            {
                Skill_Icon_List[0].GetComponent<SKill_Icon_Sc>().Skill_Point_Img.SetActive(true);
                Skill_Icon_List[0].GetComponent<SKill_Icon_Sc>().SKill_Point_text.text = Skill_Point + string.Empty;

                Skill_Icon_List[1].GetComponent<SKill_Icon_Sc>().Skill_Point_Img.SetActive(true);
                Skill_Icon_List[1].GetComponent<SKill_Icon_Sc>().SKill_Point_text.text = Skill_Point + string.Empty;

                Skill_Icon_List[2].GetComponent<SKill_Icon_Sc>().Skill_Point_Img.SetActive(true);
                Skill_Icon_List[2].GetComponent<SKill_Icon_Sc>().SKill_Point_text.text = Skill_Point + string.Empty;
            }
        }
        if(R_Skill_Point >= 1)
        {
            Skill_Icon_List[3].GetComponent<SKill_Icon_Sc>().Skill_Point_Img.SetActive(true);
            Skill_Icon_List[3].GetComponent<SKill_Icon_Sc>().SKill_Point_text.text = R_Skill_Point + string.Empty;
        }


        // The loop stops at Count - 1, so it hides the badges on every icon but the last; the R
        // branch below handles that one.
        if (Skill_Point <= 0 && Skill_Icon_List[0].active == true)
        {
            for(int i = 0; i < (Skill_Icon_List.Count - 1); i++)
            {
                Skill_Icon_List[i].GetComponent<SKill_Icon_Sc>().Skill_Point_Img.active = false;
            }
        }
        if (R_Skill_Point <= 0 && Skill_Icon_List[3].active == true)
        {
            Skill_Icon_List[3].GetComponent<SKill_Icon_Sc>().Skill_Point_Img.active = false;
        }


    }

    /// <summary>
    /// num 0, 1 and 2 spend a regular point on Q, W or E, and 3 spends an R point. 100 only
    /// rewrites all four level labels. Without the matching points, the level branches do nothing.
    /// </summary>
    public  void is_Skill_UP(int num)
    {
        if(Skill_Point >= 1)
        {
            if (num == 0)
            {
                Q_Skill_Lv++;Skill_Point--;
                Skill_Icon_List[0].GetComponent<SKill_Icon_Sc>().SKill_Lv_text.text = Q_Skill_Lv + string.Empty;
            }
            if (num == 1)
            {
                W_Skill_Lv++; Skill_Point--;
                Skill_Icon_List[1].GetComponent<SKill_Icon_Sc>().SKill_Lv_text.text = W_Skill_Lv + string.Empty;
            }
            if (num == 2)
            {
                E_Skill_Lv++; Skill_Point--;
                Skill_Icon_List[2].GetComponent<SKill_Icon_Sc>().SKill_Lv_text.text = E_Skill_Lv + string.Empty;
            }
        }
        if (R_Skill_Point >= 1)
        {
            if (num == 3)
            {
                R_Skill_Lv++; R_Skill_Point--;
                Skill_Icon_List[3].GetComponent<SKill_Icon_Sc>().SKill_Lv_text.text = R_Skill_Lv + string.Empty;
            }
        }

        if(num == 100)
        {
            Skill_Icon_List[0].GetComponent<SKill_Icon_Sc>().SKill_Lv_text.text = Q_Skill_Lv + string.Empty;
            Skill_Icon_List[1].GetComponent<SKill_Icon_Sc>().SKill_Lv_text.text = W_Skill_Lv + string.Empty;
            Skill_Icon_List[2].GetComponent<SKill_Icon_Sc>().SKill_Lv_text.text = E_Skill_Lv + string.Empty;
            Skill_Icon_List[3].GetComponent<SKill_Icon_Sc>().SKill_Lv_text.text = R_Skill_Lv + string.Empty;
        }

    }

    /// <summary>
    /// Forwards to the second sound manager only.
    /// </summary>
    public void is_SoundPlay(int num)
    {
        SoundManager2.GetComponent<SoundManager_Sc>().is_SoundPlay(num);
    }

    /// <summary>
    /// Player_Ai calls this every tick; each owned item counts ticks and pays out when its slider
    /// fills.
    /// </summary>
    public void is_VipItem()
    {
        if(Vip_Item_01_Lv >= 1)
        {
            Vip_01_Slider.SetActive(true);
            Vip_01_Slider.GetComponent<Slider>().maxValue = Vip_Item_01_MaxCount;
            Vip_Item_01_Count++;Vip_01_Slider.GetComponent<Slider>().value = Vip_Item_01_Count;
            if (Vip_Item_01_Count >= Vip_Item_01_MaxCount)
            {
                // At 20 ticks per payout, level 2 gives 6 gold every 2 s of scaled time, the
                // figure shown in is_Vip_Item_Buy_Bt's text.
                Gold = Gold + (Vip_Item_01_Lv * 3);
                Vip_Item_01_Count = 0;
            }
        }
        if(Vip_Item_02_Lv >= 1) /* 5분 마다 1보석 */
        {
            Vip_02_Slider.SetActive(true);
            Vip_02_Slider.GetComponent<Slider>().maxValue = Vip_Item_02_MaxCount;
            Vip_Item_02_Count++;Vip_02_Slider.GetComponent<Slider>().value = Vip_Item_02_Count;
            if (Vip_Item_02_Count >= Vip_Item_02_MaxCount)
            {
                // 3000 ticks is 300 s of scaled time; level 3 adds 3 gems each time and announces
                // it in a popup.
                Vip = Vip + (Vip_Item_02_Lv);
                Vip_Item_02_Count = 0;
                PopUP.GetComponent<PopUP_Sc>().is_PopUP("보석을" + Vip_Item_02_Lv + "개 획득했습니다.");
            }
        }
    }

    /// <summary>
    /// Shows one skin's objects and hides the other's, and only num 0 clears all three bonuses.
    /// Skin 1 sets the gold bonus without touching the speed bonus, and skin 2 does the reverse, so
    /// switching directly between them keeps the earlier bonus field.
    /// </summary>
    public void is_SkinOn_Off(int num)
    {
        if (num == 0)
        {
            for (int i = 0; i < Skin02.Count; i++)
            {
                Skin02[i].active = false;
            }
            for (int i = 0; i < Skin01.Count; i++)
            {
                Skin01[i].active = false;
            }
            Skin_num = 0;

            Skin_Speed_Bonus = 0f;
            Skin_Gold_Bonus = 0;
            Skin_Exp_Bonus = 0;
            Time.timeScale = ( 1f + Vip_Item_04_Speed + Skin_Speed_Bonus );
        }
        if (num == 1)
        {
            for (int i = 0; i < Skin02.Count; i++)
            {
                Skin02[i].active = false;
            }
            for (int i = 0; i < Skin01.Count; i++)
            {
                Skin01[i].active = true;
            }
            Skin_num = 1;
            Skin_Gold_Bonus = 10;
        }
        if (num == 2)
        {
            for (int i = 0; i < Skin01.Count; i++)
            {
                Skin01[i].active = false;
            }
            for (int i = 0; i < Skin02.Count; i++)
            {
                Skin02[i].active = true;
            }
            Skin_num = 2;
            Skin_Speed_Bonus = 0.2f;
            Time.timeScale = (1f + Vip_Item_04_Speed + Skin_Speed_Bonus);
        }
       
    }

    /// <summary>
    /// Skin 0 costs 150 gems and skin 1 costs 450. A purchase hides its buy button and equips the
    /// skin through is_SkinOn_Off; with too few gems nothing happens.
    /// </summary>
    public void is_Skin_Buyy(int num)
    {
        if(num == 0 && Vip >= 150)
        {
            Vip -= 150;
            Skin_01_Buy_Ok = 1;
            Skin_Gold_Bonus = 10;
            Skin_Buy_Bt[0].active = false;
            PopUP.GetComponent<PopUP_Sc>().is_PopUP("하이눈 야스오를 구매하였습니다.");
            is_SkinOn_Off(1);
        }
        if (num == 1 && Vip >= 450)
        {
            Vip -= 450;
            Skin_02_Buy_Ok = 1;
            Skin_Speed_Bonus = 0.2f;
            Skin_Buy_Bt[1].active = false;
            Time.timeScale = (0.1f + Vip_Item_04_Speed + Skin_Speed_Bonus);
            PopUP.GetComponent<PopUP_Sc>().is_PopUP("불의축제 야스오를 구매하였습니다.");
            is_SkinOn_Off(2);
        }
    }

    /// <summary>
    /// Reveals each VIP item at level 1 or more, so Vip_Item_List needs five entries, and rewrites
    /// the five info texts (item 4 at level 3 reads +15%). The time scale is then recomputed
    /// without the double-speed 0.8.
    /// </summary>
    public void is_Vip_Item_Buy_Bt()
    {
        if (Vip_Item_01_Lv >= 1)
        {
            Vip_Item_List[0].active = true;
        }
        if (Vip_Item_02_Lv >= 1)
        {
            Vip_Item_List[1].active = true;
        }
        if (Vip_Item_03_Lv >= 1)
        {
            Vip_Item_List[2].active = true;
        }
        if (Vip_Item_04_Lv >= 1)
        {
            Vip_Item_List[3].active = true;
        }
        if (Vip_Item_05_Lv >= 1)
        {
            Vip_Item_List[4].active = true;
        }
        Vip_Item_Buy_Bt.GetComponent<Vip_Item_Sc>().Item04_info_text.text = "게임 속도 +" + (Vip_Item_04_Lv * 5) + "% 상승";
        Vip_Item_Buy_Bt.GetComponent<Vip_Item_Sc>().Item05_info_text.text = "스킬추가 데미지 +" + (Vip_Item_05_Lv * 5) + "% 상승";
        Vip_Item_Buy_Bt.GetComponent<Vip_Item_Sc>().Item03_info_text.text = "기본공격 추가데미지 +" + (Vip_Item_03_Lv * 10) + "% 상승";
        Vip_Item_Buy_Bt.GetComponent<Vip_Item_Sc>().Item02_info_text.text = "5분당 보석 "+ Vip_Item_02_Lv +"개를 자동획득";
        Vip_Item_Buy_Bt.GetComponent<Vip_Item_Sc>().Item01_info_text.text = "2초당" + (Vip_Item_01_Lv * 3) + "Gold 자동획득";
        Time.timeScale = (1f + Vip_Item_04_Speed + Skin_Speed_Bonus);
    }

    /// <summary>
    /// Stores level, cost and attack for shop item num 0 to 5; any other num is ignored.
    /// </summary>
    public void is_Set_Item(int num, int Lv, int Cost, int Atk)
    {
        if (num == 0)
        {
            item_01_Lv = Lv;
            item_01_Cost = Cost;
            item_01_Atk = Atk;
        }
        if (num == 1)
        {
            item_02_Lv = Lv;
            item_02_Cost = Cost;
            item_02_Atk = Atk;
        }
        if (num == 2)
        {
            item_03_Lv = Lv;
            item_03_Cost = Cost;
            item_03_Atk = Atk;
        }
        if (num == 3)
        {
            item_04_Lv = Lv;
            item_04_Cost = Cost;
            item_04_Atk = Atk;
        }
        if (num == 4)
        {
            item_05_Lv = Lv;
            item_05_Cost = Cost;
            item_05_Atk = Atk;
        }
        if (num == 5)
        {
            item_06_Lv = Lv;
            item_06_Cost = Cost;
            item_06_Atk = Atk;
        }
    }


    /// <summary>
    /// Computes and shows the rebirth reward; it must run before is_Rivive, which pays Rivive_Gold
    /// and Rivive_Vip as they stand. Example: 500 kills, level 10, Rivive_Num 0 gives 500 × 400 +
    /// 1,000,000 = 1,200,000 gold, while 300 kills at level 10 give 120,000.
    /// </summary>
    public void is_Rivive_Show()
    {
        if(Enemy_Kill_num >= 400)
        {
            Rivive_Gold = (Enemy_Kill_num * (Player_Level * 40)) +((Rivive_Num + 1) * 1000000);
        }
        else
        {
            Rivive_Gold = (Enemy_Kill_num * (Player_Level * 40)) + ((Rivive_Num) * 1000000);
        }
        // Integer division: 509 kills give 50 gems.
        Rivive_Vip = Enemy_Kill_num / 10;

        Rivive_Gold_Text_String = string.Format("{0:#,###}", Rivive_Gold);
        Rivive_Gold_Text.text = "보상골드 : " + Rivive_Gold_Text_String + "Gold";
        Rivive_Vip_Text_String = string.Format("{0:#,###}", Rivive_Vip);
        Rivive_Vip_Text.text = "보상보석 : " + Rivive_Vip_Text_String + "개";
    }

    /// <summary>
    /// Replaces gold with the reward rather than adding to it, and adds the gem reward. It then
    /// resets level, experience cap, attack, skill points and levels, boss HP and kills, and
    /// restores the current enemy and every shop item.
    /// </summary>
    public void is_Rivive()
    {
        // Rivive_Num grows only here and only at 400 or more kills, so the +1 previewed by
        // is_Rivive_Show matches the count after this rebirth.
        if(Enemy_Kill_num >= 400)
        {
            Rivive_Num++;
        }
        Gold = Rivive_Gold;
        Vip += Rivive_Vip;
        PopUP.GetComponent<PopUP_Sc>().is_PopUP("환생하였습니다.");

        Lv_Eff_Anim.GetComponent<Animator>().SetTrigger("is_Move");
        Player_Level = 1;
        Max_Exp = 100;
        player_Atk = 15;
        Skill_Point = 0;
        R_Skill_Point = 0;

        Enemy_Boss_MaxHp = 1000;Enemy_Boss_MaxHp2 = 0;
        Enemy_Boss_NowHP = 1000;Enemy_Kill_num = 0;
        Q_Skill_Lv = 0;
        W_Skill_Lv = 0;
        E_Skill_Lv = 0;
        R_Skill_Lv = 0;
        Enemy_List[Enemy_Kind].GetComponent<Boss_Enemy_Sc>().is_Rivive();
        Player_Level_Text.text = Player_Level + string.Empty;
        Item_01.GetComponent<State_UP_Sc>().is_Rivive();
        Item_02.GetComponent<State_UP_Sc>().is_Rivive();
        Item_03.GetComponent<State_UP_Sc>().is_Rivive();
        Item_04.GetComponent<State_UP_Sc>().is_Rivive();
        Item_05.GetComponent<State_UP_Sc>().is_Rivive();
        Item_06.GetComponent<State_UP_Sc>().is_Rivive();
    }

    public void is_Box_Open()
    {
        if(Box > 0)
        {
            // The int max is exclusive, so Roll is 1 to 99: 69 of 99 rolls give 30 to 49 gems and
            // the other 30 give 40 to 99.
            int Roll = Random.RandomRange(1, 100);
            if (Roll < 70)
            {
                int Gems = Random.RandomRange(30, 50);
                Vip += Gems;
                PopUP.GetComponent<PopUP_Sc>().is_PopUP("상자를 열어 보석 " + Gems + "개를 얻었습니다.");
            }
            if (Roll >= 70)
            {
                int Gems = Random.RandomRange(40, 100);
                Vip += Gems;
                PopUP.GetComponent<PopUP_Sc>().is_PopUP("상자를 열어 보석 " + Gems + "개를 얻었습니다.");
            }

            Box--;BoxText.text = Box + string.Empty;

        }
    }

    /// <summary>
    /// Closes the ending comic, calls Load_Main.is_Start, returns the player to running with the
    /// collider back on after state 3, and grants 1000 gems.
    /// </summary>
    public void is_EndingOK()
    {
        Eending_Comic.GetComponent<Animator>().SetTrigger("is_Close");
        Eending_Comic.GetComponent<Load_Main>().is_Start();
        Eending_Comic.SetActive(false);
        Player_State = 0;
        GetComponent<BoxCollider2D>().enabled = true;
        Vip += 1000;
        PopUP.GetComponent<PopUP_Sc>().is_PopUP("보석 1000개를 획득했습니다.");
    }

    public void is_EndGame()
    {
        // Application.Quit has no effect inside the Unity editor.
        Application.Quit();
    }
}
