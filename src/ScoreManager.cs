/*
 * Holds all players' scores in descending order; findRanks rebuilds it by clearing, copying,
 * sorting ascending, then reversing, e.g. 3,7,5 becomes 7,5,3.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScoreManager : MonoBehaviour {
	public static List<int>rankList = new List<int>();
	// Use this for initialization
	void Start () {
		
	}

	public static void findRanks(){
		rankList.Clear ();
		for (int i = 0; i < GameManager.player.Count; i++) {
			rankList.Add (GameManager.player [i].score);
		}
		rankList.Sort ();
		rankList.Reverse ();
	}
}
