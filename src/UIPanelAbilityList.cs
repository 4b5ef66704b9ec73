/*
 * Rebuilds a grid of ability icons from the player's used ability log. Entries whose type names
 * match after the last three characters are dropped are merged into one icon that carries a count.
 * RefreshAll clears the grid and builds the merged list. It then creates one icon per entry
 * through AddANewIcon and resizes ImageInclude to fit the number of entries.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIPanelAbilityList : MonoBehaviour
{
    /// <summary>
    /// One merged grid entry: the shortened type name used as the merge key, the icon path of the
    /// first matching ability, and how many abilities were merged.
    /// </summary>
    public class ABInfoItem
    {
        public string LikeName = "";
        public string ImgPath = "";
        public int Amt = 1;

    }


    public GameObject IconTemplate;
    public Transform GirdParent;

    public RectTransform ImageInclude;


    public void RefreshAll()
    {
        foreach(Transform trans in GirdParent)
        {
            // Destroy is deferred to the end of the frame, so removing children while iterating
            // GirdParent does not disturb the loop.
            Destroy(trans.gameObject);
        }

        List<ABInfoItem> compactInfoList = new List<ABInfoItem>();
        List<AbilityItem> abList = MonoSingleton<GamePlayCtrl>.Instance.Player.GetUsedAbilityLogList();
        for (int i=0;i< abList.Count; i++)
        {
            bool findLike = false;
            var lName = abList[i].GetType().Name;
            // The last three characters are cut off, so a type name of length 10 becomes a key of
            // length 7.
            lName = lName.Substring(0,lName.Length-3);
            // This is a linear search by key. A repeat only increments Amt, so the icon path of
            // the first occurrence is kept and Amt counts every occurrence, starting at 1.
            for(int inx=0;inx< compactInfoList.Count; inx++)
            {
                if (compactInfoList[inx].LikeName == lName)
                {
                    findLike = true;
                    compactInfoList[inx].Amt++;
                    break;
                }
            }
            if(!findLike)
            {
                ABInfoItem newItem = new ABInfoItem();
                newItem.LikeName = lName;
                newItem.ImgPath = abList[i].GetIconPath();

                compactInfoList.Add(newItem);
            }
        }


        for (int i = 0; i < compactInfoList.Count; i++)
        {
            AddANewIcon(compactInfoList[i]);
        }

        if (ImageInclude != null)
        { 
            // The base height grows by 85 for each threshold passed: 12 entries give 145 + 85 + 85
            // = 315, and any count above 15 gives 400.
            float height = 145;
            if (compactInfoList.Count > 5)
            {
                height += 85;
            }
            if (compactInfoList.Count > 10)
            {
                height += 85;
            }
            if (compactInfoList.Count > 15)
            {
                height += 85;
            }

            ImageInclude.sizeDelta = new Vector2( ImageInclude.sizeDelta.x, height);
        }
    }


    /// <summary>
    /// Creates a plain icon from a sprite path, without the count badge handling of the other
    /// overload.
    /// </summary>
    public void AddANewIcon( string path)
    {
        var goToAdd = Instantiate(IconTemplate,GirdParent);

        //load asset
        goToAdd.GetComponent<Image>().sprite = Resources.Load<Sprite>(path);
        goToAdd.SetActive(true);
    }

    public void AddANewIcon(ABInfoItem infoItem )
    {
        var goToAdd = Instantiate(IconTemplate, GirdParent);
        
        //load asset
        goToAdd.GetComponent<Image>().sprite = Resources.Load<Sprite>(infoItem.ImgPath);

        //stacking
        var stackText = goToAdd.GetComponentInChildren<Text>(true);
        // The badge is found even while inactive because of the true argument, and it is shown
        // only when two or more abilities were merged.
        if (infoItem.Amt > 1)
        {
            if (stackText != null)
            {
                stackText.gameObject.SetActive(true);
                stackText.text = $"{infoItem.Amt}";
            }
        }
        else
        {
            if (stackText != null)
            {
                stackText.gameObject.SetActive(false);
            }
        }

        goToAdd.SetActive(true);
    }

}
