/// <summary>
/// How an enemy's body moves; the enemy starts it in Start, stops it on hits and death, and scales
/// its speed (1 is normal speed, 0 stands still).
/// </summary>
public interface IBodyMovement
{
	void StartMove();
	void StopMove();
	void SetMoveSpeedMulti(float multi);
	float GetMoveSpeedMulti();
}
