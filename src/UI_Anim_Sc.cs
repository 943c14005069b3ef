/*
 * Fires open or close triggers on this object's Animator, with this_state, set by callers through
 * is_State, choosing between them.
 */
using UnityEngine;

public class UI_Anim_Sc : MonoBehaviour
{
    public int this_state;

    void Awake()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// With num 1 it fires is_Open when this_state is 0 and is_Close when it is 1. With num 0 it
    /// always closes, and other values do nothing.
    /// </summary>
    public void is_Ui_ANim(int num)
    {
        if(num == 1)
        {
            if(this_state == 0)
            {
                this.GetComponent<Animator>().SetTrigger("is_Open");
            }

            if(this_state == 1)
            {
                this.GetComponent<Animator>().SetTrigger("is_Close");
            } 
        }

        if(num == 0)
        {
            this.GetComponent<Animator>().SetTrigger("is_Close");
        }

    }

    public void is_State(int num)
    {
        this_state = num;
    }
}
