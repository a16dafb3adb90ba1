// placeholder
public static partial class Scenes
{
	static void Wild() { }
	public static void PlayWildLevel() { }
}
