/// <summary>
/// A level animal's starting animation: LevelAnimalAnimations under the name that Health removes.
/// </summary>
public class Animal_Initial : LevelAnimalAnimations
{
}
