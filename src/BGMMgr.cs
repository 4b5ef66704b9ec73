/*
 * Plays a background track by name and stops the current track first. Awake starts "Comm01", the
 * only name that maps to a source; any other name gets null, and the current track keeps playing.
 */
using UnityEngine;

public class BGMMgr : MonoBehaviour {

    public AudioSource Comm01BGM;

    
    public AudioSource CurrentPlay;

    public AudioSource GetBGMByName(string name)
    {
        if (name == "Comm01")
        {
            return Comm01BGM;
        }
        return null;
    }
    public void PlayBGM(string name)
    {
        AudioSource tAduioSource = GetBGMByName(name);
        if (tAduioSource != null)
        {
            if (CurrentPlay != null)
            {
                CurrentPlay.Stop();
            }
            CurrentPlay = tAduioSource;
            CurrentPlay.Play();
        }
    }

	public void Awake () {
        PlayBGM("Comm01");
	}
	
}
