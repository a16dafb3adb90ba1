/// <summary>
/// Moves the other critters: they run away from the player as EnemyRunAway does, until a catch
/// disables it.
/// </summary>
public class EnAn_critterBehavior : EnemyRunAway
{
}
