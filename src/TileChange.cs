using UnityEngine;

/// <summary>
/// This structures are used to save changes of tiles on runtime. 
/// There are 3 intended applications: To enable an Undo feature (Not included at the moment),
/// to communicate changes of the tiling while playing, and to place graphic tile-impact-effects
/// </summary>

public struct TileChange
{
	/// <summary>
	/// Records the position and new id only; the previous id is not kept here.
	/// </summary>
	public TilePos pos;
	
	/// <summary>
	/// The new id of the tile
	/// </summary>
	public int newTile;
	
	/// <summary>
	/// Create a new TileChange instance
	/// </summary>
	/// <param name="pos">
	/// Position of the changed tile<see cref="TilePos"/>
	/// </param>
	/// <param name="newTile">
	/// New id of the changed tile<see cref="System.Int32"/>
	/// </param>
	public TileChange(TilePos pos, int newTile)
	{
		this.pos = pos;
		this.newTile = newTile;
	}
	
	/// <summary>
	/// Create a new TileChange instance
	/// </summary>
	/// <param name="tileX">
	/// X pos of the changed tile<see cref="System.Int32"/>
	/// </param>
	/// <param name="tileY">
	/// Y pos of the changed tile<see cref="System.Int32"/>
	/// </param>
	/// <param name="newTile">
	/// New id of the changed tile<see cref="System.Int32"/>
	/// </param>
	public TileChange(int tileX, int tileY, int newTile)
	{
		this.pos = new TilePos(tileX, tileY);
		this.newTile = newTile;
	}
}
