using UnityEngine;

/// <summary>
/// Empty component; MM_ShopSkulls only holds a reference to it.
/// </summary>
public class UnlockLevel : MonoBehaviour {
	
}
