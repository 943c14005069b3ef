/*
 * Plays clips from Audio_List through the AudioSource on this object, and turns sound on or off by
 * enabling or disabling that component.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundManager_Sc : MonoBehaviour
{
    public List<AudioClip> Audio_List;

    void Awake()
    {

    }

    void Update()
    {

    }

    public void is_SoundPlay(int num)
    {
        // num must be a valid index into Audio_List; the new clip replaces the current one and
        // playback restarts.
        this.GetComponent<AudioSource>().clip = Audio_List[num];
        this.GetComponent<AudioSource>().Play();
    }

    public void is_Sound_Off()
    {
        this.GetComponent<AudioSource>().enabled = false;
    }

    public void is_Sound_On()
    {
        this.GetComponent<AudioSource>().enabled = true;
    }
}
