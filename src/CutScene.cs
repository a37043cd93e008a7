/*
 * Names five cut scenes, from first through outro, as ordered values.
 */
using UnityEngine;

public enum CutScene
{
	first,
	seconds,
	third,
	four,
	outro
};
