// Stand-in for UniTile's TileLayer: a layer of tiles drawn with one material; it keeps the material, nothing is drawn.
using UnityEngine;

public class TileLayer : MonoBehaviour
{
	public Material material;
}
