/// <summary>
/// Moves the Rabbit, as RandomMove moves the Chicken.
/// </summary>
public class RandomMove2 : RandomMove
{
}
