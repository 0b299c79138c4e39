/*
 * Component holding a single public multiplayerLevel integer.
 */
using UnityEngine;

public class pontosMultiplayer : MonoBehaviour {
	
	public int multiplayerLevel;
	
}
