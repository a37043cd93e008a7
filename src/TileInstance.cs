/*
 * Serializable record of a placed tile: an id plus rotation and flip flags. Clone copies all four
 * fields into a new instance.
 */
using UnityEngine;

[System.Serializable]
public class TileInstance
{
	public int id;
	public Rotation rotation;
	public bool flippedHorizontally;
	public bool flippedVertically;
	
	/// <summary>
	/// The single-id constructor defaults to no rotation and no flipping.
	/// </summary>
	public TileInstance(int id)
	{
		this.id = id;
		this.rotation = Rotation.r0;
		this.flippedHorizontally = this.flippedVertically = false;
	}
	
	public TileInstance(int id, Rotation rotation, bool flippedHorizontally, bool flippedVertically)
	{
		this.id = id;
		this.rotation = rotation;
		this.flippedHorizontally = flippedHorizontally;
		this.flippedVertically = flippedVertically;
	}
	
	public TileInstance Clone()
	{
		return new TileInstance(id, rotation, flippedHorizontally, flippedVertically);
	}
	
	public enum Rotation
	{
		r0 = 0,
		r90,
		r80,
		r270
	}
}
