/*
 * Spins the object around Z while Running, by Speed degrees each frame. When IsTimeScaleSence is
 * set, the step is scaled by Time.timeScale, so the spin stops at timeScale 0. MakeDifference
 * randomizes Speed and its direction.
 */
using UnityEngine;

public class Rotater : MonoBehaviour,IDifferentiation
{
    public EState State = EState.Idle;
    public float Speed = 1f;

    public bool IsTimeScaleSence = true;

    public void StartRotate()
    {
        this.State = EState.Running;
    }

    public void StopRotate()
    {
        State = EState.Idle;
    }

    protected virtual void Update()
    {
        if (this.State == EState.Running)
        {
            if (IsTimeScaleSence)
            {
                this.transform.Rotate(new Vector3(0f, 0f, Speed*Time.timeScale));
            }
            else
            {
                this.transform.Rotate(new Vector3(0f, 0f, Speed));
            }
           

        }
    }
    

    public enum EState
    {
        Idle,
        Running,
    }

    public void SetDiffParam(float param)
    {
       
    }

    public float GetDiffParam()
    {
        return 1f;
    }


    //IDifferentiation
    public void MakeDifference()
    {
        //---speed---
        int id = RandomUtil.RandomIdx(1, true);
        // Changes Speed by up to 30% either way and may then reverse the direction, so Speed 10
        // ends between 7 and 13, possibly negated. Each branch depends on RandomUtil.RandomIdx(1,
        // true) returning 1.
        float d = Random.Range(0f, Speed*0.3f);
        if (id == 1)
        {
            Speed += d;
        }
        else
        {
            Speed -= d;
        }

        int axisDirect = RandomUtil.RandomIdx(1, true);
        if (axisDirect == 1)
        {
            Speed = -Speed;
        }
    }
}
