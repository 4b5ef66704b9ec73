/*
 * Animates a SpriteRenderer's size toward a multiple of its starting size on each axis, stepping
 * at a fixed rate. It then snaps the size back to its start and calls OnRunFinish.
 * StartSliceChange, directly or from OnEnable, records the starting size and sets Running, and
 * Update does the stepping. Each axis finishes on its own, and the run ends when both have.
 */
using UnityEngine;
using UnityEngine.Events;

public class SpriteSliceRunner : MonoBehaviour {
    public SpriteRenderer SR;
    public bool StartAtEnable;
    /// <summary>
    /// Targets are ratios to the starting size: above 1 grows, below 1 shrinks, exactly 1 ends that
    /// axis at once.
    /// </summary>
    public float XScaleTarget = 1;
    public float YScaleTarget = 1;
    /// <summary>
    /// Size added or removed per step, not per second; zero or less marks that axis finished when a
    /// run starts.
    /// </summary>
    public float XChangeSpeed;
    public float YChangeSpeed;
    /// <summary>
    /// Steps per second; at most one step happens per frame, so a lower frame rate slows the run.
    /// </summary>
    public int FRAME_PER_SEC = 100;
    public enum EState {
        Idle,
        Running
    }

    public EState State;

    public UnityAction OnRunFinish;

    private float _nextRunFrameTime;

    private bool _hasSaveInitValue = false;
    private float _sliceXAtInit;
    private float _sliceYAtInit;

    private bool _xfinish;
    private bool _yfinish;

    protected void Awake() {
        if (SR == null) {
            SR = GetComponent<SpriteRenderer>();
        }
    }

    protected void SaveInitValue() {
        if (SR == null) {
            Debug.LogError("no sr error");
            return;
        }

        // The starting size is captured only once, so later runs are measured against the first
        // run's start rather than the current size.
        if (!_hasSaveInitValue) {
            _sliceXAtInit = SR.size.x;
            _sliceYAtInit = SR.size.y;
            _hasSaveInitValue = true;
        }
    }

    protected void Start () {
        if (SR == null) {
            Debug.LogError("no sr error");
            return;
        }
    }

	protected void OnEnable () {
        if (StartAtEnable) {
            StartSliceChange();
        }
	}

    public void StartSliceChange() {
        Debug.Log("StartSliceChange");
        if (SR == null) {
            Debug.LogError("no sr error");
            return;
        }

        SaveInitValue();

        if (XChangeSpeed > 0) {
            _xfinish = false;
        } else {
            _xfinish = true;
        }
        if (YChangeSpeed > 0) {
            _yfinish = false;
        } else {
            _yfinish = true;
        }

        State = EState.Running;
    }

    protected void Update() {
        if (State == EState.Running) {
            if (_nextRunFrameTime <= Time.time) {
                _nextRunFrameTime = Time.time + 1f/FRAME_PER_SEC;

                if (SR == null) {
                    Debug.LogError("no sr error");
                    return;
                }

                if (!_xfinish || !_yfinish) {
                    if (XChangeSpeed > 0 && !_xfinish) {
                        if (XScaleTarget > 1) {
                            SR.size += new Vector2(XChangeSpeed, 0);
                            // With a start width of 2, target 1.5 and speed 0.1, width rises by
                            // 0.1 each step until it reaches about 3. That takes roughly 10 steps,
                            // or 0.1 seconds at 100 steps per second.
                            if (SR.size.x / _sliceXAtInit >= XScaleTarget) {
                                _xfinish = true;
                            }
                        } else if (XScaleTarget < 1) {
                            SR.size += new Vector2(-XChangeSpeed, 0);
                            if (SR.size.x / _sliceXAtInit <= XScaleTarget) {
                                _xfinish = true;
                            }
                        } else {
                            _xfinish = true;
                        }
                    }
                    if (YChangeSpeed > 0 && !_yfinish) {
                        if (YScaleTarget > 1) {
                            SR.size += new Vector2(0, YChangeSpeed);
                            if (SR.size.y / _sliceYAtInit >= YScaleTarget) {
                                _yfinish = true;
                            }
                        } else if (YScaleTarget < 1) {
                            SR.size += new Vector2(0, -YChangeSpeed);
                            if (SR.size.y / _sliceYAtInit <= YScaleTarget) {
                                _yfinish = true;
                            }
                        } else {
                            _yfinish = true;
                        }
                    }
                }

                if (_xfinish && _yfinish) {

                    // The final size is not kept: it is reset to the starting size before
                    // OnRunFinish runs.
                    SR.size = new Vector2(_sliceXAtInit, _sliceYAtInit);
                    if (OnRunFinish != null) {
                        OnRunFinish();
                    }
                    State = EState.Idle;
                    Debug.Log("scale run ok");
                }
            }
        }
    }
}
