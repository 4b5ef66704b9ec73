using UnityEngine;
public class DbgProbe : MonoBehaviour
{
	int n;
	void Update()
	{
		if (++n % 30 != 0) return;
		var g = GamePlayCtrl.Instance;
		string s = "DBG t=" + Time.time + " gun=" + (g.Player.CurrGun ? g.Player.CurrGun.State + "/" + g.Player.CurrGun.ShootTarget + g.Player.CurrGun.transform.parent.parent.name + g.Player.CurrGun.gameObject.activeInHierarchy + g.Player.CurrGun.enabled + g.Player.CurrGun.name : "null");
		foreach (Bullet b in g.GamePlay.GetComponentsInChildren<Bullet>(true)) s += " b" + b.name + b.gameObject.activeSelf + b.Idx + "@" + b.transform.position + "";
		foreach (Enemy e in g.EnemyParent.GetComponentsInChildren<Enemy>()) s += " e" + e.GetHpCurrent() + "@" + e.transform.position;
		System.Console.WriteLine(s);
	}
}
