/// <summary>
/// Moves the Chicken: it patrols random points as Rendom_NevMesh does, until a catch disables it.
/// </summary>
public class RandomMove : Rendom_NevMesh
{
}
