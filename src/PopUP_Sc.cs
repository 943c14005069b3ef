/*
 * Shows a popup by firing the Animator's is_Move trigger, then stores the given text and displays
 * it on this_PopUP_Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUP_Sc : MonoBehaviour
{
    public Text this_PopUP_Text;

    public string this_PopUp_String;

    public void is_PopUP(string text)
    {
        this.GetComponent<Animator>().SetTrigger("is_Move");
        this_PopUp_String = text;
        this_PopUP_Text.text = this_PopUp_String;
    }
}
