/// <summary>
/// Stronger variant of the jumper, restarted by portals in the same way.
/// </summary>
public class EnemyJumperEX : Enemy
{
}
