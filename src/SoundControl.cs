/*
 * Plays, stops and pauses AudioSources by their index in Sounds; an index outside the array
 * throws.
 */
using UnityEngine;

public class SoundControl : MonoBehaviour {

    public AudioSource[] Sounds;

    // Use this for initialization
    void Awake()
    {

    }


    public void PustiLoop(int zvuk)
    {
        // Plays only when the PlayerPrefs key MuzikaOn is 1, which is the default when it is
        // unset, and never restarts a clip that is already playing.
        if (PlayerPrefs.GetInt("MuzikaOn", 1) == 1)
        {
            if (!Sounds[zvuk].isPlaying)
                Sounds[zvuk].Play();
        }
    }
    public void ZaustaviLoop(int zvuk)
    {
        Sounds[zvuk].Stop();
    }
    public void PuzirajLoop(int zvuk)
    {
        Sounds[zvuk].Pause();
    }

    public void PustiZvuk(int zvuk)
    {
        if (PlayerPrefs.GetInt("MuzikaOn", 1) == 1)
        {
            if (!Sounds[zvuk].isPlaying)
                Sounds[zvuk].Play();
        }
    }
    public void ZaustaviZvuk(int zvuk)
    {
        Sounds[zvuk].Stop();
    }
}
