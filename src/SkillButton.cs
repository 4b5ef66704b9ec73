/*
 * Drives one skill button of the player's skill package. A repeating poll reads the skill in the
 * slot picked by SkillSlotIdx and sets the button's interactability, icon tint and cooldown
 * number, while UseSkill and RefreshIcon act on that same slot. Slot indexes other than 0 and 1
 * resolve to no skill, which leaves the button disabled and its icon and countdown hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillButton : MonoBehaviour {

    public Button UIButton;
    public Text CDCountDown;
    public int SkillSlotIdx; // 0: Slot0, 1: Slot1
    public Image SkillImage;

    protected float _checkCDInterval = 0.05f;

    protected void Awake()
    {
        if (UIButton == null)
        {
            UIButton = GetComponent<Button>();
        }

        // Polls every 0.05 seconds from the start for the life of the component; the poll itself
        // does nothing while the object is inactive in the hierarchy.
        InvokeRepeating("CheckAndDispSkillStatus", 0.0f, _checkCDInterval);
    }

    public void RefreshIcon()
    {
        SkillItem item = GetSkillItem();

        if (item != null)
        {
            SkillImage.sprite = Resources.Load<Sprite>(item.GetIconPath());
        }
        else
        {
            SkillImage.sprite = null;
        }
    }

    /// <summary>
    /// Unlike GetSkill, this does not check for a null Player, so it assumes a player exists.
    /// </summary>
    public SkillItem GetSkillItem()
    {
        SkillItem skillItem = null;

        if (SkillSlotIdx == 0)
        {
            skillItem = GamePlayCtrl.Instance.Player.SkillPackage.Slot0Item;
        }
        else if (SkillSlotIdx == 1)
        {
            skillItem = GamePlayCtrl.Instance.Player.SkillPackage.Slot1Item;
        }

        return skillItem;
    }

    public Skill GetSkill()
    {
        if (GamePlayCtrl.Instance.Player == null)
            return null;

        Skill skillDef = null;

        if (SkillSlotIdx == 0)
        {
            skillDef = GamePlayCtrl.Instance.Player.SkillPackage.Slot0;
        }
        else if (SkillSlotIdx == 1)
        {
            skillDef = GamePlayCtrl.Instance.Player.SkillPackage.Slot1;
        }

        return skillDef;
    }

    public void CheckAndDispSkillStatus()
    {
        if (!gameObject.activeInHierarchy)
            return;

        Skill skillDef = GetSkill();

        if (skillDef == null)
        {
            // With no skill, each element is changed only if it is not already disabled or hidden.
            if (UIButton.IsInteractable())
                UIButton.interactable = false;

            if (CDCountDown.gameObject.activeInHierarchy)
                CDCountDown.gameObject.SetActive(false);

            if (SkillImage.gameObject.activeInHierarchy)
                SkillImage.gameObject.SetActive(false);
        }
        else
        {
            SkillImage.gameObject.SetActive(true);

            // Only the Idle state makes the button usable; every other state greys the icon to
            // 0.3.
            if (skillDef.State == Skill.EState.Idle)
            {
                UIButton.interactable = true;
                SkillImage.color = new Color(196.0f / 255.0f, 211.0f / 255.0f, 254.0f / 255.0f);
            }
            else
            {
                UIButton.interactable = false;
                SkillImage.color = new Color(0.3f, 0.3f, 0.3f);
            }

            if (skillDef.State == Skill.EState.CD)
            {
                CDCountDown.gameObject.SetActive(true);

                // Rounds the remaining cooldown up to whole seconds: ready at 10.3 with Time.time
                // at 8.0 gives 2.3, shown as 3.
                int countDown = (int)System.Math.Ceiling(skillDef.GetNextCDOKTime() - Time.time);
                CDCountDown.text = countDown.ToString();
            }
            else
            {
                CDCountDown.gameObject.SetActive(false);
            }
        }
    }

    public void UseSkill()
    {
        Skill skillDef = GetSkill();

        if (skillDef == null)
        {
            return;
        }

        skillDef.UseSkill();
    }

}
