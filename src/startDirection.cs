/*
 * Two start directions, left valued zero and right valued one.
 */
using UnityEngine;

public enum startDirection
{
	left,
	right
};
