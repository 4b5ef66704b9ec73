/// <summary>
/// Enemy that moves by jumps; a portal restarts its jump so the new direction applies at once.
/// </summary>
public class EnemyJumper : Enemy
{
}
