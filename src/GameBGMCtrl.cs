/*
 * Plays background music by picking the AudioSource on a named child of this object and stopping
 * the previous track when it switches. The global BGM mute setting is applied after every play
 * request, and CheckMuteCurrent can also be called on its own when that setting changes.
 */
using UnityEngine;

public class GameBGMCtrl : MonoSingleton<GameBGMCtrl>
{
    public AudioSource CurrentPlay;


    public void CheckMuteCurrent()
    {
        if(CurrentPlay == null)
        {
            return;
        }

        if (ToggleBGMMute.IsBGMMute())
        {
            CurrentPlay.mute = true;
        }
        else
        {
            CurrentPlay.mute = false;
        }
    }

    public void PlayBGMByName(string name,bool loop = true)
    {
        
        //尋找音樂
        Transform findTrans = transform.Find(name);
        if (findTrans == null)
        {
            Debug.LogWarning("BGM can not find : "+name);
            return;
        }

        AudioSource newBGM = findTrans.GetComponent<AudioSource>();
        if (newBGM == null)
        {
            Debug.LogWarning("BGM can not find : "+name);
            return;
        }

        // Asking for the track that is already playing neither restarts it nor changes its loop
        // flag, so only the mute state is rechecked.
        if(CurrentPlay != newBGM)
        {
            //改變音樂
            StopCurrentPlay();
            CurrentPlay = newBGM;
            CurrentPlay.loop = loop;
            CurrentPlay.Play();
        }

        
        //確認mute
        CheckMuteCurrent();


    }

    public void StopCurrentPlay()
    {
        if (CurrentPlay != null)
        {
            CurrentPlay.Stop();
        }
    }
}
