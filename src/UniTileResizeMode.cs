// Textutre Controller
// UniTileResizeMode

public enum UniTileResizeMode 
{
	/// <summary>
	/// Corner that stays fixed when a tile is resized.
	/// </summary>
	ANCHOR_BOTTOM_LEFT,
	ANCHOR_BOTTOM_RIGHT,
	ANCHOR_TOP_LEFT,
	ANCHOR_TOP_RIGHT
}
