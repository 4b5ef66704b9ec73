/*
 * Runs the start-up screen: fades a logo in and out, then shows a loading bar while scene build
 * index 1 loads asynchronously. Awake also picks the language on first launch and shows one random
 * localized tip.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameLogoInitRun : MonoBehaviour
{
    public Image Logo;

    public GameObject LoadingDisp;
    public Slider LoadingSl;

    public Text TxtLoading;

    AsyncOperation asy;

    protected void Awake()
    {
        Application.targetFrameRate = 60;

        Logo.gameObject.SetActive(true);
        LoadingDisp.SetActive(false);

        Logo.color = new Color(1, 1, 1, 0.0f);
        // Fade in takes 0.5 s, then after a 1 s hold the fade out takes 0.5 s, so loading starts
        // about 2 s after Awake.
        Logo.DOFade(1.0f, 0.5f)
            .OnComplete(()=> 
            {
                Logo.DOFade(0, 0.5f).SetDelay(1.0f)
                .OnComplete(() =>
                {
                    LoadingDisp.SetActive(true);
                    // The coroutine is started by its name string, so renaming LoadScene breaks
                    // this call.
                    StartCoroutine("LoadScene");
                });
            })
            ;



        // The saved flag makes the system language check run only on the first launch.
        if (GameSave.GetInt("AppInitLanDetect", 0) == 0)
        {
            GameSave.SetInt("AppInitLanDetect", 1);
            if (Application.systemLanguage == SystemLanguage.Chinese)
            {
                JsonLocalization.SetUseLan("Chinese");
                JsonLocalization.ResetCurrentLan();

                Debug.Log("unity detect systemLan is " + Application.systemLanguage);
            }
        }

        JsonLocalization.DefaultLan = "Chinese";
        JsonLocalization.ResetCurrentLan();

        
        int cnt = 3;
        string[] loadingTips = new string[cnt];
        loadingTips[0] = JsonLocalization.GetLanText("tip_listen_to_monster");
        loadingTips[1] = JsonLocalization.GetLanText("tip_dark_stage");
        loadingTips[2] = JsonLocalization.GetLanText("tip_gun_switch");

        TxtLoading.text = loadingTips[RandomUtil.RandomIdx(cnt)];
    }

    public void StartLoading()
    {
        // Loads the same scene synchronously, without the loading bar.
        SceneManager.LoadScene(1);
    }

    IEnumerator LoadScene()
    {
        asy = SceneManager.LoadSceneAsync(1);

        while (!asy.isDone)
        {
            // Example: progress 0.85 shows 0.95 on the slider, while progress 0.5 shows 0.5.
            float fillHackUnloadThreshold = 0;
            if (asy.progress > 0.8f)
            {
                //when there are no scene not loading, asy.progress will go straight to 0.9 from 0.8
                //so there will be short jump when loading screen ended, this is to keep loadingbar animated smooth
                fillHackUnloadThreshold = 0.1f;
            }

            LoadingSl.value = asy.progress + fillHackUnloadThreshold;
            yield return null;
        }
    }
}
