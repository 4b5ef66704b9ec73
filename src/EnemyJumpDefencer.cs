/// <summary>
/// Jumping defender; a portal restarts its jump so the new direction applies at once.
/// </summary>
public class EnemyJumpDefencer : Enemy
{
}
