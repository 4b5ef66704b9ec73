/*
 * Builds the list of resolutions offered to the player and applies the chosen one. Init runs once:
 * it takes the largest-area mode the display reports as entry 0, or the current resolution if none
 * are listed. It then appends fixed common sizes that fit inside that entry and restores the saved
 * index. SetResolutionByListIdx saves and applies a choice; before Init the list is empty, so that
 * call does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResolutionCtrl : MonoSingleton<ResolutionCtrl> {

    public ResolutionDefine DesktopUse;

    public List<ResolutionDefine> UsableList = new List<ResolutionDefine>();

    protected int currentUseIdx;

    public int CurrentUseIdx
    {
        get { return currentUseIdx; }
    }


    private bool _hasInit;

    /// <summary>
    /// Guarded by _hasInit, so repeated calls keep the first list and saved index.
    /// </summary>
    public void Init()
    {
        if (this._hasInit)
        {
            return;
        }
        _hasInit = true;

        int maxScale = 0;
        int maxScaleIdx = -1;

        //Desktop
        for (int i = 0; i < Screen.resolutions.Length; i++)
        {
            // Modes are compared by width × height. Only a strictly larger area replaces the
            // current pick, so on a tie the first mode wins.
            int refScale = Screen.resolutions[i].width *
                           Screen.resolutions[i].height;
            if (refScale > maxScale)
            {
                maxScale = refScale;
                maxScaleIdx = i;
            }
        }

        if (maxScaleIdx >= 0)
        {
            DesktopUse = new ResolutionDefine();
            DesktopUse.ResolutionPixel.x = Screen.resolutions[maxScaleIdx].width;
            DesktopUse.ResolutionPixel.y = Screen.resolutions[maxScaleIdx].height;
            DesktopUse.Desc = "(Max)";
        }
        else
        {
            Resolution res = Screen.currentResolution;
            DesktopUse = new ResolutionDefine();
            DesktopUse.ResolutionPixel.x = res.width;
            DesktopUse.ResolutionPixel.y = res.height;
            DesktopUse.Desc = "";
        }

        // Entry 0 is always the desktop size.
        UsableList=new List<ResolutionDefine>();
        UsableList.Add(DesktopUse);

        //GetMore
        List<ResolutionDefine> moreResList = new List<ResolutionDefine>();
        moreResList.Add(new ResolutionDefine(4096,2160,"(4k)"));
        moreResList.Add(new ResolutionDefine(3840, 2160, "(16:9)"));
        moreResList.Add(new ResolutionDefine(2560, 1440, "(16:9)"));
        moreResList.Add(new ResolutionDefine(1920, 1200, "(16:10)"));
        moreResList.Add(new ResolutionDefine(1920, 1080, "(16:9)"));
        moreResList.Add(new ResolutionDefine(1680, 1050, "(16:10)"));
        moreResList.Add(new ResolutionDefine(1600, 900, "(16:9)"));
        moreResList.Add(new ResolutionDefine(1536, 864, "(16:9)"));
        moreResList.Add(new ResolutionDefine(1440, 900, "(16:10)"));
        moreResList.Add(new ResolutionDefine(1366, 768, "(16:9)"));
        moreResList.Add(new ResolutionDefine(1360, 768, "(16:9)"));
        moreResList.Add(new ResolutionDefine(1280, 1024, "(5:4)"));
        moreResList.Add(new ResolutionDefine(1280, 800, "(16:10)"));
        moreResList.Add(new ResolutionDefine(1280, 720, "(16:9)"));
        moreResList.Add(new ResolutionDefine(1024, 768, "(4:3)"));

        // A fixed size is added only if both of its sides fit and it is not the desktop size
        // itself. With a 1920×1080 desktop, 1920×1200 is dropped because 1200 > 1080, and
        // 1920×1080 is dropped as the same size. Sizes such as 1680×1050 and 1280×1024 are kept.
        for (int i = 0; i < moreResList.Count; i++)
        {
            if (moreResList[i].ResolutionPixel.x <= DesktopUse.ResolutionPixel.x &&
                moreResList[i].ResolutionPixel.y <= DesktopUse.ResolutionPixel.y)
            {
                if (moreResList[i].ResolutionPixel.x != DesktopUse.ResolutionPixel.x
                   ||
                   moreResList[i].ResolutionPixel.y != DesktopUse.ResolutionPixel.y)
                {
                    UsableList.Add(moreResList[i]);
                }
            }
        }

        // Only restores the saved index; Init does not call Screen.SetResolution.
        currentUseIdx = GameSave.GetInt("ResolutionIdx", 0);
    }


    /// <summary>
    /// Ignores indices outside the list. Otherwise it stores the index under ResolutionIdx and
    /// applies that size, keeping the current full-screen setting.
    /// </summary>
    public void SetResolutionByListIdx(int idx)
    {
        if (idx < 0 || idx > UsableList.Count - 1)
        {
            return;
        }

        this.currentUseIdx = idx;
        GameSave.SetInt("ResolutionIdx", this.currentUseIdx);

        Screen.SetResolution(
            UsableList[currentUseIdx].ResolutionPixel.x, UsableList[currentUseIdx].ResolutionPixel.y,
            Screen.fullScreen);
    }



    /// <summary>
    /// Vector2Int is a struct, so its x and y can be set in place on the field.
    /// </summary>
    public class ResolutionDefine
    {
        public Vector2Int ResolutionPixel;
        public string Desc;

        public ResolutionDefine()
        {
          
        }

        public ResolutionDefine(int x,int y,string desc)
        {
            ResolutionPixel.x = x;
            ResolutionPixel.y = y;
            Desc = desc;
        }
    }
}
