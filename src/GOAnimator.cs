/*
 * Plays a frame animation by showing one object at a time. If no frames are assigned, Start fills
 * Frames from FrameParent's children in hierarchy order. Each GoNextFrame call activates the frame
 * at CurrIdx, hides the rest, then advances CurrIdx with wrap-around.
 */
using UnityEngine;

/// <summary>
/// 用途：簡易動畫合成器
/// 使用方法：準備好一串需要動態切換的物件，並依序放在特定GameObject底下
/// (可由程式動態切換子物件，以呈現出動畫效果)
/// </summary>
public class GOAnimator : MonoBehaviour
{
    public Transform FrameParent;
    public GameObject[] Frames;
    public int CurrIdx;

    // Use this for initialization
    private void Start()
    {
        if (FrameParent == null)
            FrameParent = transform;

        if (Frames == null || Frames.Length == 0)
        {
            Frames = new GameObject[FrameParent.childCount];

            for (int i = 0; i < FrameParent.childCount; i++)
            {
                Frames[i] = FrameParent.GetChild(i).gameObject;
            }
        }
    }

    // Update is called once per frame
    private void Update()
    {
        
    }

    public void GoNextFrame()
    {
        for (int i = 0; i < Frames.Length; i++)
        {
            if (i == CurrIdx)
            {
                Frames[i].SetActive(true);
            }
            else
            {
                Frames[i].SetActive(false);
            }
        }

        CurrIdx++;
        // With 3 frames, CurrIdx goes 0, 1, 2 and back to 0 after the third call.
        if (CurrIdx >= Frames.Length)
            CurrIdx = 0;
    }

    public void GoFrame(int idx)
    {
        // An index outside 0 to Frames.Length - 1 matches no frame, so every frame is hidden for
        // that call.
        CurrIdx = idx;
        GoNextFrame();
    }
}
