/*
 * On Awake, fetches 500 pooled enemies at once under a runtime parent, which is created as a child
 * if none is assigned. Each enemy is turned to a random z angle, pushed outward along its local y,
 * and given the next sort index.
 */
using UnityEngine;

public class EnemySpawnerStyle01 : GamePlayObjPool
{
    public Transform PlayRuntimeParent;

    int _idx = 0;

    protected override void Awake()
    {
        base.Awake();

        if (PlayRuntimeParent == null)
        {
            var runtimeParent = new GameObject("PlayRuntimeParent");
            runtimeParent.transform.SetParent(this.transform);
            PlayRuntimeParent = runtimeParent.transform;
        }

        SpawnAll(40, 500);
    }

    public void SpawnAll(float additionYRange, int totalAmount)
    {
        for (int i = 0; i < totalAmount; ++i)
        {
            var nextObj = Fetch(PlayRuntimeParent);
            var rndCircle = RandomUtil.RandomIdx(360);
            nextObj.Rotate(new Vector3(0, 0, rndCircle));

            var wrap = nextObj.GetComponent<EnemyWrapBase>();
            if (wrap != null)
            {
                if (additionYRange > 0)
                {
                    // The new y is drawn between the original y and y + additionYRange. An
                    // original y of 5 with a range of 40 lands anywhere from 5 to 45.
                    var orginPos = wrap.TheEnemy.transform.localPosition;
                    wrap.TheEnemy.transform.localPosition =
                        new Vector3(orginPos.x,
                                    Random.Range(orginPos.y, orginPos.y + additionYRange),
                                    orginPos.z);
                }

                // The index from IdxMgr also sets sortingOrder, so enemies sort by spawn index.
                wrap.TheEnemy.Idx = IdxMgr.GetNextMonsterIdx();
                wrap.TheEnemy.SR.sortingOrder = wrap.TheEnemy.Idx;
                _idx++;
            }
        }
    }
}
