// placeholder
public static partial class Scenes
{
	static void Critter() { }
	public static void PlayCritterLevel() { }
}
