/*
 * Holds references for one skill icon's UI; Awake finds the object tagged Player and takes the
 * first Text under Skill_Point_Img as the skill point label.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SKill_Icon_Sc : MonoBehaviour
{
    public GameObject Player;

    public GameObject Close_Skill;

    public Slider Cool_Slider;

    public GameObject Skill_Point_Img;
    public Text SKill_Point_text;
    public Text SKill_Lv_text;

    void Awake()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
        SKill_Point_text = Skill_Point_Img.GetComponentInChildren<Text>();
    }
}
