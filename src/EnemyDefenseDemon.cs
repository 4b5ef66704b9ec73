/*
 * Enemy that goes into a shield state each time its lost-HP fraction has grown by GoDefensePercent
 * since the last defense. The shield plays "Defense", shows BodyDefense, stops movement and turns
 * off collider and physics for DefenseDuration seconds, after which ResumeFromDefense restores
 * them.
 */
using UnityEngine;

public class EnemyDefenseDemon : Enemy
{
    public GameObject BodyDefense;
    public float DefenseDuration = 6f;
    protected float _lastDefensePercent;
    public float GoDefensePercent = 0.3f;

    protected override void OnHitNotDieDo(Bullet bullet)
    {
        Debug.Log("LoseHPPercent = " + GetLoseHPPercent() + ",_lastDefensePercent = " + _lastDefensePercent);
        // With 0.3, losses of 0.35 trigger a defense and become the new baseline, so the next
        // defense needs losses of at least 0.65.
        if (GetLoseHPPercent() - _lastDefensePercent >= GoDefensePercent)
        {
            _lastDefensePercent = GetLoseHPPercent();

            // A hit from an object named "BulletProtect" starts the defense after 0.3 s instead of
            // at once.
            if (bullet.gameObject.name == ("BulletProtect"))
            {
                Invoke("DoDefense", 0.3f);
            }
            else
            {
                DoDefense();
            }

        }


    }

    public void DoDefense()
    {
        SAnimator.PlayAnimByName("Defense");
        BodyDefense.SetActive(true);
        BodyMovement.SetMoveSpeedMulti(0f);

        if (_collider != null)
        {
            _collider.enabled = false;
        }
        _rgdBody.simulated = false;

        Invoke("ResumeFromDefense", DefenseDuration);
    }

    public void ResumeFromDefense()
    {
        BodyDefense.SetActive(false);
        BodyMovement.SetMoveSpeedMulti(1f);
        SAnimator.PlayAnimByName("Walk");

        if (_collider != null)
        {
            _collider.enabled = true;
        }
        _rgdBody.simulated = true;
    }
}
