/*
 * Three profile slots, one to three, valued zero to two.
 */
using UnityEngine;

public enum whatProfile
{
	one,
	two,
	three
}
