/*
 * Serializable per-player record: prefab, tag index, scores and joystick number.
 */
using UnityEngine;
using UnityEngine.UI;


[System.Serializable]
public class Player
{
    public GameObject playerPrefab;   
    public int tagIndex;
    public int score;
    public int joystickNumber;   
    public int temporaryScore;
}
