using System;
using UnityEngine;

public struct TilePos : IComparable<TilePos>
{
	public int x;
	public int y;
	
	public TilePos(int x, int y)
	{
		this.x = x;
		this.y = y;
	}
	
	/// <summary>
	/// Orders by y first, then x, so sorting yields row-by-row order.
	/// </summary>
	public int CompareTo(TilePos other)
	{
		//Note: this is the opposite of what one may expect, but the results in the compare are fixed
		int result = y.CompareTo(other.y);
		if (result != 0)
			return result;
		
		return x.CompareTo(other.x);
	}
}
