/// <summary>
/// A boss's wrap; the boss turns it to run around the centre and to pick its angle.
/// </summary>
public class EnemyWrapBoss : EnemyWrapBase
{
}
