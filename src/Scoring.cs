/*
 * Point values per animal kind, kept as public static fields so any script can read them without
 * an instance, and any change lasts for the rest of the session.
 */
using UnityEngine;

public class Scoring : MonoBehaviour {

	public static int RabiScore = 20;
	public static int FrogScore = 15;
	public static int SpiderScore = 35;
	public static int ChickenScore = 30;
	public static int RatScore = 40;
	public static int TurtuleScore = 10;
	public static int SquirrelScore = 55;
	public static int TigerScore = 40;
	public static int StagScore = 25;
	public static int GorrilaScore = 50;
	public static int GirafScore = 30;
	public static int BuffaloScore = 40;
	public static int HyenaScore = 40;
	public static int CheetahScore = 55;
	public static int crocoScore = 55;
	public static int zabiScore = 55;
	
	
	
	
}
