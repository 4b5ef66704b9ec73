using UnityEngine;

/// <summary>
/// Scrolls the credits up by ScrollHeight at ScrollSpeed units per second of unscaled time, since
/// the ending story that runs beside it holds the time scale at 0.
/// </summary>
public class UIPanelCredit : UIPanel
{
    public RectTransform Content;
    public float ScrollSpeed = 60f;
    public float ScrollHeight = 2400f;

    protected bool _isInGameEnd;
    protected bool _hasStartPos;
    protected Vector2 _startPos;
    protected float _openTime;

    /// <summary>
    /// Opened at the end of the hard ending; when the credits end, the game goes back to the main
    /// menu.
    /// </summary>
    public void OpenInGameEnd()
    {
        _isInGameEnd = true;
        OpenPanel();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        if (!_hasStartPos)
        {
            _hasStartPos = true;
            _startPos = Content.anchoredPosition;
        }
        Content.anchoredPosition = _startPos;
        _openTime = Time.unscaledTime;
    }

    private void Update()
    {
        float moved = (Time.unscaledTime - _openTime) * ScrollSpeed;
        if (moved >= ScrollHeight)
        {
            FinishCredit();
            return;
        }
        Content.anchoredPosition = new Vector2(_startPos.x, _startPos.y + moved);
    }

    /// <summary>
    /// Also the skip button's handler.
    /// </summary>
    public void FinishCredit()
    {
        ClosePanel();
        if (_isInGameEnd)
        {
            _isInGameEnd = false;
            MonoSingleton<UICanvas>.Instance.EnterMainPanel();
        }
    }
}
