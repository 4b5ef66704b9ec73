/*
 * Serves wave templates and level configs stored as named children of this object. The config
 * getters pick the hard or normal folder from the arcade difficulty and return the component on
 * the matching child. They return null when that child or component is missing. The wave getters
 * clone a template under the caller's parent, keep its name and activate it, so callers get fresh
 * copies.
 */
using UnityEngine;

public class WaveCategoryList : MonoBehaviour {

    public WaveCtrl ComputerWaveCtrlTemplate;

    /// <summary>
    /// On hard difficulty, level 3 reads ArcadeLevelPickConf_Hard/Level_3; otherwise it reads
    /// ArcadeLevelPickConf/Level_3.
    /// </summary>
    public ArcadeLevelPickConf GetPickConf(int level)
    {
        string dir = "ArcadeLevelPickConf";

        if (GamePlayCtrl.Instance.ArcadeLevelMode.Difficulty == ArcadeLevelModeCtrl.EDifficulty.Hard)
        {
            dir = "ArcadeLevelPickConf_Hard";
        }


        // The folder itself must exist: only the level child and the component are checked for
        // null.
        Transform d = this.transform.Find(dir);
        string levelDirName = "Level_" + level;
        Transform computerLevelTransform = d.Find(levelDirName);
        if (computerLevelTransform != null)
        {
            ArcadeLevelPickConf con = computerLevelTransform.GetComponent<ArcadeLevelPickConf>();
            if (con != null)
            {
                return con;
            }
        }       

        return null;
    }


    /// <summary>
    /// Not level based: there is one config per difficulty, under MilkPickConf/Normal or
    /// MilkPickConf/Hard.
    /// </summary>
    public ArcadeLevelPickConf GetMilkPickConf()
    {
        string dir = "MilkPickConf";
        Transform d = this.transform.Find(dir);
        string levelDirName = "Normal";

        if (GamePlayCtrl.Instance.ArcadeLevelMode.Difficulty == ArcadeLevelModeCtrl.EDifficulty.Hard)
        {
            levelDirName = "Hard";
        }


        Transform milkTrans = d.Find(levelDirName);
        if (milkTrans != null)
        {
            ArcadeLevelPickConf con = milkTrans.GetComponent<ArcadeLevelPickConf>();
            if (con != null)
            {
                return con;
            }
        }

        return null;
    }

    /// <summary>
    /// Same lookup as GetPickConf, under the ArcadeLevelRewardConf folders.
    /// </summary>
    public ArcadeLevelRewardConf GetLevelRewardConf(int level)
    {
        string dir = "ArcadeLevelRewardConf";

        if (GamePlayCtrl.Instance.ArcadeLevelMode.Difficulty == ArcadeLevelModeCtrl.EDifficulty.Hard)
        {
            dir = "ArcadeLevelRewardConf_Hard";
        }


        Transform d = this.transform.Find(dir);
        string levelDirName = "Level_" + level;
        Transform computerLevelTransform = d.Find(levelDirName);
        if (computerLevelTransform != null)
        {
            ArcadeLevelRewardConf con = computerLevelTransform.GetComponent<ArcadeLevelRewardConf>();
            if (con != null)
            {
                return con;
            }
        }

        return null;
    }


    /// <summary>
    /// Same cloning as CloneWave, but from the ComputerWaveCtrlTemplate field instead of a child
    /// path.
    /// </summary>
    public WaveCtrl GetComputerWaveCtrlFromTemplate(Transform parent)
    {
        GameObject clone = GameObject.Instantiate(ComputerWaveCtrlTemplate.gameObject, parent);
        clone.name = ComputerWaveCtrlTemplate.gameObject.name;
        clone.SetActive(true);

        return clone.GetComponent<WaveCtrl>();
    }


    public WaveCtrl GetBossWaveCtrl(Transform parent,string bossName)
    {
        Debug.Log("boss is Boss_" + bossName);
        // For bossName X the template is BossWaves/Boss_X, and both levels of that path must
        // exist.
        Transform bossTransform = this.transform.Find("BossWaves").Find("Boss_" + bossName);
        return CloneWave(bossTransform, parent);
    }

    /// <summary>
    /// The wave of the kind a fate card set for the next endless level. Requires
    /// EndlessWaves/Wave_<kind> to exist.
    /// </summary>
    public WaveCtrl GetCardWaveCtrl(Transform parent, string kind)
    {
        return CloneWave(this.transform.Find("EndlessWaves").Find("Wave_" + kind), parent);
    }

    /// <summary>
    /// An active copy of the template under parent, named as the template.
    /// </summary>
    WaveCtrl CloneWave(Transform template, Transform parent)
    {
        GameObject clone = GameObject.Instantiate(template.gameObject, parent);
        clone.name = template.gameObject.name;
        clone.SetActive(true);

        return clone.GetComponent<WaveCtrl>();
    }




    /// <summary>
    /// Chooses among the children of the folder named level_wave, such as 2_3 for level 2, wave 3;
    /// each child there is one candidate wave.
    /// </summary>
    public WaveCtrl GetRandomWaveCtrlClone(int level, int wave,Transform parent)
    {
        string dirName = level + "_" + wave;
        Transform d = this.transform.Find(dirName);
        if (d == null)
        {
            Debug.LogError("no dir error!!!" + dirName);
            return null;
        }
        // The index from RandomIdx is taken before the developer override, so it is drawn even
        // when the override replaces it.
        int index = RandomUtil.RandomIdx(d.childCount,false);
        Transform systemTransform = d.GetChild(index);
        WaveCtrl c = null;

        // In arcade dev mode, a child named ArcadeWaveName replaces the chosen child; an unknown
        // name keeps the first choice.
        if ((GamePlayCtrl.Instance.Dev.DevMode == DevCtrl.EDevMode.ArcadeModeDev) &&
            (!string.IsNullOrEmpty(GamePlayCtrl.Instance.Dev.ArcadeWaveName)))
        {
            Transform maybeDevWaveTrans = d.Find(GamePlayCtrl.Instance.Dev.ArcadeWaveName);
            if (maybeDevWaveTrans != null)
            {
                systemTransform = maybeDevWaveTrans;
            }
        }

        c = systemTransform.GetComponent<WaveCtrl>();
        if (c == null)
        {
            Debug.LogError("no WaveCtrl component error!!!" + dirName);
            return null;
        }
        // The clone is made from the WaveCtrl's own object, which is the chosen child.
        GameObject clone = GameObject.Instantiate(c.gameObject, parent);
        clone.name = c.gameObject.name;
        clone.SetActive(true);

        return clone.GetComponent<WaveCtrl>();
    }

    public WaveCtrl GetTutorialWaveCtrlClone(int level, int wave,Transform parent)
    {
        Transform  tuTransform = this.transform.Find("ArcadeTutorialLevels");

        string dirName = level + "_" + wave;
        // Tutorial waves are fixed, not chosen among candidates: the folder level_wave under
        // ArcadeTutorialLevels is itself cloned as the wave.
        Transform  d = tuTransform.Find(dirName);

        if (d == null)
        {
            Debug.LogError("no transform error!!!" + dirName);
            return null;
        }
        GameObject clone = GameObject.Instantiate(d.gameObject, parent);
        clone.name = d.gameObject.name;
        clone.SetActive(true);

        return clone.GetComponent<WaveCtrl>();
    }



}
