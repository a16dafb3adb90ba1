/*
 * Holds one static flag, false at start, readable from any script.
 */
using UnityEngine;

public class GameConstants : MonoBehaviour
{
public static bool videoAdShown=false;
}
