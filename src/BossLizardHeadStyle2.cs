/*
 * Runs the head bite attack. StartAct resets the head to StartY at a random rotation, then
 * BiteLeft and BiteRight call each other through Invoke, and each bite moves the head further
 * down. Two consecutive bites, starting at a randomly chosen count, are quicker double bites. The
 * chain runs until GoBack cancels the pending invokes and pulls the head back up.
 */
using DG.Tweening;
using UnityEngine;

public class BossLizardHeadStyle2 : MonoBehaviour
{
	public void StartAct()
	{
		this.DispObj.transform.localPosition = new Vector3(this.DispObj.transform.localPosition.x, this.StartY, this.DispObj.transform.localPosition.z);
		// Rotate adds to the current rotation, so the angle builds up across attacks rather than
		// being reset.
		base.transform.Rotate(new Vector3(0f, 0f, (float)RandomUtil.RandomIdx(361, false)));
		this._hasDoubleBite = false;
		this._biteCnt = 0;
		// Example: if RandomIdx returns 0, bites 2 and 3 are the double bites.
		this._doubleBiteAt = RandomUtil.RandomIdx(2, false) + 2;
		if (RandomUtil.RandomIdx(2, false) == 0)
		{
			this.BiteLeft();
		}
		else
		{
			this.BiteRight();
		}
	}

	public void BiteLeft()
	{
		this.Act = BossLizardHeadStyle2.EAct.BiteLeft;
		this._biteCnt++;
		this.SAnim.PlayAnimByName("BiteLeft");
		if (this._biteCnt == this._doubleBiteAt || this._biteCnt == this._doubleBiteAt + 1)
		{
			// The target is taken from the current y, so the descent accumulates. From 8.44, a
			// normal bite ends at 7.04 and a following double bite at 6.44.
			this.DispObj.transform.DOLocalMoveY(this.DispObj.transform.localPosition.y - this.DoubleBiteYMove, this.DoubleBiteMoveDuration, false);
			base.Invoke("BiteRight", this.DoubleBiteInterval);
			return;
		}
		this.DispObj.transform.DOLocalMoveY(this.DispObj.transform.localPosition.y - this.BiteYMove, this.BiteMoveDuration, false);
		base.Invoke("BiteRight", this.BiteInterval);
	}

	public void BiteRight()
	{
		this.Act = BossLizardHeadStyle2.EAct.BiteRight;
		this._biteCnt++;
		this.SAnim.PlayAnimByName("BiteRight");
		if (this._biteCnt == this._doubleBiteAt || this._biteCnt == this._doubleBiteAt + 1)
		{
			this.DispObj.transform.DOLocalMoveY(this.DispObj.transform.localPosition.y - this.DoubleBiteYMove, this.DoubleBiteMoveDuration, false);
			base.Invoke("BiteLeft", this.DoubleBiteInterval);
			return;
		}
		this.DispObj.transform.DOLocalMoveY(this.DispObj.transform.localPosition.y - this.BiteYMove, this.BiteMoveDuration, false);
		base.Invoke("BiteLeft", this.BiteInterval);
	}

	public void GoBack()
	{
		// Makes repeated calls harmless once the head is already going back.
		if (this.Act == BossLizardHeadStyle2.EAct.GoBack)
		{
			return;
		}
		// Stops the pending next bite, which ends the chain.
		base.CancelInvoke();
		this.Act = BossLizardHeadStyle2.EAct.GoBack;
		this.SAnim.PlayAnimByName("GoBack");
		this.DispGoBackThings(false);
		// Returns to 1 unit above StartY, not StartY itself. BossLizard waits GoBackDuration plus
		// 1 s before the next act.
		this.DispObj.transform.DOLocalMoveY(this.StartY + 1f, this.GoBackDuration, false);
		MonoSingleton<GamePlayCtrl>.Instance.NeedUpdateLight();
	}

	public void StopAct()
	{
		this.GoBack();
	}

	public void DispBiteLeftThings()
	{
		// Each Disp method leaves exactly one of the left, right and go-back groups active.
		this.BiteLeftThings.SetActive(true);
		this.BiteRightThings.SetActive(false);
		this.GoBackThings.SetActive(false);
	}

	public void DispBiteRightThings()
	{
		this.BiteLeftThings.SetActive(false);
		this.BiteRightThings.SetActive(true);
		this.GoBackThings.SetActive(false);
	}

	public void DispGoBackThings(bool withShells = true)
	{
		this.BiteLeftThings.SetActive(false);
		this.BiteRightThings.SetActive(false);
		this.GoBackThings.SetActive(true);
		if (withShells)
		{
			this.GoBackShells.SetActive(true);
			return;
		}
		this.GoBackShells.SetActive(false);
	}

	public BossLizardHeadStyle2.EAct Act;

	public GameObject DispObj;

	public float StartY = 8.44f;

	public float BiteYMove = 1.4f;

	public float DoubleBiteYMove = 0.6f;

	public float BiteMoveDuration = 0.4f;

	public float DoubleBiteMoveDuration = 0.2f;

	public float BiteInterval = 2f;

	public float DoubleBiteInterval = 0.6f;

	public float GoBackDuration = 1.2f;

	public Simple2DAnimator SAnim;

	public GameObject BiteLeftThings;

	public GameObject BiteRightThings;

	public GameObject GoBackThings;

	public GameObject GoBackShells;

	protected bool _hasDoubleBite;

	protected int _doubleBiteAt;

	protected int _biteCnt;

	public enum EAct
	{
		Ready,
		BiteLeft,
		BiteRight,
		GoBack
	}
}
