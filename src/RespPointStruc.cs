/*
 * Groups a position, velocity, ZombieObject state, animation clip name and moveRight flag.
 */
using UnityEngine;

public struct RespPointStruc
{
	public Vector2 position;
	public Vector3 velocity;
	public ZombieObject.st state;
	public string animationClip;
	public bool moveRight;
}
