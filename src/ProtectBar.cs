/// <summary>
/// Declares no members, so it behaves exactly as Enemy.
/// </summary>
public class ProtectBar : Enemy
{
}
