/*
 * Spawns the extra objects of an endless level (wall pushers, protect bars, bonus snakes, mandras,
 * chests, a sekiro, a portal and a defense gun) and removes them again. CalculateAndReleaseThings
 * rolls once per call to decide what appears, some at once and some later through Invoke.
 * ShouldCreateChest and ShouldReleaseSekiro only set flags that a later CalculateAndReleaseThings
 * consumes, so they must run before it. Under flare lighting, snakes and mandras are only flagged,
 * and the matching CheckAndRelease method spawns them. DestroyAllThings cancels every pending
 * Invoke, so nothing scheduled here survives it.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class NotCalculateThingsCtrl : MonoBehaviour
{
    public EnemyWrapBase WallPusherTpl;
    public EnemyWrapBase BonusSnakeTpl;
    public EnemyWrapBase MandraTpl;
    public EnemyWrapBase ProtectBarTpl;
    public EnemyWrapBase ChestTpl;
    public EnemyWrapBase SekiroTpl;
    public Portal PortalRuntime;

    public ShowChestItemEffect ChestItemEffect;

    public Item ItemInChest;
    public bool MoreChest;
    public bool ThisLevelNeedChest; //必出宝箱
    /// <summary>
    /// Level of the last chest won by the random roll in ShouldCreateChest; a forced chest does not
    /// update it.
    /// </summary>
    private int _lastChestLevel = 1;

    public GameObject DefenseGun;

    /// <summary>
    /// Only consumed when the next-to-go type is Normal; otherwise it stays set until such a call.
    /// </summary>
    public bool NextExtraStick; //下关额外噱头 (必定初始缠枝，万一被清了用这个补回来)
    private bool _nextFlareShowBonusSnake;
    private bool _nextFlareShowMandra;
    private bool _shouldReleaseSekiro;

    /// <summary>
    /// The cnt argument is not read; each call spawns one pusher under NotCalculateParent with a
    /// random whole-degree rotation.
    /// </summary>
    public void ReleaseWallPusher(int cnt = 1)
    {
        int angle;
        EnemyWrapBase wrap;

        // Naming the clone after the template drops Unity's "(Clone)" suffix.
        GameObject pusher = Instantiate(WallPusherTpl.gameObject, GamePlayCtrl.Instance.EnemyParent.NotCalculateParent);
        pusher.name = WallPusherTpl.name;
        pusher.gameObject.SetActive(true);

        angle = RandomUtil.RandomIdx(360);
        pusher.transform.Rotate(new Vector3(0, 0, angle));
        wrap = pusher.GetComponent<EnemyWrapBase>();
        if (wrap != null)
        {
            wrap.TheEnemy.gameObject.SetActive(true);
            wrap.TheEnemy.Idx = IdxMgr.GetNextMonsterIdx();
            if (wrap.TheEnemy.SR != null)
            {
                // Ties draw order to the monster index just assigned.
                wrap.TheEnemy.SR.sortingOrder = wrap.TheEnemy.Idx;
            }
        }
    }

    public void ReleaseProtectBar() // 保护网
    {
        int angle;
        EnemyWrapBase wrap;

        GameObject bar = Instantiate(ProtectBarTpl.gameObject, GamePlayCtrl.Instance.EnemyParent.NotCalculateParent);
        bar.name = ProtectBarTpl.name;
        bar.gameObject.SetActive(true);

        angle = RandomUtil.RandomIdx(360);
        bar.transform.Rotate(new Vector3(0, 0, angle));
        wrap = bar.GetComponent<EnemyWrapBase>();
        if (wrap != null)
        {
            wrap.TheEnemy.gameObject.SetActive(true);
            wrap.TheEnemy.Idx = IdxMgr.GetNextMonsterIdx();
            if (wrap.TheEnemy.SR != null)
            {
                wrap.TheEnemy.SR.sortingOrder = wrap.TheEnemy.Idx;
            }
        }
    }

    public void SetNextFlareShowBonusSnake()
    {
        _nextFlareShowBonusSnake = true;
    }

    public void ReleaseBonusSnake()
    {
        GameObject snake = Instantiate(BonusSnakeTpl.gameObject, GamePlayCtrl.Instance.EnemyParent.NotCalculateParent);
        snake.name = BonusSnakeTpl.name;
        snake.gameObject.SetActive(true);
        EnemyWrapBase wrap = snake.GetComponent<EnemyWrapBase>();
        if (wrap != null)
        {
            wrap.TheEnemy.gameObject.SetActive(true);
            wrap.TheEnemy.Idx = IdxMgr.GetNextMonsterIdx();
            if (wrap.TheEnemy.SR != null)
            {
                wrap.TheEnemy.SR.sortingOrder = wrap.TheEnemy.Idx;
            }
        }
        // Clearing the flag here stops a later CheckAndReleaseBonusSnake from spawning a second
        // snake for the same request.
        _nextFlareShowBonusSnake = false;
    }

    public void CheckAndReleaseBonusSnake()
    {
        if (_nextFlareShowBonusSnake)
        {
            ReleaseBonusSnake();
        }
    }

    public void SetNextFlareShowMandra()
    {
        _nextFlareShowMandra = true;
    }

    public void ReleaseMandra()
    {
        GameObject mandra = Instantiate(MandraTpl.gameObject, GamePlayCtrl.Instance.EnemyParent.NotCalculateParent);
        mandra.name = MandraTpl.name;
        mandra.gameObject.SetActive(true);
        EnemyWrapBase wrap = mandra.GetComponent<EnemyWrapBase>();
        if (wrap != null)
        {
            wrap.TheEnemy.gameObject.SetActive(true);
            wrap.TheEnemy.Idx = IdxMgr.GetNextMonsterIdx();
            if (wrap.TheEnemy.SR != null)
            {
                wrap.TheEnemy.SR.sortingOrder = wrap.TheEnemy.Idx;
            }
        }
        // Clearing the flag stops CheckAndReleaseMandra from spawning a second mandra for the same
        // request.
        _nextFlareShowMandra = false;
    }

    public void CheckAndReleaseMandra()
    {
        if (_nextFlareShowMandra)
        {
            ReleaseMandra();
        }
    }

    public void ReleaseChest()
    {
        EnemyWrapBase wrap;

        // Unlike pushers, bars, snakes and mandras, the chest is parented directly under
        // EnemyParent, not NotCalculateParent.
        GameObject chest = Instantiate(ChestTpl.gameObject, GamePlayCtrl.Instance.EnemyParent.transform);
        chest.name = ChestTpl.name;
        chest.gameObject.SetActive(true);

        wrap = chest.GetComponent<EnemyWrapBase>();
        if (wrap != null)
        {
            wrap.TheEnemy.gameObject.SetActive(true);
            wrap.TheEnemy.Idx = IdxMgr.GetNextMonsterIdx();
            if (wrap.TheEnemy.SR != null)
            {
                wrap.TheEnemy.SR.sortingOrder = wrap.TheEnemy.Idx;
            }

            wrap.transform.Rotate(0, 0, Random.Range(0f, 360f));
        }

        // A roll under 30 puts the first gun-category item in the chest, otherwise the first skill
        // item; indexing [0] throws if the returned array is empty.
        if (RandomUtil.RandomIdx(100) < 30)
        {
            //枪
            Item[] guns = GamePlayCtrl.Instance.EndlessLevelMode.GetGunCategoryItems(1);
            ItemInChest = guns[0];
        }
        else
        {
            Item[] skills = GamePlayCtrl.Instance.EndlessLevelMode.GetSkillCategoryItems(1);
            ItemInChest = skills[0];
        }
    }

    public bool ShouldCreateChest()
    {
        if (ThisLevelNeedChest)
        {
            return true;
        }

        // Chance grows 5 points per level since the last chest: last chest at level 1, now level 5
        // gives delta 4, chance 20, or 40 with MoreChest.
        int delta = (int)GamePlayCtrl.Instance.EndlessLevelMode.LevelNumber - _lastChestLevel;
        if (delta > 0)
        {
            int chance = delta * 5;
            if (MoreChest) chance = (int)(chance * 2f);
            // On success the chest is also flagged for this level, so repeated calls in the same
            // level keep returning true.
            if (RandomUtil.RandomIdx(100) < chance)
            {
                _lastChestLevel = (int)GamePlayCtrl.Instance.EndlessLevelMode.LevelNumber;
                ThisLevelNeedChest = true;
                return true;
            }
        }
        return false;
    }

    public void ReleaseSekiro()
    {
        EnemyWrapBase wrap;

        GameObject sekiro = Instantiate(SekiroTpl.gameObject, GamePlayCtrl.Instance.EnemyParent.transform);
        sekiro.name = SekiroTpl.name;
        sekiro.gameObject.SetActive(true);

        wrap = sekiro.GetComponent<EnemyWrapBase>();
        if (wrap != null)
        {
            wrap.TheEnemy.gameObject.SetActive(true);
            wrap.TheEnemy.Idx = IdxMgr.GetNextMonsterIdx();
            if (wrap.TheEnemy.SR != null)
            {
                wrap.TheEnemy.SR.sortingOrder = wrap.TheEnemy.Idx;
            }

            wrap.transform.Rotate(0, 0, Random.Range(0f, 360f));
        }
    }

    public bool ShouldReleaseSekiro()
    {
        // Only from level 5 on: chance is 15, raised to 22 under flare lighting.
        if (GamePlayCtrl.Instance.EndlessLevelMode.LevelNumber >= 5)
        {
            int chance = 15;
            if (GamePlayCtrl.Instance.EndlessLevelMode.Illumination == EndlessLevelModeCtrl.EIllumination.Flare)
            {
                chance = 22;
            }
            if (RandomUtil.RandomIdx(100) < chance)
            {
                // The flag is consumed by CalculateAndReleaseThings, which spawns the sekiro 3
                // seconds later.
                _shouldReleaseSekiro = true;
                return true;
            }
        }
        return false;
    }

    public void ReleaseDefenseGun()
    {
        DefenseGun.SetActive(true);
    }

    public void CalculateAndReleaseThings()
    {
        if (GamePlayCtrl.Instance.EndlessLevelMode.NextToGoType == EndlessLevelModeCtrl.ENextToGoType.Normal && NextExtraStick)
        {
            NextExtraStick = false;
            ReleaseWallPusher();
        }

        // When a sekiro is pending, the else-if below is skipped, so no protect bar, gun, portal
        // or pusher comes with it.
        if (_shouldReleaseSekiro)
        {
            _shouldReleaseSekiro = false;
            // Invoke looks the method up by its string name, so renaming ReleaseSekiro or the
            // other invoked methods breaks these calls without a compile error.
            Invoke("ReleaseSekiro", 3);
        }
        else if (GamePlayCtrl.Instance.EndlessLevelMode.NextToGoType == EndlessLevelModeCtrl.ENextToGoType.Normal && RandomUtil.RandomIdx(100) < 18)
        {
            // Second roll splits the 18% case: under 30 protect bar, 30–59 defense gun, 60–79
            // portal, otherwise wall pusher.
            int k = RandomUtil.RandomIdx(100);
            if (k < 30)
            {
                ReleaseProtectBar();
            }
            else if (k < 60)
            {
                ReleaseDefenseGun();
            }
            else if (k < 80)
            {
                PortalRuntime.gameObject.SetActive(true);
            }
            else
            {
                ReleaseWallPusher();
            }
        }

        // Snake and mandra are exclusive: the mandra's 10 roll only happens when the snake's 20
        // roll fails.
        if (RandomUtil.RandomIdx(100) < 20)
        {
            if (GamePlayCtrl.Instance.EndlessLevelMode.Illumination == EndlessLevelModeCtrl.EIllumination.Flare)
            {
                // Under flare the delay only arms the flag; the snake appears when
                // CheckAndReleaseBonusSnake is next called.
                Invoke("SetNextFlareShowBonusSnake", 8f);
            }
            else
            {
                Invoke("ReleaseBonusSnake", 10f);
            }
        }
        else if (RandomUtil.RandomIdx(100) < 10)
        {
            if (GamePlayCtrl.Instance.EndlessLevelMode.Illumination == EndlessLevelModeCtrl.EIllumination.Flare)
            {
                Invoke("SetNextFlareShowMandra", UnityEngine.Random.Range(8f, 13f));
            }
            else
            {
                Invoke("ReleaseMandra", UnityEngine.Random.Range(10f, 18f));
            }
        }

        // The chest flag is cleared only here, so a chest flagged while the next-to-go type is not
        // Normal carries over to a later call.
        if (GamePlayCtrl.Instance.EndlessLevelMode.NextToGoType == EndlessLevelModeCtrl.ENextToGoType.Normal && ThisLevelNeedChest)
        {
            ThisLevelNeedChest = false;
            Invoke("ReleaseChest", UnityEngine.Random.Range(1f, 18f));
        }
    }

    /// <summary>
    /// Pending Invoke calls are cancelled too, so a delayed spawn cannot fire in the next level.
    /// </summary>
    public void DestroyAllThings()
    {
        CancelInvoke();
        PortalRuntime.gameObject.SetActive(false);
        GamePlayCtrl.Instance.EnemyParent.CleanAllNotCalculateThings();
        // After the extra objects are cleared, the light and the flashlight are marked to be
        // rebuilt.
        GamePlayCtrl.Instance.NeedUpdateLight();
        GamePlayCtrl.Instance.Player.SkillPackage.FlashLight.NeedToRebuild = true;
        DefenseGun.SetActive(false);
    }
}
