/*
 * Egg enemy whose children spawn without a wrap, since Start clears TheWrap after the base setup.
 * When the delayed spawn runs on a living egg, it switches to Broken, plays "Broken", sets HP to 1
 * and plays the optional sound and particle effect at PSEPosition. It then dies on its own after
 * DeathAfterBrokenDuration unless it is killed first.
 */
using UnityEngine;

public class EnemyDemonVEgg : EnemyMotherAndChildren
{

    public enum EAction { Integral, Broken }

    public EAction Action;

    public string SoundOnBroken;
    public string PSEffectOnBroken;

    public Transform PSEPosition;

    public float DeathAfterBrokenDuration = 4f;

    protected override void Start()
    {
        base.Start();
        TheWrap = null;
    }

    public override void SpawnChildrenAndWrapAfterDelay()
    {
        // A dead egg neither spawns nor breaks.
        if (HasDead())
        {
            return;
        }

        base.SpawnChildrenAndWrapAfterDelay();

        Action = EAction.Broken;
        SAnimator.PlayAnimByName("Broken");

        _hpCurrent = 1;

        if (!string.IsNullOrEmpty(SoundOnBroken))
        {
            MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect(SoundOnBroken, true);
        }

        if (!string.IsNullOrEmpty(PSEffectOnBroken))
        {
            // The particle is requested with the gameplay transform and then placed at
            // PSEPosition, and a null result skips the effect.
            SimpleParticleItem ps = MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.GetParticleByFullName(PSEffectOnBroken, MonoSingleton<GamePlayCtrl>.Instance.GamePlay.transform);
            if (ps != null)
            {
                ps.transform.position = PSEPosition.position;
                ps.PlayParticle();
            }
        }

        Invoke("DeathAfterBroken", DeathAfterBrokenDuration);
    }

    public void DeathAfterBroken()
    {
        if (!HasDead())
        {
            // Null is passed because no bullet caused this death, and the HasDead check avoids a
            // second death if the egg was killed during the wait.
            OnDead(null);
        }
    }
}
