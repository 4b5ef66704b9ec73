/*
 * Runs a Movement forward and adds an endless side-to-side swing: a DOTween sequence moves local x
 * to 1 and then to -1. StopMove halts the Movement and pauses the swing. The speed multiplier is
 * ignored and reported as 1.
 */
using UnityEngine;
using DG.Tweening;

public class LinarSwingMovement : MonoBehaviour,IBodyMovement,IDifferentiation
{

    public Movement Mov;

    protected Sequence TweenSeq;

    void Awake()
    {
        if (Mov == null)
        {
            Mov = GetComponent<Movement>();
        }
    }
    #region IBodyMovement的实现

    public void SetMoveSpeedMulti(float multi)
    {

    }
    public float GetMoveSpeedMulti()
    {
        return 1f;
    }

    public void StartMove()
    {
        if (Mov != null)
        {
            Mov.Runable = true;
        }

        // Picked once per StartMove, so each start gets its own swing speed, for example 0.5
        // seconds per leg.
        float tDuring = Random.Range(0.25f, 0.75f);
        // A new sequence is made on every start, after the old one is killed.
        if (TweenSeq != null)
        {
            TweenSeq.Kill();
        }
        TweenSeq = DOTween.Sequence();
        // Both legs share tDuring, and SetLoops(-1) repeats the pair forever. The first leg starts
        // from the current x, so the first pass can be shorter than later ones.
        TweenSeq.Append(transform.DOLocalMoveX(1f, tDuring)).Append(transform.DOLocalMoveX(-1f, tDuring)).SetLoops(-1);  
    }

    public void StopMove()
    {
        if (Mov != null)
        {
            Mov.Runable = false;
        }
        if(TweenSeq != null)
        {
            // Paused rather than killed; the next StartMove kills and rebuilds the sequence with a
            // newly picked duration.
            TweenSeq.Pause();
        }
    }

    #endregion


    #region IDifferentiation 的实现

    public void SetDiffParam(float param)
    {

    }

    public float GetDiffParam()
    {
        return 1f;
    }

    public void MakeDifference()
    {
    }
    #endregion
}
