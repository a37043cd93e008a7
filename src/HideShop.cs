using UnityEngine;

public class HideShop : MonoBehaviour {
    /// <summary>
    /// Deactivates the object in Awake, so it starts hidden.
    /// </summary>
    void Awake()
    {
        gameObject.SetActive(false);
    }
}
