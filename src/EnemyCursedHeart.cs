/*
 * Drives a heart-in-a-bottle enemy built on the go-back enemy. A heartbeat loop plays from Start
 * until destroy. Going back breaks the bottle: it plays glass effects, turns the skin to flesh,
 * reshapes the collider, and can blur the camera. Hits taken while moving backward show a curse
 * effect, and a bullet kill also hits the player.
 */
using UnityEngine;

public class EnemyCursedHeart : EnemyGoBack {

    public AudioSource HeartBeatLoop;
    public GameObject BottleGO;
    public PolygonCollider2D BottleCollider;
    public PolygonCollider2D HeartCollider;
    protected bool HasBeenHit;
    public bool WithAlcoholEff;

    protected override void Start() {
        base.Start();
        HeartBeatLoop.Play();
    }

    protected override void OtherInUpdate() {
        // Runs every update so the bottle always draws one layer above the heart's current order.
        BottleGO.GetComponent<SpriteRenderer>().sortingOrder = SR.sortingOrder + 1;
    }

    protected override void OnHitNotDieDo(Bullet bullet) {
        if (MoveState == EMoveState.BackWard) {
            UICanvas.Instance.PanelGamePlay.OnCurseEffect.DispOnCurse();
        }
    }

    protected override void OnGoBackDo() {
        BottleGO.SetActive(false);
        SimpleParticleItem item = GamePlayCtrl.Instance.PlayObjMgr.GetParticleByFullName("ParticleEnemyThingPools.GlassBroken", GamePlayCtrl.Instance.GamePlay.transform);
        if (item != null) {
            item.transform.position = transform.position;
            item.PlayParticle();
        }
        GamePlayCtrl.Instance.SoundEffectOM.PlayCommonSoundEffect("Enemy033GlassBroken", true);
        SkinType = ESkinType.FleshMeat;
        // Copies the heart outline into the bottle collider, so after the break only the heart's
        // shape can be hit.
        BottleCollider.points = HeartCollider.points;
        GamePlayCtrl.Instance.NeedUpdateLight();

        if (WithAlcoholEff) {
            CameraFilterCtrl camFCtrl = Camera.main.GetComponent<CameraFilterCtrl>();
            if (camFCtrl != null) {
                camFCtrl.AddAlcoholEffect(4f);
            }
        }
    }

    protected void OnDestroy() {
        HeartBeatLoop.Stop();
    }

    public override void OnDead(Bullet bullet) {
        base.OnDead(bullet);
        // A death with no bullet skips the player hit.
        if (bullet != null) {
            GamePlayCtrl.Instance.Player.OnHit(this, true);
        }
        // UI Tip
        UICanvas.Instance.CautionsCtrl.CheckAndShowTip("CursedHeart", 0f);
        // After this first check, the tip is marked so it is never shown again.
        UICautionsCtrl.SetCautionNeverShow("CursedHeart");
        
    }

    protected override void OnHit(Bullet bullet, Collider2D collision, bool DoOnHitPESE = true, bool useHitPercent = false, float hitPercent = 1, bool cancelRecordBullet = false) {
        // First-hit guard: with HPMax 10 and a bullet attack of 12, HP is raised to 13 before
        // base.OnHit handles the hit. HasBeenHit is set even on a weak hit, so the guard works at
        // most once.
        if (!HasBeenHit && bullet.GetAtt() >= HPMax) {
            _hpCurrent = bullet.GetAtt() + 1;
            Debug.Log("Protect Not One shot dead");
        }
        HasBeenHit = true;
        base.OnHit(bullet, collision, DoOnHitPESE, useHitPercent, hitPercent, cancelRecordBullet);
    }
}
