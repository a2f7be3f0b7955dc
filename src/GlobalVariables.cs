/*
 * Static fields hold game state and key bindings that any script can read or write; being static,
 * their values outlive scene loads, and NonSerialized keeps them out of Unity's serialization.
 */
using UnityEngine;

public class GlobalVariables : MonoBehaviour {
	
[System.NonSerialized]
public static string lang = "en";
[System.NonSerialized]
public static bool isPlayerDead;
[System.NonSerialized]
public static bool isTeleporting;
[System.NonSerialized]
public static bool isGamePaused;
[System.NonSerialized]
public static int[] eventsDone = new int[500];
[System.NonSerialized]
public static KeyCode inputW = KeyCode.W;
[System.NonSerialized]
public static KeyCode inputA = KeyCode.A;
[System.NonSerialized]
public static KeyCode inputS = KeyCode.S;
[System.NonSerialized]
public static KeyCode inputD = KeyCode.D;
[System.NonSerialized]
public static KeyCode inputE = KeyCode.E;
[System.NonSerialized]
public static KeyCode inputQ = KeyCode.Q;
[System.NonSerialized]
public static KeyCode inputZ = KeyCode.Z;
[System.NonSerialized]
public static KeyCode inputX = KeyCode.X;
[System.NonSerialized]
public static KeyCode inputC = KeyCode.C;
[System.NonSerialized]
public static string inputInvertY = "false";
	
}
