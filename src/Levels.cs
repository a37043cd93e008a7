/*
 * Serializable level record: an id, -1 by default, and three completion flags.
 */
using UnityEngine;

[System.Serializable]
public class Levels : MonoBehaviour {
	public int id = -1;
	public bool isFinish = false;
	public bool isBrainMax = false;
	public bool isGoldTime = false;
}
