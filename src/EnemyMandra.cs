/// <summary>
/// Mandra enemy; the lightning strike ability never picks it as a target.
/// </summary>
public class EnemyMandra : Enemy
{
}
