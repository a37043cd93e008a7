using UnityEngine;

/// <summary>
/// Empty component; MM_Manager only holds a reference to it.
/// </summary>
public class MM_FacebookManager : MonoBehaviour {
	
}
