/*
 * Sprite-frame animation that does not use Unity's Animator. Simple2DAnimation holds a named frame
 * list, a frame rate, a loop flag and events tied to frame indices, and Simple2DAnimator plays one
 * of them at a time on a SpriteRenderer. PlayAnim shows frame 0 at once; Update then advances one
 * frame every 1/FrameRate seconds of scaled game time, running that frame's events before moving
 * on. A non-looping animation holds its last frame and stays current, so HasStopped stays false
 * until StopAnim.
 */
using UnityEngine;
using UnityEngine.Events;

[System.Serializable]
public class Simple2DAnimation
{
    public string Name;
    public float FrameRate = 6;
    public bool Cycle = false;
    public Sprite[] FrameSprites;
    public OnFrameEvent[] OnFrameEventList;

    [System.Serializable]
    public class OnFrameEvent
    {
       /// <summary>
       /// Zero-based index of the frame at which RunEvent fires; with Cycle set, it fires again on
       /// every loop.
       /// </summary>
       public int RunAtFrame;
        public OnFrameRunEvent RunEvent;

        [System.Serializable]
        public class OnFrameRunEvent : UnityEvent
        { };
    }
}


public class Simple2DAnimator : MonoBehaviour
{
    public string StartAtName;
    public string OnEnableAtName;
    public SpriteRenderer SR;
    public Simple2DAnimation[] AnimDefList;

    private Simple2DAnimation _lastAnim;
    private Simple2DAnimation _currAnim;
    private int _frameIdx;
    private Sprite _lastSprite;
    private float _nextSwitchTime;
    private float _deltaTime;

    /// <summary>
    /// OnEnable runs before Start, so when both StartAtName and OnEnableAtName are set, Start's
    /// animation replaces the OnEnable one on first activation. Definitions that share a name are
    /// each played in turn, and the last one stays.
    /// </summary>
    void Start()
    {
        if (SR == null)
        {
            SR = GetComponent<SpriteRenderer>();
        }

        if (AnimDefList != null)
        {
            for (int i = 0; i < AnimDefList.Length; i++)
            {
                if (!string.IsNullOrEmpty(StartAtName))
                {
                    if (AnimDefList[i].Name == StartAtName)
                    {
                        this.PlayAnim(AnimDefList[i]);
                    }
                }
            }
        }
    }


    public void OnEnable()
    {
        if (AnimDefList != null)
        {
            for (int i = 0; i < AnimDefList.Length; i++)
            {
                if (!string.IsNullOrEmpty(OnEnableAtName))
                {
                    if (AnimDefList[i].Name == OnEnableAtName)
                    {
                        this.PlayAnim(AnimDefList[i]);
                    }
                }
            }
        }
    }


    void Update()
    {
        // FrameRate 6 gives about 0.167 s per frame. The interval is computed again at each
        // switch, so a changed FrameRate takes effect from the next frame.
        if (_currAnim != null && Time.time >= _nextSwitchTime)
        {
            _deltaTime = 1f / _currAnim.FrameRate;
            _nextSwitchTime = Time.time + _deltaTime;
            this.RefreshSprite();
        }
    }


    private void RefreshSprite()
    {
        // SR may still be unset when OnEnable plays before Start, so it is looked up here too.
        if (SR == null)
        {
            SR = GetComponent<SpriteRenderer>();
        }

        if (_currAnim.FrameSprites == null)
        {
            return;
        }

        // Past the end, a looping animation wraps to frame 0, and a non-looping one stops changing
        // sprites and firing events.
        if (_frameIdx >= _currAnim.FrameSprites.Length && _currAnim.Cycle)
        {
            _frameIdx = 0;
        }


        if (_frameIdx < _currAnim.FrameSprites.Length)
        {
            Sprite refSp = _currAnim.FrameSprites[_frameIdx];
            if (refSp != _lastSprite)
            {
                SR.sprite = refSp;
                _lastSprite = SR.sprite;
            }

            // Events run before the index advances, so RunAtFrame matches the frame just shown,
            // and every event listed for that frame runs.
            this.CheckAndRunEvent();
            _frameIdx++;
        }
    }


    private void CheckAndRunEvent()
    {
        if (_currAnim.OnFrameEventList == null
            || _currAnim.OnFrameEventList.Length == 0)
        {
            return;
        }

        for (int i = 0; i < _currAnim.OnFrameEventList.Length; i++)
        {
            if (_currAnim.OnFrameEventList[i].RunAtFrame == _frameIdx)
            {
                if (_currAnim.OnFrameEventList[i].RunEvent != null)
                {
                    _currAnim.OnFrameEventList[i].RunEvent.Invoke();
                }
            }
        }
    }



    public void PlayAnim(Simple2DAnimation anim)
    {
        this._lastAnim = _currAnim;
        this._currAnim = anim;
        // Cleared so that frame 0 is assigned even if it matches the sprite already shown.
        this._lastSprite = null;

        _deltaTime = 1f / _currAnim.FrameRate;
        _nextSwitchTime = Time.time + _deltaTime;
        _frameIdx = 0;
        RefreshSprite();
    }


    public void StopAnim()
    {
        this._lastAnim = _currAnim;
        this._currAnim = null;
        Debug.Log("AnimStopped");
    }

    public bool HasStopped()
    {
        return _currAnim == null;
    }


    public string GetCurrentAnimName()
    {
        if (_currAnim != null)
        {
            return _currAnim.Name;
        }
        return "";
    }


    /// <summary>
    /// Plays the first definition whose name matches. An empty or unknown name logs an error and
    /// leaves the current animation playing.
    /// </summary>
    public void PlayAnimByName(string name)
    {
        for (int i = 0; i < AnimDefList.Length; i++)
        {
            if (!string.IsNullOrEmpty(name))
            {
                if (AnimDefList[i].Name == name)
                {
                    this.PlayAnim(AnimDefList[i]);
                    return;
                }
            }
        }
        Debug.LogError("can not find anim name:" + name);
    }
}
