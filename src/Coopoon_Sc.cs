/*
 * Redeems a text code typed in an input field. When it matches a fixed code and the player's
 * CooPoon1 flag is 0, it grants 100 Vip, shows a popup and saves the flag in PlayerPrefs, so later
 * entries of the same code give nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class Coopoon_Sc : MonoBehaviour
{
    public GameObject Player;
    public string is_CooPoon;
    public InputField Text_Window;
    // Use this for initialization
    void Awake()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
    }

    public void is_COOPOON()
    {
        is_CooPoon = Text_Window.text;
        if (is_CooPoon == "이게임실화냐")
        {
            if (Player.GetComponent<Main_Player_Sc>().CooPoon1==0)
            {
                Player.GetComponent<Main_Player_Sc>().Vip += 100;
                Player.GetComponent<Main_Player_Sc>().CooPoon1 = 1;
                Player.GetComponent<Main_Player_Sc>().PopUP.GetComponent<PopUP_Sc>().is_PopUP("보석 100개 획득");
                // Saving the flag keeps the code from paying again after a restart.
                PlayerPrefs.SetInt("CooPoon1",Player.GetComponent<Main_Player_Sc>().CooPoon1);
            }
        }
    }
}
