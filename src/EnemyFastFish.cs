/*
 * Enemy that, on its first survived hit, switches once to FastMove, multiplying its move speed by
 * 11 and playing "FastMove".
 */
using UnityEngine;

public class EnemyFastFish : Enemy
{

    public enum EActState { Move, FastMove};

    public EnemyFastFish.EActState ActState;

    protected override void OnHitNotDieDo(Bullet bullet)
    {
        if(ActState != EActState.FastMove)
        {
            ActState = EActState.FastMove;

            BodyMovement.SetMoveSpeedMulti(11f);
            SAnimator.PlayAnimByName("FastMove");
        }
    }
}
