/*
 * Forwards skill-shot and sound requests, by number, to the Main_Player_Sc on the object tagged
 * Player, which Awake finds once.
 */
using UnityEngine;

public class is_Skill_Shot : MonoBehaviour {

    public GameObject Player;
    Main_Player_Sc Player_Sc;

    void Awake()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
        Player_Sc = Player.GetComponent<Main_Player_Sc>();
    }

	public void is_SkillShott(int num)
    {
        Player_Sc.is_Skill_SHot(num);
    }
    public void is_SoundPlay(int num)
    {
        Player_Sc.is_SoundPlay(num);
    }
}
