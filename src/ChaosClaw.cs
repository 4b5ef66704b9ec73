/*
 * Runs one claw of the boss through its states (Hidden, ComeOut, Focus, then Attacking or
 * KnockBack, then back to Hidden), with DOTween moves and the sprite animation player. ActComeOut
 * takes a slot from the caller, turns the wrapper to the slot angle and slides the claw in, and
 * the tween's completion starts Focus. During Focus, bullet attack adds up; reaching KnockBackHP
 * pulls the claw back, and otherwise Update starts the attack once FocusDuration has passed. Each
 * retreat tween ends in ActHidden, which frees the slot and reports the claw through OnHidden.
 */
using DG.Tweening;
using UnityEngine;

public class ChaosClaw : EnemyBodyPart
{
    /// <summary>
    /// Called at the end of ActHidden with this claw; when it is null, hiding skips the callback.
    /// </summary>
    public ChaosClaw.OnHiddenDelegate OnHidden;
    public Transform ParentWrap;
    public Transform AnmiShellParent;
    public ChaosClaw.EActState ActState;
    public float AttackEndLocalY;
    public BossChaos.Style1Slot Slot;
    /// <summary>
    /// Total bullet attack taken during the current Focus; ActComeOut resets it to zero.
    /// </summary>
    protected int _sumOnHitHP;
    /// <summary>
    /// Time.time when Focus began; Update adds FocusDuration to it to decide when to attack.
    /// </summary>
    protected float _focusStartTime = 0;
    public float HiddenLocalY = 6f;
    public float HiddenDurationMin = 1f;
    public float HiddenDurationMax = 4f;
    public float ComeOutLocalY = 3f;
    public float ComeOutDuration = 1.5f;
    public float FocusDuration = 5f;
    public float KnockBackDuration = 0.6f;
    public float AttackDuration = 0.5f;
    public int KnockBackHP = 800;

    public enum EActState
    {
        Hidden,
        ComeOut,
        Focus,
        KnockBack,
        Attacking,
        AttackOkBack,
    }

    public void ActHidden()
    {
        this.ActState = ChaosClaw.EActState.Hidden;
        // Slot is dereferenced first, so an earlier ActComeOut must have assigned one; marking it
        // unused lets it be handed out again.
        this.Slot.IsUsing = false;
        this.Slot = null;
        // Empties the hit-bullet lists of every shell and of the claw before it is deactivated, so
        // the next appearance starts with none.
        foreach (ShellBody shell in this.AnmiShellParent.GetComponentsInChildren<ShellBody>())
            shell.CleanHitBulletIdxList();
        this.CleanBulletIdxList();
        this.gameObject.SetActive(false);
        if (this.OnHidden == null)
            return;
        this.OnHidden(this);
    }

    public void ActComeOut(BossChaos.Style1Slot slot, bool withSwing = false)
    {
        // A claw that is already out ignores the call, so StartClaw and a delayed reappearance
        // cannot stack two appearances.
        if (this.ActState != ChaosClaw.EActState.Hidden)
            return;
        this.ActState = ChaosClaw.EActState.ComeOut;
        this.gameObject.SetActive(true);
        // Each appearance raises the draw order by one, and it is not lowered here.
        this.SR.sortingOrder++;
        this._sumOnHitHP = 0;
        this.Slot = slot;
        this.Slot.IsUsing = true;
        this.SAnim.PlayAnimByName("ComeOut");
        // The claw moves only along its local Y inside ParentWrap, so turning the wrapper by
        // slot.Angle aims the whole path.
        this.ParentWrap.localEulerAngles = new Vector3(0.0f, 0.0f, slot.Angle);
        this.transform.localPosition = new Vector3(0.0f, this.HiddenLocalY, 0.0f);
        // With defaults it starts at local Y 6 and slides to 3 over 1.5 s, then ActFocus runs on
        // completion.
        this.transform.DOLocalMoveY(this.ComeOutLocalY, this.ComeOutDuration).OnComplete(() => this.ActFocus());
        // The collider stays off while the claw emerges.
        this.DisableMeat();
        this.HideAllAnimShell();
                this.AnmiShellParent.Find("ComeOut").gameObject.SetActive(true);
    }

    public void ActFocus()
    {
        this.ActState = ChaosClaw.EActState.Focus;
        this._focusStartTime = UnityEngine.Time.time;
        this.SAnim.PlayAnimByName("Focus");
    }

    public void DisableMeat() => this.Colldr.enabled = false;

    public void EnableMeat() => this.Colldr.enabled = true;

    public void HideAllAnimShell()
    {
        for (int index = 0; index < this.AnmiShellParent.childCount; ++index)
            this.AnmiShellParent.GetChild(index).gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows only the child named Focus_ followed by the frame index, so frame 2 shows Focus_2.
    /// </summary>
    public void ShowFocusShell(int frameIdx)
    {
        this.HideAllAnimShell();
                this.AnmiShellParent.Find(string.Format("Focus_{0}", frameIdx)).gameObject.SetActive(true);
    }

    public void ActAttack()
    {
        this.ActState = ChaosClaw.EActState.Attacking;
        this.SAnim.PlayAnimByName("Attacking");
        this.DisableMeat();
    }

    /// <summary>
    /// Makes the strike itself by tweening local Y to AttackEndLocalY over AttackDuration and then
    /// retreating through ActAttackOkBack. ActAttack only sets the state and the animation.
    /// </summary>
    public void RunAttack()
    {
        this.HideAllAnimShell();
                this.AnmiShellParent.Find("Attack").gameObject.SetActive(true);
        this.transform.DOLocalMoveY(this.AttackEndLocalY, this.AttackDuration).OnComplete(() => this.ActAttackOkBack());
    }

    /// <summary>
    /// Retreat after enough damage: X returns to 0 in 0.2 s and Y rises to HiddenLocalY over
    /// KnockBackDuration, then the claw hides. ActAttackOkBack makes the same motion and differs
    /// only in the state it records.
    /// </summary>
    public void ActKnockBack()
    {
        this.ActState = ChaosClaw.EActState.KnockBack;
        this.DisableMeat();
        this.HideAllAnimShell();
                this.AnmiShellParent.Find("ComeOut").gameObject.SetActive(true);
        this.SAnim.PlayAnimByName("ComeOut");
        this.transform.DOLocalMoveX(0.0f, 0.2f);
        this.transform.DOLocalMoveY(this.HiddenLocalY, this.KnockBackDuration).OnComplete(() => this.ActHidden());
    }

    public void ActAttackOkBack()
    {
        this.ActState = ChaosClaw.EActState.AttackOkBack;
        this.DisableMeat();
        this.HideAllAnimShell();
                this.AnmiShellParent.Find("ComeOut").gameObject.SetActive(true);
        this.SAnim.PlayAnimByName("ComeOut");
        this.transform.DOLocalMoveX(0.0f, 0.2f);
        this.transform.DOLocalMoveY(this.HiddenLocalY, this.KnockBackDuration).OnComplete(() => this.ActHidden());
    }

    protected override void OnHitOtherThings(Bullet bullet)
    {
        // Damage counts only in Focus. With KnockBackHP 800, bullets of 300, 300 and 250 reach 850
        // on the third hit and trigger the knock-back.
        if (this.ActState != ChaosClaw.EActState.Focus)
            return;
        this._sumOnHitHP += bullet.GetAtt();
        if (this._sumOnHitHP < this.KnockBackHP)
            return;
        this.ActKnockBack();
    }

    public void Update()
    {
        // With FocusDuration 5, a Focus that began at t = 10 attacks on the first frame where
        // Time.time is 15 or more. ActAttack leaves Focus, so this fires once.
        if (this.ActState != ChaosClaw.EActState.Focus || this._focusStartTime + this.FocusDuration > UnityEngine.Time.time)
            return;
        this.ActAttack();
    }

    public delegate void OnHiddenDelegate(ChaosClaw cc);
}
