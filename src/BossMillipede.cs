/// <summary>
/// Millipede boss; neither its body nor its body parts hurt the player on contact.
/// </summary>
public class BossMillipede : EnemyBoss
{
}
