/*
 * Runs one upgrade item in the shop. On Awake it finds its child labels by name, sets the base
 * price, name and attack gain from this_Item_Num (0 to 5), and registers with the player's
 * Main_Player_Sc through is_Set_Item. A coroutine started in Start rewrites the price, gain and
 * level labels every 0.3 seconds, so values set by is_item_Load appear without a direct label
 * update. is_Buy_Item charges the player, raises the price and adds attack, and is_Rivive returns
 * the item to its level-1 values.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class State_UP_Sc : MonoBehaviour
{
    public Text Need_Gold;
    public Text Now_State;

    public Text Now_Item_Level;
    public Text Item_Namee;

    public GameObject item_Img;

    /// <summary>
    /// Gold is the fixed base price; is_Now_Gold is the price of the next purchase and grows by
    /// half of Gold with each buy.
    /// </summary>
    public int Gold;
    public int is_Now_Gold;

    /// <summary>
    /// State is the base attack gain; is_Now_State is the gain from the latest purchase, a multiple
    /// of State that depends on level.
    /// </summary>
    public int State;
    public int is_Now_State;

    public string Item_Name;

    public int level;

    /// <summary>
    /// Set per object (0 to 5) to choose the item's base values in Awake and is_Rivive; any other
    /// number leaves those values at their defaults.
    /// </summary>
    public int this_Item_Num;

    public GameObject Player;
    private Main_Player_Sc Player_Sc;

    void Awake()
    {
        // The children must be named Need_Gold, Now_this_Item_State, Item_Level, Item_Name and
        // Item_Img, and a missing one makes this lookup throw.
        Need_Gold = transform.FindChild("Need_Gold").gameObject.GetComponent<Text>();
        Now_State = transform.FindChild("Now_this_Item_State").gameObject.GetComponent<Text>();
        Now_Item_Level = transform.FindChild("Item_Level").gameObject.GetComponent<Text>();
        Item_Namee = transform.FindChild("Item_Name").gameObject.GetComponent<Text>();
        item_Img = transform.FindChild("Item_Img").gameObject;

        // The six blocks are mutually exclusive. Each one sets the base price, name and gain,
        // starts the item at level 1 and writes the labels once.
        if(this_Item_Num == 0)
        {
            Gold = 350;
            Item_Name = "롱소드";
            State = 10;
            level = 1;
            
            is_Now_Gold = Gold;
            is_Now_State = State;

            Need_Gold.text = Gold + "Gold";
            Item_Namee.text = Item_Name;
            Now_State.text = "공격력 +" + State;
            Now_Item_Level.text = "Lv." + level;
        }
        if (this_Item_Num == 1)
        {
            Gold = 1500;
            Item_Name = "BF 대검";
            State = 32;
            level = 1;

            is_Now_Gold = Gold;
            is_Now_State = State;

            Need_Gold.text = Gold + "Gold";
            Item_Namee.text = Item_Name;
            Now_State.text = "공격력 +" + State;
            Now_Item_Level.text = "Lv." + level;
        }
        if (this_Item_Num == 2)
        {
            Gold = 400;
            Item_Name = "도란의 검";
            State = 12;
            level = 1;

            is_Now_Gold = Gold;
            is_Now_State = State;

            Need_Gold.text = Gold + "Gold";
            Item_Namee.text = Item_Name;
            Now_State.text = "공격력 +" + State;
            Now_Item_Level.text = "Lv." + level;
        }
        if (this_Item_Num == 3)
        {
            Gold = 800;
            Item_Name = "곡괭이";
            State = 20;
            level = 1;

            is_Now_Gold = Gold;
            is_Now_State = State;

            Need_Gold.text = Gold + "Gold";
            Item_Namee.text = Item_Name;
            Now_State.text = "공격력 +" + State;
            Now_Item_Level.text = "Lv." + level;
        }
        if (this_Item_Num == 4)
        {
            Gold = 1000;
            Item_Name = "톱날단검";
            State = 25;
            level = 1;

            is_Now_Gold = Gold;
            is_Now_State = State;

            Need_Gold.text = Gold + "Gold";
            Item_Namee.text = Item_Name;
            Now_State.text = "공격력 +" + State;
            Now_Item_Level.text = "Lv." + level;
        }
        if (this_Item_Num == 5)
        {
            Gold = 1100;
            Item_Name = "콜필드 망치";
            State = 27;
            level = 1;

            is_Now_Gold = Gold;
            is_Now_State = State;

            Need_Gold.text = Gold + "Gold";
            Item_Namee.text = Item_Name;
            Now_State.text = "공격력 +" + State;
            Now_Item_Level.text = "Lv." + level;
        }

        // The object tagged Player must carry Main_Player_Sc when this Awake runs; the item
        // reports its starting level, price and gain to it.
        Player = GameObject.FindGameObjectWithTag("Player");
        Player_Sc = Player.GetComponent<Main_Player_Sc>();
        Player_Sc.is_Set_Item(this_Item_Num, level, is_Now_Gold, is_Now_State);
    }

    void Start()
    {
        StartCoroutine("Item_Window");
    }

    /// <summary>
    /// Loops until stopped or until its object is deactivated, writing the three labels every 0.3
    /// seconds; the null checks keep it running if a label is missing.
    /// </summary>
    public IEnumerator Item_Window()
    {
        while (true)
        {
            if(Need_Gold != null)
            {
                Need_Gold.text = is_Now_Gold + "Gold";
            }
            if(Now_State != null)
            {
                Now_State.text = "공격력 +" + is_Now_State;
            }
            if(Now_Item_Level != null)
            {
                Now_Item_Level.text = "Lv." + level;
            }

            yield return new WaitForSeconds(0.3f);
        }
    }
    /// <summary>
    /// Does nothing if the player has less gold than is_Now_Gold. Otherwise the price is paid, the
    /// next price rises by Gold / 2 (integer division), and the gain is State times a multiplier
    /// chosen by the level before this purchase. Then level goes up by one, and the new values are
    /// shown and reported to the player.
    /// </summary>
    public void is_Buy_Item()
    {
        if(Player_Sc.Gold >= is_Now_Gold)
        {
            Player_Sc.Gold -= is_Now_Gold;

            // For example, item 0 costs 350, then 525, then 700, and item 1 costs 1500, then 2250.
            is_Now_Gold += (Gold / 2);

            // The gain is reset to the base first, so each band below only sets a multiplier: 1x
            // below 10 (including 0 from an empty save), 2x for 10 to 29, 3x for 30s, 4x for 40 to
            // 59, then 5x to 8x for each ten up to 99. The bands don't overlap, so exactly one
            // applies.
            is_Now_State = State;
            
            if (level < 10)
            {
                Player_Sc.player_Atk += is_Now_State;
            }

            if(level >= 10 && level < 20)
            {
                is_Now_State = State * 2;
                Player_Sc.player_Atk += is_Now_State;
            }
            if(level >= 20 && level < 30)
            {
                is_Now_State = State * 2;
                Player_Sc.player_Atk += is_Now_State;
            }
            if(level >= 30 && level < 40)
            {
                is_Now_State = State * 3;
                Player_Sc.player_Atk += is_Now_State;
            }
            if(level >= 40 && level < 50)
            {
                is_Now_State = State * 4;
                Player_Sc.player_Atk += is_Now_State;
            }
            if(level >= 50 && level < 60)
            {
                is_Now_State = State * 4;
                Player_Sc.player_Atk += is_Now_State;
            }
            if (level >= 60 && level < 70)
            {
                is_Now_State = State * 5;
                Player_Sc.player_Atk += is_Now_State;
            }
            if(level >= 70 && level < 80)
            {
                is_Now_State = State * 6;
                Player_Sc.player_Atk += is_Now_State;
            }
            if(level >= 80 && level < 90)
            {
                is_Now_State = State * 7;
                Player_Sc.player_Atk += is_Now_State;
            }
            if(level >= 90 && level < 100)
            {
                is_Now_State = State * 8;
                Player_Sc.player_Atk += is_Now_State;
            }
            // From 100 the multiplier jumps: a State 10 item adds 160 attack at level 100 and 250
            // at level 150, and from level 200 on each purchase adds 1000.
            if (level >= 100 && level < 110)
            {
                is_Now_State = State * 16;
                Player_Sc.player_Atk += is_Now_State;
            }
            if (level >= 110 && level < 120)
            {
                is_Now_State = State * 17;
                Player_Sc.player_Atk += is_Now_State;
            }
            if (level >= 120 && level < 130)
            {

                is_Now_State = State * 18;
                Player_Sc.player_Atk += is_Now_State;
            }
            if (level >= 130 && level < 140)
            {

                is_Now_State = State * 19;
                Player_Sc.player_Atk += is_Now_State;
            }
            if (level >= 140 && level < 150)
            {
                is_Now_State = State * 20;
                Player_Sc.player_Atk += is_Now_State;
            }
            if(level >= 150 && level < 160)
            {
                is_Now_State = State * 25;
                Player_Sc.player_Atk += is_Now_State;
            }
            if (level >= 160 && level < 170)
            {

                is_Now_State = State * 26;
                Player_Sc.player_Atk += is_Now_State;
            }
            if (level >= 170 && level < 180)
            {

                is_Now_State = State * 27;
                Player_Sc.player_Atk += is_Now_State;
            }
            if (level >= 180 && level < 190)
            {
                is_Now_State = State * 28;
                Player_Sc.player_Atk += is_Now_State;
            }
            if (level >= 190 && level < 200)
            {
                is_Now_State = State * 29;
                Player_Sc.player_Atk += is_Now_State;
            }
            if(level >= 200)
            {
                is_Now_State = State * 100;
                Player_Sc.player_Atk += is_Now_State;
            }

            // Level rises only after the gain is chosen, so the purchase made at level 9 still
            // uses 1x and the one at level 10 uses 2x.
            level++;

            Need_Gold.text = is_Now_Gold + "Gold";
            Item_Namee.text = Item_Name;
            Now_State.text = "공격력 +" + is_Now_State;
            Now_Item_Level.text = "Lv." + level;

            // Reports the new level, price and gain to the player component, as Awake and
            // is_Rivive also do.
            Player_Sc.is_Set_Item(this_Item_Num, level, is_Now_Gold, is_Now_State);
        }
    }

    /// <summary>
    /// Restores saved progress without touching the labels or calling the player; the Item_Window
    /// loop shows the new values within 0.3 seconds, and the base Gold and State still come from
    /// Awake.
    /// </summary>
    public void is_item_Load(int Level, int Cost, int Atk)
    {
        level = Level;
        is_Now_Gold = Cost;
        is_Now_State = Atk;
    }

    /// <summary>
    /// Returns the item to its Awake values for this_Item_Num (level 1 with the base price and
    /// gain), rewrites the labels and reports to the player.
    /// </summary>
    public void is_Rivive()
    {
        if (this_Item_Num == 0)
        {
            Gold = 350;
            Item_Name = "롱소드";
            State = 10;
            level = 1;

            is_Now_Gold = Gold;
            is_Now_State = State;

            Need_Gold.text = Gold + "Gold";
            Item_Namee.text = Item_Name;
            Now_State.text = "공격력 +" + State;
            Now_Item_Level.text = "Lv." + level;
        }
        if (this_Item_Num == 1)
        {
            Gold = 1500;
            Item_Name = "BF 대검";
            State = 32;
            level = 1;

            is_Now_Gold = Gold;
            is_Now_State = State;

            Need_Gold.text = Gold + "Gold";
            Item_Namee.text = Item_Name;
            Now_State.text = "공격력 +" + State;
            Now_Item_Level.text = "Lv." + level;
        }
        if (this_Item_Num == 2)
        {
            Gold = 400;
            Item_Name = "도란의 검";
            State = 12;
            level = 1;

            is_Now_Gold = Gold;
            is_Now_State = State;

            Need_Gold.text = Gold + "Gold";
            Item_Namee.text = Item_Name;
            Now_State.text = "공격력 +" + State;
            Now_Item_Level.text = "Lv." + level;
        }
        if (this_Item_Num == 3)
        {
            Gold = 800;
            Item_Name = "곡괭이";
            State = 20;
            level = 1;

            is_Now_Gold = Gold;
            is_Now_State = State;

            Need_Gold.text = Gold + "Gold";
            Item_Namee.text = Item_Name;
            Now_State.text = "공격력 +" + State;
            Now_Item_Level.text = "Lv." + level;
        }
        if (this_Item_Num == 4)
        {
            Gold = 1000;
            Item_Name = "톱날단검";
            State = 25;
            level = 1;

            is_Now_Gold = Gold;
            is_Now_State = State;

            Need_Gold.text = Gold + "Gold";
            Item_Namee.text = Item_Name;
            Now_State.text = "공격력 +" + State;
            Now_Item_Level.text = "Lv." + level;
        }
        if (this_Item_Num == 5)
        {
            Gold = 1100;
            Item_Name = "콜필드 망치";
            State = 27;
            level = 1;

            is_Now_Gold = Gold;
            is_Now_State = State;

            Need_Gold.text = Gold + "Gold";
            Item_Namee.text = Item_Name;
            Now_State.text = "공격력 +" + State;
            Now_Item_Level.text = "Lv." + level;
        }

        Player_Sc.is_Set_Item(this_Item_Num, level, is_Now_Gold, is_Now_State);
    }
}
