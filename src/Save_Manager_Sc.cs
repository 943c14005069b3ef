/*
 * Copies the player's progress between PlayerPrefs and the Main_Player_Sc on Player. Game_Load
 * reads each key into that component, then rebuilds what depends on it: bought-skin buttons, the
 * active skin and its bonus, the chosen background and enemy, the six upgrade items, the box label
 * and Time.timeScale. Game_Save writes the fields back under the same key strings, so a key
 * renamed in one method must be renamed in the other. Keys that were never written read as 0 (or
 * 0f), which is what a first run without a save gets.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Save_Manager_Sc : MonoBehaviour
{
    /// <summary>
    /// Must be assigned in the Inspector before Awake, which caches its Main_Player_Sc; both public
    /// methods work only through that cached component.
    /// </summary>
    public GameObject Player;
    private Main_Player_Sc Player_Sc;

    /// <summary>
    /// Scratch vectors for Game_Load: only x comes from the save, while y and z are copied from the
    /// current background transforms.
    /// </summary>
    public Vector3 Back_Pos;
    public Vector3 BackBack_Pos;

    void Awake()
    {
        Player_Sc = Player.GetComponent<Main_Player_Sc>();
    }

    public void Game_Load()
    {
        Player_Sc.is_Save_OK = PlayerPrefs.GetInt("is_Save_OK");

        Player_Sc.Gold = PlayerPrefs.GetInt("PlayerGold");

        Player_Sc.Vip = PlayerPrefs.GetInt("Vip");

        Player_Sc.player_Atk = PlayerPrefs.GetInt("player_Atk");

        Player_Sc.Player_Level = PlayerPrefs.GetInt("Player_Level");

        Player_Sc.Max_Exp = PlayerPrefs.GetInt("Player_Max_Exp");
        Player_Sc.Now_Exp = PlayerPrefs.GetInt("Player_Now_Exp");

        // Player_Level is assigned directly, so its label is written here as well.
        Player_Sc.Player_Level_Text.text = Player_Sc.Player_Level + "";

        Player_Sc.Rivive_Num = PlayerPrefs.GetInt("Rivive_Num");

        Player_Sc.Skin_num = PlayerPrefs.GetInt("Skin_num");

        Player_Sc.Skin_01_Buy_Ok = PlayerPrefs.GetInt("Skin_01_Buy_Ok");
        Player_Sc.Skin_02_Buy_Ok = PlayerPrefs.GetInt("Skin_02_Buy_Ok");

        // A stored flag of 1 means that skin was bought, so its buy button (index 0 for skin 1,
        // index 1 for skin 2) is hidden; any other value leaves the button as it is.
        if(Player_Sc.Skin_01_Buy_Ok == 1)
        {
            Player_Sc.Skin_Buy_Bt[0].SetActive(false);
        }
        if(Player_Sc.Skin_02_Buy_Ok == 1)
        {
            Player_Sc.Skin_Buy_Bt[1].SetActive(false);
        }

        // Bonuses are set only for skins 1 and 2; for any other Skin_num, Skin_Gold_Bonus and
        // Skin_Speed_Bonus keep whatever they held before, and Skin_Speed_Bonus feeds the time
        // scale at the end of this method.
        Player_Sc.is_SkinOn_Off(Player_Sc.Skin_num);
        if(Player_Sc.Skin_num == 1)
        {
            Player_Sc.Skin_Gold_Bonus = 10;
        }
        if(Player_Sc.Skin_num == 2)
        {
            Player_Sc.Skin_Speed_Bonus = 0.2f;
        }

        Player_Sc.Q_Skill_Lv = PlayerPrefs.GetInt("Q_Skill_Lv");
        Player_Sc.W_Skill_Lv = PlayerPrefs.GetInt("W_Skill_Lv");
        Player_Sc.E_Skill_Lv = PlayerPrefs.GetInt("E_Skill_Lv");
        Player_Sc.R_Skill_Lv = PlayerPrefs.GetInt("R_Skill_Lv");
        Player_Sc.Skill_Point = PlayerPrefs.GetInt("Skill_Point");
        Player_Sc.R_Skill_Point = PlayerPrefs.GetInt("R_Skill_Point");

        // Called only after all six skill fields are loaded, so it works from the saved values.
        Player_Sc.is_Skill_UP(100);

        Player_Sc.BackGound_Kind = PlayerPrefs.GetInt("BackGound_Kind");

        // Game_Save stored x plus 2, so a background saved at x = -5 comes back at x = -3; y and z
        // stay where they are in the scene.
        Back_Pos.x = PlayerPrefs.GetFloat("Back_Ground.transform.position.x");
        Back_Pos.y = Player_Sc.Back_Ground.transform.position.y;
        Back_Pos.z = Player_Sc.Back_Ground.transform.position.z;
        Player_Sc.Back_Ground.transform.position = Back_Pos;

        BackBack_Pos.x = PlayerPrefs.GetFloat("Back_Back_Ground.transform.position.x");
        BackBack_Pos.y = Player_Sc.Back_Back_Ground.transform.position.y;
        BackBack_Pos.z = Player_Sc.Back_Back_Ground.transform.position.z;
        Player_Sc.Back_Back_Ground.transform.position = BackBack_Pos;

        // Each pass switches off index i in all three lists and then switches BackGound_Kind back
        // on, so when the loop ends only that index is active. BackGound_Kind must be a valid
        // index, and the other two lists must be at least as long as Back_Ground_List; an empty
        // list leaves everything unchanged.
        for(int i = 0; i < Player_Sc.Back_Ground_List.Count; i++)
        {
            Player_Sc.Back_Ground_List[i].SetActive(false);
            Player_Sc.Back_Back_Ground_List[i].SetActive(false);
            Player_Sc.Back_Back_Back_Ground_List[i].SetActive(false);

            Player_Sc.Back_Ground_List[Player_Sc.BackGound_Kind].SetActive(true);
            Player_Sc.Back_Back_Ground_List[Player_Sc.BackGound_Kind].SetActive(true);
            Player_Sc.Back_Back_Back_Ground_List[Player_Sc.BackGound_Kind].SetActive(true);
        }

        Player_Sc.Enemy_Kind = PlayerPrefs.GetInt("Enemy_Kind");
        Player_Sc.Enemy_Boss_MaxHp = PlayerPrefs.GetInt("Enemy_Boss_MaxHp");
        Player_Sc.Enemy_Boss_NowHP = PlayerPrefs.GetInt("Enemy_Boss_NowHP");
        Player_Sc.Enemy_Boss_MaxHp2 = PlayerPrefs.GetInt("Enemy_Boss_MaxHp2");

        // Every enemy is switched off and the saved one on again. Enemy_Kind must be a valid index.
        for(int i = 0; i < Player_Sc.Enemy_List.Count; i++)
        {
            Player_Sc.Enemy_List[i].SetActive(false);
            Player_Sc.Enemy_List[Player_Sc.Enemy_Kind].SetActive(true);
        }

        Player_Sc.Enemy_Kill_num = PlayerPrefs.GetInt("Enemy_Kill_num");

        Player_Sc.Vip_Item_01_Lv = PlayerPrefs.GetInt("Vip_Item_01_Lv");
        Player_Sc.Vip_Item_02_Lv = PlayerPrefs.GetInt("Vip_Item_02_Lv");
        Player_Sc.Vip_Item_03_Lv = PlayerPrefs.GetInt("Vip_Item_03_Lv");
        Player_Sc.Vip_Item_04_Lv = PlayerPrefs.GetInt("Vip_Item_04_Lv");
        Player_Sc.Vip_Item_05_Lv = PlayerPrefs.GetInt("Vip_Item_05_Lv");
        Player_Sc.Vip_Item_04_Speed = PlayerPrefs.GetFloat("Vip_Item_04_Speed");

        // Runs after all VIP levels and Vip_Item_04_Speed are loaded, so it sees the saved values.
        Player_Sc.is_Vip_Item_Buy_Bt();

        Player_Sc.item_01_Lv = PlayerPrefs.GetInt("item_01_Lv");
        Player_Sc.item_01_Cost = PlayerPrefs.GetInt("item_01_Cost");
        Player_Sc.item_01_Atk = PlayerPrefs.GetInt("item_01_Atk");

        Player_Sc.item_02_Lv = PlayerPrefs.GetInt("item_02_Lv");
        Player_Sc.item_02_Cost = PlayerPrefs.GetInt("item_02_Cost");
        Player_Sc.item_02_Atk = PlayerPrefs.GetInt("item_02_Atk");

        Player_Sc.item_03_Lv = PlayerPrefs.GetInt("item_03_Lv");
        Player_Sc.item_03_Cost = PlayerPrefs.GetInt("item_03_Cost");
        Player_Sc.item_03_Atk = PlayerPrefs.GetInt("item_03_Atk");

        Player_Sc.item_04_Lv = PlayerPrefs.GetInt("item_04_Lv");
        Player_Sc.item_04_Cost = PlayerPrefs.GetInt("item_04_Cost");
        Player_Sc.item_04_Atk = PlayerPrefs.GetInt("item_04_Atk");

        Player_Sc.item_05_Lv = PlayerPrefs.GetInt("item_05_Lv");
        Player_Sc.item_05_Cost = PlayerPrefs.GetInt("item_05_Cost");
        Player_Sc.item_05_Atk = PlayerPrefs.GetInt("item_05_Atk");

        Player_Sc.item_06_Lv = PlayerPrefs.GetInt("item_06_Lv");
        Player_Sc.item_06_Cost = PlayerPrefs.GetInt("item_06_Cost");
        Player_Sc.item_06_Atk = PlayerPrefs.GetInt("item_06_Atk");

        // Each item component gets its saved level, price and attack gain. Item 1 is passed the
        // fields just loaded, and items 2 to 6 read the same keys again, so both routes give the
        // same numbers.
        Player_Sc.Item_01.GetComponent<State_UP_Sc>().is_item_Load(Player_Sc.item_01_Lv, Player_Sc.item_01_Cost, Player_Sc.item_01_Atk);
        Player_Sc.Item_02.GetComponent<State_UP_Sc>().is_item_Load(PlayerPrefs.GetInt("item_02_Lv"), PlayerPrefs.GetInt("item_02_Cost"), PlayerPrefs.GetInt("item_02_Atk"));
        Player_Sc.Item_03.GetComponent<State_UP_Sc>().is_item_Load(PlayerPrefs.GetInt("item_03_Lv"), PlayerPrefs.GetInt("item_03_Cost"), PlayerPrefs.GetInt("item_03_Atk"));
        Player_Sc.Item_04.GetComponent<State_UP_Sc>().is_item_Load(PlayerPrefs.GetInt("item_04_Lv"), PlayerPrefs.GetInt("item_04_Cost"), PlayerPrefs.GetInt("item_04_Atk"));
        Player_Sc.Item_05.GetComponent<State_UP_Sc>().is_item_Load(PlayerPrefs.GetInt("item_05_Lv"), PlayerPrefs.GetInt("item_05_Cost"), PlayerPrefs.GetInt("item_05_Atk"));
        Player_Sc.Item_06.GetComponent<State_UP_Sc>().is_item_Load(PlayerPrefs.GetInt("item_06_Lv"), PlayerPrefs.GetInt("item_06_Cost"), PlayerPrefs.GetInt("item_06_Atk"));

        Player_Sc.CooPoon1 = PlayerPrefs.GetInt("CooPoon1");
        Player_Sc.CooPoon2 = PlayerPrefs.GetInt("CooPoon2");
        Player_Sc.CooPoon3 = PlayerPrefs.GetInt("CooPoon3");
        Player_Sc.CooPoon4 = PlayerPrefs.GetInt("CooPoon4");
        Player_Sc.CooPoon5 = PlayerPrefs.GetInt("CooPoon5");
        Player_Sc.CooPoon6 = PlayerPrefs.GetInt("CooPoon6");
        Player_Sc.CooPoon7 = PlayerPrefs.GetInt("CooPoon7");
        Player_Sc.CooPoon8 = PlayerPrefs.GetInt("CooPoon8");
        Player_Sc.CooPoon9 = PlayerPrefs.GetInt("CooPoon9");
        Player_Sc.CooPoon10 = PlayerPrefs.GetInt("CooPoon10");

        // Box is restored and shown on BoxText as its plain decimal number.
        Player_Sc.Box = PlayerPrefs.GetInt("Box");
        Player_Sc.BoxText.text = Player_Sc.Box + "";

        // Game speed is 1 plus the VIP speed plus the skin bonus: with Vip_Item_04_Speed 0.5 and
        // skin 2 (0.2) the game runs at 1.7, and with neither saved it runs at 1.
        Time.timeScale = 1 + Player_Sc.Vip_Item_04_Speed + Player_Sc.Skin_Speed_Bonus;
        Debug.Log(PlayerPrefs.GetInt("PlayerGold") + "로드OK");
    }

    /// <summary>
    /// Writes the player's fields with the keys Game_Load reads. The two background x values are
    /// written 2 greater than their current positions, so each save followed by a load moves them 2
    /// units along x.
    /// </summary>
    public void Game_Save()
    {
        PlayerPrefs.SetInt("PlayerGold", Player_Sc.Gold);

        PlayerPrefs.SetInt("Vip", Player_Sc.Vip);

        PlayerPrefs.SetInt("player_Atk", Player_Sc.player_Atk);

        PlayerPrefs.SetInt("Player_Level", Player_Sc.Player_Level);

        PlayerPrefs.SetInt("Player_Max_Exp", Player_Sc.Max_Exp);
        PlayerPrefs.SetInt("Player_Now_Exp", Player_Sc.Now_Exp);

        PlayerPrefs.SetInt("Skin_num", Player_Sc.Skin_num);

        PlayerPrefs.SetInt("Q_Skill_Lv", Player_Sc.Q_Skill_Lv);
        PlayerPrefs.SetInt("W_Skill_Lv", Player_Sc.W_Skill_Lv);
        PlayerPrefs.SetInt("E_Skill_Lv", Player_Sc.E_Skill_Lv);
        PlayerPrefs.SetInt("R_Skill_Lv", Player_Sc.R_Skill_Lv);
        PlayerPrefs.SetInt("Skill_Point", Player_Sc.Skill_Point);
        PlayerPrefs.SetInt("R_Skill_Point", Player_Sc.R_Skill_Point);

        // Called here between the skill keys and the background keys, just as Game_Load calls it
        // right after reading the skill fields.
        Player_Sc.is_Skill_UP(100);

        PlayerPrefs.SetInt("BackGound_Kind", Player_Sc.BackGound_Kind);

        PlayerPrefs.SetFloat("Back_Ground.transform.position.x", Player_Sc.Back_Ground.transform.position.x + 2f);

        PlayerPrefs.SetFloat("Back_Back_Ground.transform.position.x", Player_Sc.Back_Back_Ground.transform.position.x + 2f);

        PlayerPrefs.SetInt("Enemy_Kind", Player_Sc.Enemy_Kind);
        PlayerPrefs.SetInt("Enemy_Boss_MaxHp", Player_Sc.Enemy_Boss_MaxHp);
        PlayerPrefs.SetInt("Enemy_Boss_NowHP", Player_Sc.Enemy_Boss_NowHP);
        PlayerPrefs.SetInt("Enemy_Boss_MaxHp2", Player_Sc.Enemy_Boss_MaxHp2);

        PlayerPrefs.SetInt("Vip_Item_01_Lv", Player_Sc.Vip_Item_01_Lv);
        PlayerPrefs.SetInt("Vip_Item_02_Lv", Player_Sc.Vip_Item_02_Lv);
        PlayerPrefs.SetInt("Vip_Item_03_Lv", Player_Sc.Vip_Item_03_Lv);
        PlayerPrefs.SetInt("Vip_Item_04_Lv", Player_Sc.Vip_Item_04_Lv);
        PlayerPrefs.SetInt("Vip_Item_05_Lv", Player_Sc.Vip_Item_05_Lv);
        PlayerPrefs.SetFloat("Vip_Item_04_Speed", Player_Sc.Vip_Item_04_Speed);

        PlayerPrefs.SetInt("item_01_Lv", Player_Sc.item_01_Lv);
        PlayerPrefs.SetInt("item_01_Cost", Player_Sc.item_01_Cost);
        PlayerPrefs.SetInt("item_01_Atk", Player_Sc.item_01_Atk);

        PlayerPrefs.SetInt("item_02_Lv", Player_Sc.item_02_Lv);
        PlayerPrefs.SetInt("item_02_Cost", Player_Sc.item_02_Cost);
        PlayerPrefs.SetInt("item_02_Atk", Player_Sc.item_02_Atk);

        PlayerPrefs.SetInt("item_03_Lv", Player_Sc.item_03_Lv);
        PlayerPrefs.SetInt("item_03_Cost", Player_Sc.item_03_Cost);
        PlayerPrefs.SetInt("item_03_Atk", Player_Sc.item_03_Atk);

        PlayerPrefs.SetInt("item_04_Lv", Player_Sc.item_04_Lv);
        PlayerPrefs.SetInt("item_04_Cost", Player_Sc.item_04_Cost);
        PlayerPrefs.SetInt("item_04_Atk", Player_Sc.item_04_Atk);

        PlayerPrefs.SetInt("item_05_Lv", Player_Sc.item_05_Lv);
        PlayerPrefs.SetInt("item_05_Cost", Player_Sc.item_05_Cost);
        PlayerPrefs.SetInt("item_05_Atk", Player_Sc.item_05_Atk);

        PlayerPrefs.SetInt("item_06_Lv", Player_Sc.item_06_Lv);
        PlayerPrefs.SetInt("item_06_Cost", Player_Sc.item_06_Cost);
        PlayerPrefs.SetInt("item_06_Atk", Player_Sc.item_06_Atk);

        PlayerPrefs.SetInt("Skin_01_Buy_Ok", Player_Sc.Skin_01_Buy_Ok);
        PlayerPrefs.SetInt("Skin_02_Buy_Ok", Player_Sc.Skin_02_Buy_Ok);

        PlayerPrefs.SetInt("Enemy_Kill_num", Player_Sc.Enemy_Kill_num);

        PlayerPrefs.SetInt("Rivive_Num", Player_Sc.Rivive_Num);

        // is_Save_OK is written here with the rest, and Game_Load reads it back first.
        PlayerPrefs.SetInt("is_Save_OK", Player_Sc.is_Save_OK);

        PlayerPrefs.SetInt("Box", Player_Sc.Box);
    }
}
