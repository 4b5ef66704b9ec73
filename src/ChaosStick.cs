/*
 * Runs one stick enemy, which StickCtrl spawns from a template. The stick picks one of ValidShells
 * at random and puts its eye at that shell's X. After DeathHP total attack it turns grey and rises
 * before its whole wrapper is destroyed, and it is also destroyed once it falls below local Y -7.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class ChaosStick : EnemyBodyPart
{
    public Transform ParentWrap;
    public LinarMovement BodyMov;
    public SpriteRenderer Eye;
    public Transform[] ValidShells;
    public int _sumOnHitHP;
    protected int _eyeIdx;
    public int DeathHP = 300;
    private bool _hasDead;

    protected override void Start()
    {
        base.Start();
        this._eyeIdx = RandomUtil.RandomIdx(this.ValidShells.Length, false);
        this._sumOnHitHP = 0;
        this.Eye.gameObject.SetActive(true);
        // Only the eye's X follows the chosen shell; its Y and Z stay as placed.
        this.Eye.transform.localPosition = new Vector3(this.ValidShells[this._eyeIdx].transform.localPosition.x, this.Eye.transform.localPosition.y, this.Eye.transform.localPosition.z);
    }

    public void GoDeath()
    {
        this._hasDead = true;
        this.Eye.gameObject.SetActive(false);
        this.SR.color = new Color(0.2f, 0.2f, 0.2f);
        this.transform.DOLocalMoveY(7f, 3f).OnComplete(() => UnityEngine.Object.Destroy(this.ParentWrap.gameObject));
    }

    protected override void OnHitOtherThings(Bullet bullet)
    {
        this._sumOnHitHP += bullet.GetAtt();
        // _hasDead stops later hits from restarting the death tween. With DeathHP 300 and
        // 150-attack bullets, the stick dies on the second hit.
        if (this._sumOnHitHP < this.DeathHP || this._hasDead)
            return;
        this.GoDeath();
    }

    protected void Update()
    {
        if (this.transform.localPosition.y < -7f)
            UnityEngine.Object.Destroy(this.ParentWrap.gameObject);
        // Keeps a dead stick grey: when its color differs from the dead grey, it is set back.
        if (!this._hasDead || this.SR.color == new Color(0.2f, 0.2f, 0.2f))
            return;
        this.SR.color = new Color(0.2f, 0.2f, 0.2f);
    }
}
