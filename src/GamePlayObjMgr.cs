using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hands out copies of the bullets, guns, effects and particles kept as templates among its
/// children. A name is found anywhere below; a full name "Group.Name" finds Name below Group.
/// Each template gets its own GamePlayObjPool, so copies that went back are reused.
/// </summary>
public class GamePlayObjMgr : MonoBehaviour
{
    protected Dictionary<string, GamePlayObjPool> _pools = new Dictionary<string, GamePlayObjPool>();

    /// <summary>
    /// Each shot gets a fresh index, as enemies ignore a bullet index that already hit them.
    /// </summary>
    public Bullet GetBulletByName(string bulletName, Transform parent)
    {
        Bullet bullet = Fetch<Bullet>(bulletName, parent);
        if (bullet != null)
        {
            bullet.Idx = IdxMgr.GetNextBulletIdx();
        }
        return bullet;
    }

    /// <summary>
    /// Pooled bullets go back through their tag; any other bullet is only switched off.
    /// </summary>
    public void RecycleBullet(GameObject bullet)
    {
        PoolItemTag tag = bullet.GetComponent<PoolItemTag>();
        if (tag != null)
        {
            tag.RecycleMe();
        }
        else
        {
            bullet.SetActive(false);
        }
    }

    public Gun GetGunByFullName(string fullName, Transform parent)
    {
        return Fetch<Gun>(fullName, parent);
    }

    public GameObject GetFXGOByName(string poolsName, string fxName, Transform parent)
    {
        Transform fx = Fetch(poolsName + "." + fxName, parent);
        return fx != null ? fx.gameObject : null;
    }

    public SimpleAnimFX GetBloodFXByName(string bloodName, Transform parent)
    {
        return Fetch<SimpleAnimFX>(bloodName, parent);
    }

    public SimpleParticleItem GetParticleByFullName(string fullName, Transform parent)
    {
        return Fetch<SimpleParticleItem>(fullName, parent);
    }

    protected T Fetch<T>(string fullName, Transform parent) where T : Component
    {
        Transform item = Fetch(fullName, parent);
        return item != null ? item.GetComponent<T>() : null;
    }

    /// <summary>
    /// The pool is made on the first request for a name; a name with no template logs an error
    /// and gives null.
    /// </summary>
    protected Transform Fetch(string fullName, Transform parent)
    {
        GamePlayObjPool pool;
        if (!_pools.TryGetValue(fullName, out pool))
        {
            Transform template = transform;
            foreach (string part in fullName.Split('.'))
            {
                template = FindBelow(template, part);
                if (template == null)
                {
                    Debug.LogError("no template named " + fullName);
                    return null;
                }
            }

            GameObject poolObj = new GameObject("Pool " + fullName);
            poolObj.transform.SetParent(transform);
            pool = poolObj.AddComponent<GamePlayObjPool>();
            pool.Template = template.gameObject;
            _pools[fullName] = pool;
        }
        return pool.Fetch(parent);
    }

    protected static Transform FindBelow(Transform root, string childName)
    {
        foreach (Transform child in root)
        {
            if (child.name == childName)
            {
                return child;
            }
            Transform found = FindBelow(child, childName);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }
}
