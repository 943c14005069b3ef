/*
 * Sells five VIP upgrades for the player's Vip currency, each with its own price and level cap.
 * Awake caches the Main_Player_Sc of the object tagged Player, which is_ItemBuy then reads and
 * changes. A purchase activates the matching Vip_Item_List entry, raises the level, deducts the
 * price, rewrites that item's info text and shows a popup. Item 4 also sets Time.timeScale.
 */
using UnityEngine;
using UnityEngine.UI;

public class Vip_Item_Sc : MonoBehaviour {


    public GameObject Player;
    public GameObject this_Item_Img;
    Main_Player_Sc Player_Sc;
    public Text Item01_info_text;
    public Text Item02_info_text;
    public Text Item03_info_text;
    public Text Item04_info_text;
    public Text Item05_info_text;

    /// <summary>
    /// Caches the player component once; an object tagged Player must exist by then, or Player is
    /// null and GetComponent throws.
    /// </summary>
    void Awake()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
        Player_Sc = Player.GetComponent<Main_Player_Sc>();
    }
	
    /// <summary>
    /// num picks item 1 to 5 and indexes Vip_Item_List at num - 1, and other values do nothing. A
    /// purchase needs both enough Vip and a level below the cap.
    /// </summary>
    public void is_ItemBuy(int num)
    {
        if(num == 1)
        {
            if(Player_Sc.Vip >= 10 && Player_Sc.Vip_Item_01_Lv <10)
            {
                Player_Sc.Vip_Item_List[num - 1].active = true;
                Player_Sc.Vip_Item_01_Lv++;
                Player_Sc.Vip -= 10;
                // Shows the level times 3 Gold, so level 4 reads 12.
                Item01_info_text.text = "2초당" + Player_Sc.Vip_Item_01_Lv * 3 + "Gold 자동획득";
                Player_Sc.PopUP.GetComponent<PopUP_Sc>().is_PopUP
                    ("하트오브 골드를 구매하였습니다.");
            }

            // This check runs after the purchase, so buying from level 9 to 10 shows the purchase
            // popup and then the max-level popup in one call.
            if(Player_Sc.Vip_Item_01_Lv >= 10)
            {
                Player_Sc.PopUP.GetComponent<PopUP_Sc>().is_PopUP
                    ("최대레벨입니다.");
            }
        }
        if (num == 2)
        {
            if (Player_Sc.Vip >= 250 && Player_Sc.Vip_Item_02_Lv < 5)
            {
                Player_Sc.Vip_Item_List[num - 1].active = true;
                Player_Sc.Vip_Item_02_Lv++;
                Player_Sc.Vip -= 250;
                // The level itself is the gem count shown per 5 minutes.
                Item02_info_text.text = "5분당 보석" + Player_Sc.Vip_Item_02_Lv + "개를 자동획득";
                Player_Sc.PopUP.GetComponent<PopUP_Sc>().is_PopUP
                    ("수확의 낫을 구매하였습니다.");
            }

            if (Player_Sc.Vip_Item_02_Lv >= 5)
            {
                Player_Sc.PopUP.GetComponent<PopUP_Sc>().is_PopUP
                    ("최대레벨입니다.");
            }
        }

        if (num == 3)
        {
            if (Player_Sc.Vip >= 340 && Player_Sc.Vip_Item_03_Lv < 99)
            {
                Player_Sc.Vip_Item_List[num - 1].active = true;
                Player_Sc.Vip_Item_03_Lv++;
                Player_Sc.Vip -= 340;
                // Shows the level times 10 percent, so the cap of 99 reads 990.
                Item03_info_text.text = "기본공격 추가데미지 +" + Player_Sc.Vip_Item_03_Lv *10 + "%";
                Player_Sc.PopUP.GetComponent<PopUP_Sc>().is_PopUP
                    ("무한의 대검을 구매하였습니다.");
            }

            if (Player_Sc.Vip_Item_03_Lv >= 99)
            {
                Player_Sc.PopUP.GetComponent<PopUP_Sc>().is_PopUP
                    ("최대레벨입니다.");
            }
        }

        if (num == 4)
        {
            if (Player_Sc.Vip >= 370 && Player_Sc.Vip_Item_04_Lv < 10)
            {
                Player_Sc.Vip_Item_List[num - 1].active = true;
                Player_Sc.Vip_Item_04_Lv++;
                Player_Sc.Vip -= 370;
                // Speed grows 0.05 per level, matching the Lv * 5 percent text; at level 10 the
                // global time scale becomes 1.5.
                Player_Sc.Vip_Item_04_Speed += 0.05f;
                Time.timeScale = 1f + Player_Sc.Vip_Item_04_Speed;
                Item04_info_text.text = "게임 속도 +" + Player_Sc.Vip_Item_04_Lv*5 + "% 상승";
                Player_Sc.PopUP.GetComponent<PopUP_Sc>().is_PopUP
                    ("삼위일체를 구매하였습니다.");
            }

            if (Player_Sc.Vip_Item_04_Lv >= 10)
            {
                Player_Sc.PopUP.GetComponent<PopUP_Sc>().is_PopUP
                    ("최대레벨입니다.");
            }
        }

        if (num == 5)
        {
            // Same price as item 3 with a cap of 99; the text shows the level times 5 percent.
            if (Player_Sc.Vip >= 340 && Player_Sc.Vip_Item_05_Lv < 99)
            {
                Player_Sc.Vip_Item_List[num - 1].active = true;
                Player_Sc.Vip_Item_05_Lv++;
                Player_Sc.Vip -= 340;
                Item05_info_text.text = "스킬추가 데미지 +" + Player_Sc.Vip_Item_05_Lv * 5 + "% 상승";
                Player_Sc.PopUP.GetComponent<PopUP_Sc>().is_PopUP
                    ("몰락한왕의검을 구매하였습니다.");
            }

            if (Player_Sc.Vip_Item_05_Lv >= 99)
            {
                Player_Sc.PopUP.GetComponent<PopUP_Sc>().is_PopUP
                    ("최대레벨입니다.");
            }
        }
    }
}
